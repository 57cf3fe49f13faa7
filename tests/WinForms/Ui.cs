/*
 * Runs the WinForms main form under test. Run hands each test body to one shared background STA
 * thread. That thread builds a Ui, which creates a scratch folder holding copies of the string
 * table and extension database, makes it the working directory, and points environment variables
 * and appSettings at it. Start creates and shows the form and starts a 50 ms timer; on each tick,
 * OnTick records every newly visible dialog and answers it with the next queued Answer, or with
 * Cancel when none is queued. Get, Call and Click reach the form's members by reflection. Dispose
 * undoes the folder, environment and common-data changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace openglex.Tests.WinForms
{
    /// <summary>
    /// The WinForms program started the way Program starts it (new oevMain(), shown), in a scratch working folder
    /// holding copies of its data, on a thread of its own; a timer answers its dialogs in the order queued.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each instance gets its own folder
        /// name; Dispose deletes the whole folder recursively.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "oev-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each entry is the dialog title, the msgbox_text field's value (empty when the form has
        /// no such field) and the text of every nested control, all joined with '|'.
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();
        public oevMain Form;
        /// <summary>
        /// Consumed first in, first out, one per newly seen dialog; once it is empty, OnTick
        /// answers with Cancel.
        /// </summary>
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// A dialog stays in Application.OpenForms until it closes, so this set keeps a dialog from
        /// being recorded and answered again on later ticks.
        /// </summary>
        readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// Field initializers run before the constructor body changes directory, so this holds the
        /// directory to restore in Dispose.
        /// </summary>
        readonly string oldDir = Directory.GetCurrentDirectory();
        readonly string altDb = Application.CommonAppDataPath + "\\extensions.xml";
        /// <summary>
        /// Snapshot of the common data folder at construction; Dispose deletes any file that is not
        /// in it.
        /// </summary>
        readonly string[] dataFiles = Directory.GetFiles(Application.CommonAppDataPath);
        /// <summary>
        /// Stays null when no common-data extensions.xml existed; Dispose then deletes any such
        /// file the run created instead of restoring one.
        /// </summary>
        readonly byte[] altDbCopy;
        System.Windows.Forms.Timer timer;

        static Ui()
        {
            // User settings (window place, reminders) go to a folder of the tests, not the user's.
            string home = Path.Combine(Path.GetTempPath(), "oev-tests-home");
            // The folder is the same for every test in the process, so settings persist between
            // tests; the constructor resets the two reminder flags each time.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        /// <summary>
        /// Everything here must happen before Start creates the form, because the form reads these
        /// files, variables and settings.
        /// </summary>
        Ui(string system)
        {
            Directory.CreateDirectory(Dir);
            // File.Copy does not overwrite, which is fine here because Dir was just created empty.
            foreach (string f in new[] { "Localizable.strings", "extensions.xml" })
                File.Copy(Path.Combine(Bin, f), Path.Combine(Dir, f));
            Directory.SetCurrentDirectory(Dir);
            if (File.Exists(altDb))
                altDbCopy = File.ReadAllBytes(altDb);
            // A null system removes GLVIEW_SYSTEM; otherwise it points at tests/data/<system>
            // under the output folder.
            Environment.SetEnvironmentVariable("GLVIEW_SYSTEM", system == null ? null : Path.Combine(Bin, "data", system));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Dir);
            AppSetting("AWSAccessKey", "test-access-key");
            AppSetting("AWSSecretKey", "test-secret-key");
            AppSetting("AWSBucket", "reports");
            AppSetting("S3Folder", Path.Combine(Dir, "s3"));
            // Feed(null) writes Dir/feed-.xml with the shipped version and hands its file: URL to
            // the program.
            AppSetting("UpdateFeedUrl", Feed(null));
            Settings["DoNotRemindRenderingContext"] = false;
            Settings["DoNotRemindPrivacy"] = false;
        }

        /// <summary>The program's user settings (Properties.Settings.Default).</summary>
        public static ApplicationSettingsBase Settings
        {
            // Looks up the settings class in the program's assembly by name and reads its static
            // Default property; the result is the program's live settings object, not a copy.
            get { return (ApplicationSettingsBase)typeof(oevMain).Assembly.GetType("openglex.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Runs body with a fresh program environment (system: a file of tests/data) on the one thread that every
        /// test's forms live on (Mono's WinForms keeps to the thread that first used it).
        /// </summary>
        public static void Run(Action<Ui> body, string system = null)
        {
            // The program names files with '\\' (debug.log, the data folder's database): Mono maps them only so.
            Assert.True(Type.GetType("Mono.Runtime") == null || Environment.GetEnvironmentVariable("MONO_IOMAP") == "all", "run the tests with MONO_IOMAP=all");
            // The body runs on the UI thread, so its exception is captured here and rethrown on
            // the test thread, wrapped so that it survives as the InnerException.
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                // The using block disposes the Ui even when the body throws, before the exception
                // is stored.
                try { using (Ui ui = new Ui(system)) body(ui); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            // Gives up after 90 seconds. The queued action keeps running on the UI thread, so
            // later Runs wait behind it.
            Assert.True(done.Wait(TimeSpan.FromSeconds(90)), "the program did not finish");
            if (error != null)
                throw new TargetInvocationException(error);
        }

        /// <summary>
        /// Initialized once, on first use of Ui; every Run queues onto this one thread, so tests
        /// execute strictly one after another.
        /// </summary>
        static readonly System.Collections.Concurrent.BlockingCollection<Action> work = StartUiThread();

        static System.Collections.Concurrent.BlockingCollection<Action> StartUiThread()
        {
            var queue = new System.Collections.Concurrent.BlockingCollection<Action>();
            // Loops for the life of the process; IsBackground lets the process exit while the
            // thread blocks waiting for work.
            Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            // The apartment state can only be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        /// <summary>Sets an appSettings value of this process as the program's app.config would.</summary>
        public static void AppSetting(string key, string value)
        {
            // Mono builds ConfigurationManager.AppSettings anew from its cached configuration at each read.
            ConfigurationManager.GetSection("appSettings");
            // GetSection first forces the configuration to load, so the private configSystem and
            // cfg fields hold the cached Configuration edited below.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system) as Configuration;
            // Removing first leaves the key with only the new value.
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
        }

        /// <summary>The file: URL of a copy of the shipped feed with the glview version replaced (null: the feed as shipped).</summary>
        public string Feed(string version)
        {
            XmlDocument feed = new XmlDocument();
            feed.Load(Path.Combine(Bin, "update.xml"));
            if (version != null)
                feed.SelectSingleNode("products/product[@id='glview']/version").InnerText = version;
            // The database product's URL always points at the shipped extensions.xml in the output
            // folder.
            feed.SelectSingleNode("products/product[@id='database']/url").InnerText = new Uri(Path.Combine(Bin, "extensions.xml")).AbsoluteUri;
            string file = Path.Combine(Dir, "feed-" + version + ".xml");
            feed.Save(file);
            return new Uri(file).AbsoluteUri;
        }

        /// <summary>Creates the form as Program does and shows it; the detection dialog runs inside.</summary>
        public void Start()
        {
            // The timer is created once per Ui, so a second Start reuses it. It ticks on this
            // thread whenever messages are pumped, including inside a modal dialog's own loop,
            // which is how blocking dialogs get answered.
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += OnTick;
                timer.Start();
            }
            Form = new oevMain();
            Form.Show();
            Pump();
        }

        public void Pump()
        {
            // Twenty rounds of 10 ms come to about 200 ms, enough for roughly four 50 ms timer
            // ticks.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Queues the answer to the next dialog that opens.</summary>
        public void Answer(Action<Form> answer) { answers.Enqueue(answer); }
        public void Answer(string button) { Answer(f => ClickButton(f, button)); }

        public static void ClickButton(Form dialog, string text)
        {
            // Mnemonic markers are stripped before comparing, so "&Yes" matches "Yes". When no
            // button matches, setting DialogResult to OK closes a modal dialog.
            Button b = All(dialog).OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == text);
            if (b != null)
                b.PerformClick();
            else
                dialog.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Lazy depth-first pre-order walk: each child is yielded before its descendants; the root
        /// itself is not included.
        /// </summary>
        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child))
                    yield return d;
            }
        }

        void OnTick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // The main form, the detection dialog and hidden forms are skipped. seen.Add comes
                // last, so a hidden form is not marked seen and is handled once it becomes
                // visible.
                if (f == Form || f is oevDetect || !f.Visible || !seen.Add(f))
                    continue;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Dialogs.Add(f.Text + "|" + (text == null ? "" : text.GetValue(f)) + "|" + string.Join("|", All(f).Select(c => c.Text)));
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : (d => d.DialogResult = DialogResult.Cancel);
                // BeginInvoke defers the answer until after this tick handler returns, so the
                // dialog runs it from its own message loop.
                f.BeginInvoke(new Action(() => answer(f)));
            }
        }

        public T Get<T>(string field)
        {
            // Static fields are included; for those, GetValue ignores the Form instance. A wrong T
            // throws InvalidCastException.
            return (T)typeof(oevMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(Form);
        }

        public string Text(string field) { return Get<Control>(field).Text; }

        public object Call(string method, params object[] args)
        {
            // Picks the first method with that name and parameter count, so overloads of equal
            // arity are not told apart; Pump then lets the UI process the call's effects.
            MethodInfo m = typeof(oevMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            object result = m.Invoke(Form, args);
            Pump();
            return result;
        }

        /// <summary>Clicks a control as a user would: a link, a button, a menu item.</summary>
        public void Click(string field)
        {
            // Only instance fields are searched here; anything that is neither a LinkLabel nor a
            // ToolStripItem is cast to Button.
            object c = typeof(oevMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            if (c is LinkLabel link)
                ClickLink(link);
            else if (c is ToolStripItem item)
                item.PerformClick();
            else
                ((Button)c).PerformClick();
            Pump();
        }

        public static void ClickLink(LinkLabel link)
        {
            // Invokes the protected OnLinkClicked with the first link, which raises LinkClicked
            // the same way a mouse click on that link does.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        public TabPage Page { get { return Get<TabControl>("m_TabControl").TabPages[0]; } }

        /// <summary>The URL act hands on: xdg-open gives it to $BROWSER, here a script that records it.</summary>
        public string Opened(Action act)
        {
            string script = Path.Combine(Dir, "browser.sh"), record = Path.Combine(Dir, "opened.txt");
            // The script writes its first argument, the URL, into opened.txt in the scratch
            // folder.
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" > '" + record + "'\n");
            Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            // Removes the record of an earlier call, so only a URL opened by this act is returned.
            File.Delete(record);
            Environment.SetEnvironmentVariable("BROWSER", script);
            try { act(); }
            finally { Environment.SetEnvironmentVariable("BROWSER", null); }
            // Polls up to 100 times at 50 ms, about five seconds, for the browser process to write
            // the file, then waits 50 ms more so the write can complete.
            for (int i = 0; i < 100 && !File.Exists(record); i++)
                Thread.Sleep(50);
            Thread.Sleep(50);
            return File.Exists(record) ? File.ReadAllText(record).Trim() : null;
        }

        /// <summary>A value of the machine description in use.</summary>
        public static string Sys(string xpath, string system = null)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(system == null ? Path.Combine(Bin, "system.xml") : Path.Combine(Bin, "data", system));
            // A number, string or boolean XPath result comes back through ToString; a node set
            // gives the value of its first node.
            object result = doc.DocumentElement.CreateNavigator().Evaluate(xpath);
            System.Xml.XPath.XPathNodeIterator nodes = result as System.Xml.XPath.XPathNodeIterator;
            if (nodes == null)
                return result.ToString();
            nodes.MoveNext();
            return nodes.Current.Value;
        }

        public void Dispose()
        {
            // The timer goes first so no tick can answer a dialog while the forms are being
            // disposed.
            if (timer != null)
                timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
            // Restored before the scratch folder is deleted, so Dir is no longer the working
            // directory at that point.
            Directory.SetCurrentDirectory(oldDir);
            Environment.SetEnvironmentVariable("GLVIEW_SYSTEM", null);
            foreach (string f in Directory.GetFiles(Application.CommonAppDataPath).Except(dataFiles))
                File.Delete(f);
            // Puts back the common-data extensions.xml as it was before the test, or removes it if
            // none existed then.
            if (altDbCopy != null)
                File.WriteAllBytes(altDb, altDbCopy);
            else if (File.Exists(altDb))
                File.Delete(altDb);
            Directory.Delete(Dir, true);
        }
    }
}
