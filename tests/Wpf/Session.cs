using System;
using System.Collections.Generic;
using System.IO;
using GLVIEW;

namespace openglex.Tests.Wpf
{
    /// <summary>The window's side of ViewController: records what the engine tells it.</summary>
    internal class Controller : ViewController
    {
        public readonly List<int> Progress = new List<int>();
        public readonly List<string> Notified = new List<string>();
        public readonly List<string> Status = new List<string>();
        public readonly List<string> Errors = new List<string>();
        public readonly List<Exception> Exceptions = new List<Exception>();

        public void FatalError(int stage, string aValue) { Errors.Add("fatal " + stage + ": " + aValue); }
        public void CaptureException(Exception ex) { Exceptions.Add(ex); }
        public void LogError(string value) { Errors.Add(value); }
        public void LogPrintf(string value) { Status.Add(value); }
        public void ReportProgress(int percent, string comment) { Progress.Add(percent); }
        public void Notify(string value) { Notified.Add(value); }
    }

    /// <summary>
    /// The engine side of MainWindow: a Viewer scanned through the native core stand-in (the machine description
    /// system, a file of tests/data, or the default one) and joined to the view models as MainWindow joins them.
    /// </summary>
    internal class Session
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly Controller Controller = new Controller();
        public readonly Viewer Viewer;
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "wpftests-" + Guid.NewGuid().ToString("N"));
        public readonly Summary Summary;
        public readonly LeftPaneTab LeftPane;
        public ModelDatabase Database;
        public ToolbarTab Toolbar;
        public GL.DataContext GL;
        // The tabs of Vk.DataContext and DX.DataContext (internal classes), made as their constructors make them.
        public Vk.FeaturesTab VkFeatures;
        public Vk.VulkanFeatures VkLayers;
        public DX.FeaturesTab DXFeatures;
        public DX.VendorExtensionsTab DXVendor;

        public Session(string system = null, string fileVersion = "7.4.0.0")
        {
            // Window_Loaded: the data files are read from the program's folder.
            Directory.SetCurrentDirectory(Bin);
            Environment.SetEnvironmentVariable("GLVIEW_SYSTEM", system == null ? null : Path.Combine(Bin, "data", system));
            Directory.CreateDirectory(DataPath);
            // The program's own path (xunit runs a shadow copy of it, without its configuration file).
            Viewer = new Viewer(Controller, Path.Combine(Bin, "openglex.exe"), DataPath, fileVersion);
            Summary = new Summary(Viewer);
            LeftPane = new LeftPaneTab(Viewer);

            Viewer.Scan(false);
            // OnDatabaseLoaded ("DbReady"), then OnScanCompleted.
            if (Controller.Notified.Contains("DbReady"))
                Database = new ModelDatabase(Viewer);
            Toolbar = new ToolbarTab(Viewer);
            Viewer.mySelectedApi = Api.GL;
            if (Toolbar.myAdapters.Count > 0)
            {
                Viewer.mySelectedAdapter = Toolbar.myAdapters[Toolbar.myAdapters.Count - 1];
                AdapterChanged(Toolbar.myAdapters.Count - 1);
            }
        }

        /// <summary>MainWindow.OnAdapterChangedUnsafe (toolbar choice): the tabs rebuilt and the driver status read.</summary>
        public void AdapterChanged(int newIndex)
        {
            Viewer.mySelectedAdapterIndex = newIndex;
            if (Viewer.mySelectedApi == Api.GL && Viewer.GetGLDevice() != null)
                Viewer.myRenderingTestGL.Setup(Viewer.GetGLDevice(), "OpenGL");
            if (Viewer.mySelectedApi == Api.Vk && Viewer.GetVkDevice() != null)
                Viewer.myRenderingTestVk.Setup(Viewer.GetVkDevice(), "Vulkan");
            GL = new GL.DataContext(Viewer);
            VkFeatures = new Vk.FeaturesTab(Viewer);
            VkLayers = new Vk.VulkanFeatures(Viewer);
            DXFeatures = new DX.FeaturesTab(Viewer);
            DXVendor = new DX.VendorExtensionsTab(Viewer);

            int status = Summary.DriversStatus;
            if (status < 0)
                LeftPane.CanSubmit = false;
            else if (status > 0)
            {
                LeftPane.HasUpdatedDatabase = true;
                LeftPane.CanSubmit = true;
            }
            else
                LeftPane.CanSubmit = false;
        }

        /// <summary>MainWindow.ActiveTabIndex for the tabs OpenGL (1), Vulkan (2) and DirectX (3).</summary>
        public void SelectTab(int index)
        {
            Viewer.mySelectedApi = Api.GL + (index - 1);
            if (Toolbar.myAdapters.Count > 0)
            {
                int adapterIndex = index == 3 ? 0 : Toolbar.myAdapters.Count - 1;
                Viewer.mySelectedAdapter = Toolbar.mySelectedAdapter = Toolbar.myAdapters[adapterIndex];
                if (index == 1)
                    Viewer.myRenderingTestGL.Setup(Toolbar.mySelectedAdapter, "OpenGL");
                if (index == 2)
                    Viewer.myRenderingTestVk.Setup(Toolbar.mySelectedAdapter, "Vulkan");
            }
        }

        /// <summary>
        /// Calls a member the tests cannot name: openglex.exe carries a WPF assembly attribute, which makes Mono
        /// abort when another assembly reaches its internals directly.
        /// </summary>
        public static object Internal(object target, string name, params object[] args)
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            System.Reflection.MethodInfo method = target.GetType().GetMethod(name, flags);
            return method != null ? method.Invoke(target, args) : target.GetType().GetField(name, flags).GetValue(target);
        }

        /// <summary>Runs action with BROWSER set to a script that records the pages xdg-open is given; returns them.</summary>
        public static List<string> Opened(Action action, int count)
        {
            string dir = Path.Combine(Path.GetTempPath(), "wpftests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "browser.sh"), log = Path.Combine(dir, "opened.txt");
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            string browser = Environment.GetEnvironmentVariable("BROWSER");
            Environment.SetEnvironmentVariable("BROWSER", script);
            action();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            List<string> opened = new List<string>();
            for (int i = 0; i < 100 && opened.Count < count; i++)
            {
                System.Threading.Thread.Sleep(100);
                if (File.Exists(log))
                    opened = new List<string>(File.ReadAllLines(log));
            }
            return opened;
        }
    }
}
