using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace openglex.Tests.WinForms
{
    /// <summary>The error paths and answers the jobs of the WinForms program rest on.</summary>
    public class ErrorPathTests
    {
        [Fact]
        public void MissingStringsFileClosesTheProgramWithoutScanning()
        {
            Ui.Run(ui =>
            {
                // The working folder is the scratch folder, so this deletes only the copy made for
                // this run.
                File.Delete("Localizable.strings");
                ui.Start();
                Assert.False(ui.Form.Visible);
                Assert.Empty(ui.Dialogs);
                // A null renderer list shows that detection never began, not merely that the
                // window stayed hidden.
                Assert.Null(ui.Get<System.Collections.ArrayList>("m_RendererStrings"));
            });
        }

        [Fact]
        public void MalformedTreeIsReportedAndLoggedOnTheDesktop()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                // Recorded dialogs read "title|message|control texts", so the title is matched
                // with its trailing bar.
                Assert.Contains(ui.Dialogs, d => d.StartsWith("OpenGL Internal Error|") && d.Contains("XML dump:"));
                Assert.Contains("XML dump:", File.ReadAllText(ui.Dir + "\\debug.log"));
            }, "malformed.xml");
        }

        [Fact]
        public void RenderingTestErrorsAreShownBeforeTheResults()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                ui.Answer("NVIDIA GeForce RTX 3060/PCIe/SSE2(Forward Context 4.0)");
                ui.Click("m_270");
                // Set after the page has opened, so the test run reads a different description
                // from the one detected at start; its error box must come before the results box.
                System.Environment.SetEnvironmentVariable("GLVIEW_SYSTEM", Path.Combine(Ui.Bin, "data", "system2.xml"));
                ui.Answer("OK");
                ui.Answer("OK");
                ui.Click("m_PlayWav");
                Assert.StartsWith("OpenGL Internal Error|", ui.Dialogs[ui.Dialogs.Count - 2]);
                Assert.Contains("no renderer 6", ui.Dialogs[ui.Dialogs.Count - 2]);
                Assert.StartsWith("Rendering test results|", ui.Dialogs.Last());
            });
        }

        [Fact]
        public void UnreachableFeedEndsInTheErrorBox()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                // A file: URL to a file that does not exist in the scratch folder.
                Ui.AppSetting("UpdateFeedUrl", new System.Uri(Path.Combine(ui.Dir, "missing.xml")).AbsoluteUri);
                ui.Answer("OK");
                ui.Click("m_368");
                Assert.StartsWith("Check for update|", ui.Dialogs.Single());
                Assert.Contains("missing.xml", ui.Dialogs.Single());
            });
        }

        [Fact]
        public void MissingCredentialsAskToCheckThem()
        {
            Ui.Run(ui =>
            {
                ui.Start();
                Ui.AppSetting("AWSAccessKey", "");
                ui.Answer("Submit");
                ui.Answer("Close");
                ui.Click("m_156");
                Assert.Contains("Please check the provided AWS Credentials.", ui.Dialogs.Last());
                Assert.False(Directory.Exists(Path.Combine(ui.Dir, "s3")));
            });
        }

        [Fact]
        public void NoToTheNewRendererLeavesTheDatabaseAsItWas()
        {
            Ui.Run(ui =>
            {
                // Queued before Start because the new-renderer question comes up during startup.
                ui.Answer("No");
                ui.Start();
                Assert.Equal(File.ReadAllText(Path.Combine(Ui.Bin, "extensions.xml")), File.ReadAllText("extensions.xml"));
            }, "system2.xml");
        }
    }
}
