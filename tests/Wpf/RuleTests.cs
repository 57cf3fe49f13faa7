/*
 * Checks the program's rules through Session, which builds a Viewer, scans it and joins the view
 * models as the main window does. Each test makes a fresh Session, whose constructor sets the
 * working folder to the binary folder and sets GLVIEW_SYSTEM to the chosen machine file or clears
 * it. The search, database and driver tests then drive the view models and read back what they
 * show. The translation test needs a fresh string table, so it rewrites the strings file into a
 * temporary folder and reads the headers in a second application domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GLVIEW;
using Xunit;

namespace openglex.Tests.Wpf
{
    /// <summary>The rules the jobs of the WPF program rest on: search, database filters, driver status, strings.</summary>
    public class RuleTests
    {
        [Fact]
        public void Search_KeepsMatchesWithTheirAncestors_IgnoringCase_EachTreeOnItsOwn()
        {
            Session s = new Session();
            GL.ComplianceTab c = s.GL.Compliance;
            // The count before any search, compared again once the pattern is cleared and on an
            // untouched tab.
            int all = c.ItemCount;

            c.SearchPattern = "SUBROUTINE";
            Assert.Equal("v4.0 (92 % - 13/14)", c.Items.Single().Nodes.Single().Text);
            Assert.Equal(1, c.ItemCount);
            // A matching group without matching children is shown alone, so it counts as one item.
            c.SearchPattern = "v1.2";
            Assert.Empty(c.Items[0].Nodes.Single().Nodes);
            Assert.Equal(1, c.ItemCount);
            c.SearchPattern = "no such item";
            Assert.Empty(c.Items);
            // A tab built afresh on the same Viewer still shows every item, so one tab's pattern
            // does not reach another tree.
            Assert.Equal(all, new GL.ComplianceTab(s.Viewer).ItemCount);
            c.SearchPattern = null;
            Assert.Equal(all, c.ItemCount);
            // Clearing the pattern brings back the children hidden under the "v1.2" group.
            Assert.Equal(2, c.Items[0].Nodes.Single(n => n.Text.StartsWith("v1.2")).Nodes.Count);
        }

        [Fact]
        public void Database_OsFilterAndSearchNarrowTheLists_SelectionsCrossFilterWithinTheOs()
        {
            Session s = new Session();
            gvDatabase db = s.Viewer.myGLDb;

            db.FilterOperatingSystem = "iOS";
            Assert.Equal(new[] { "GL_APPLE_texture_max_level" }, db.Extensions.Select(x => x.ToString()).Where(x => x.Contains("APPLE")));
            Assert.DoesNotContain(db.Renderers, r => r.ToString() == "Apple M1");
            db.FilterOperatingSystem = "Mac";
            // "RADEON" finds "Radeon", so the expression ignores case; the OS filter stays "Mac"
            // during this search.
            db.FilterExpression = "RADEON";
            Assert.Equal(new[] { "AMD Radeon Pro 5500M OpenGL Engine" }, db.Renderers.Select(r => r.ToString()));
            // The expression is cleared so the cross selections below start from every Mac entry,
            // not just the searched one.
            db.FilterExpression = null;

            List<gvRenderer> renderers = db.SelectRenderersFromExtensions(new List<gvExtension>(db.Extensions.Where(x => x.ToString() == "GL_ARB_multitexture"))).ToList();
            Assert.Equal(new[] { "AMD Radeon Pro 5500M OpenGL Engine", "Apple M1" }, renderers.Select(r => r.ToString()));
            // Vendors are derived from the two renderers found above, one vendor each.
            Assert.Equal(new[] { "Apple", "ATI Technologies Inc." }, db.SelectVendorFromRenderers(renderers).Select(v => v.ToString()));
            List<gvRenderer> apple = db.SelectRenderersFromVendors(new List<gvVendor>(db.Vendors.Where(v => v.ToString() == "Apple"))).ToList();
            Assert.Equal(new[] { "Apple M1" }, apple.Select(r => r.ToString()));
            // Under the Mac filter, Apple M1's extensions hold no GLX_ names.
            Assert.DoesNotContain(db.SelectExtensionsFromRenderers(apple), x => x.ToString().StartsWith("GLX_"));
            Assert.Contains(db.SelectExtensionsFromRenderers(apple), x => x.ToString() == "GL_APPLE_vertex_array_object");
        }

        [Fact]
        public void DriverStatus_NewRendererAllowsSubmitting_NoOpenGLDeviceDisablesIt()
        {
            // The finally clears GLVIEW_SYSTEM, which each Session here sets to its machine file.
            try
            {
                // system2.xml: a software renderer that src/extensions.xml does not hold.
                Session s = new Session("system2.xml");
                // A positive status makes AdapterChanged, called by the constructor, set both
                // CanSubmit and HasUpdatedDatabase.
                Assert.Equal(1, s.Summary.DriversStatus);
                Assert.True(s.LeftPane.CanSubmit);
                Assert.True(s.LeftPane.HasUpdatedDatabase);

                // malformed.xml: the same machine with a malformed main tree: its context is left out, the scan goes on.
                s = new Session("malformed.xml");
                Assert.Single(s.Controller.Exceptions.OfType<System.Xml.XmlException>());
                // Both notifications still arrive in order, so the parse error does not stop the
                // database from loading.
                Assert.Equal(new[] { "SysReady", "DbReady" }, s.Controller.Notified);
                Assert.Empty(s.Viewer.myGLDevices);
                Assert.Equal(-1, s.Summary.DriversStatus);
                // A toolbar choice (of another API's adapter) then disables submitting.
                s.AdapterChanged(0);
                Assert.False(s.LeftPane.CanSubmit);
                Assert.NotEqual(0, s.Viewer.RunGLTests());
            }
            finally
            {
                Environment.SetEnvironmentVariable("GLVIEW_SYSTEM", null);
            }
        }

        [Fact]
        public void FastBoot_ReadsOnlyTheHighestOpenGLContext()
        {
            Viewer viewer = new Session().Viewer;
            // Scans again with the true flag, replacing the device list the constructor's scan
            // made.
            viewer.Scan(true);
            Assert.Equal(new[] { 6 }, viewer.myGLDevices.Select(d => d.myIndex));
        }

        [Fact]
        public void Updates_AFeedReleaseNewerThanTheInstalledOneIsANewRelease()
        {
            Assert.True(new Session(null, "7.3.9.0").Viewer.CheckForUpdates());
        }

        [Fact]
        public void Translation_WhenString100IsNotEnglish_TheTabHeadersAreTheNamedEntries()
        {
            // TranslationManager reads the table once per program: a second application domain is a second start.
            string dir = Path.Combine(Path.GetTempPath(), "wpftests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            int id = 98;
            // Lines without a quote are copied as they are. Each quoted line raises id from 98, so
            // the second one (id 100) is replaced whole by the French name. The entry keyed "11"
            // gets a French value, and every other line is kept.
            File.WriteAllLines(Path.Combine(dir, "Localizable.strings"), File.ReadAllLines(Path.Combine(Session.Bin, "Localizable.strings"))
                .Select(l => !l.Contains("\"") ? l : ++id == 100 ? "\"Français\";" : l.StartsWith("\"11\"") ? "\"11\" = \"Conformité\";" : l));

            // The domain's base is the binary folder so it can load openglex.exe and this test
            // assembly.
            AppDomain domain = AppDomain.CreateDomain("second start", null, new AppDomainSetup { ApplicationBase = Session.Bin });
            try
            {
                domain.SetData("dir", dir);
                // DoCallBack runs the static ReadHeaders inside the domain, and the folder and
                // results pass through domain data.
                domain.DoCallBack(ReadHeaders);
                Assert.Equal(new[] { "Français", "Conformité", "Features", "Pixel formats", "Validation layers" }, (string[])domain.GetData("headers"));
            }
            finally
            {
                // Unloading in finally frees the domain even when the assertion fails.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>MainWindow.Window_Loaded in the working folder "dir": string 100, then the headers 11, 478, 44 and 13.</summary>
        private static void ReadHeaders()
        {
            // The working folder is saved and restored afterwards, since the strings file is
            // looked up in the folder set here.
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory((string)AppDomain.CurrentDomain.GetData("dir"));
            gvXmlBridge viewer = new Viewer(new Controller(), Path.Combine(Session.Bin, "openglex.exe"), Path.GetTempPath(), "7.4.0.0");
            AppDomain.CurrentDomain.SetData("headers", new[] { viewer.GetString(100, true), viewer.GetString(11, false),
                viewer.GetString(478, false), viewer.GetString(44, false), viewer.GetString(13, false) });
            Directory.SetCurrentDirectory(cwd);
        }
    }
}
