using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

using openglex;

namespace GLVIEW
{
    /// <summary>One suite of the last rendering test run on a device.</summary>
    public class gvRenderingTestResult
    {
        internal gvRenderingTestResult(string name, string result, string settings)
        {
            Name = name;
            Result = result;
            Settings = settings;
        }

        public string Name { get; private set; }
        public string Result { get; private set; }
        public string Settings { get; private set; }
    }

    /// <summary>The results of the last rendering test run on a device (what its rendering tab shows).</summary>
    public class gvRenderingTestContext
    {
        public List<gvRenderingTestResult> Results { get; internal set; } = new List<gvRenderingTestResult>();
    }

    /// <summary>The rendering test of one API, run on the device the window set it up with.</summary>
    public class gvRenderingTest
    {
        private readonly Viewer myViewer;
        private gvBaseDevice myDevice;
        private string myApi;

        internal gvRenderingTest(Viewer viewer)
        {
            myViewer = viewer;
        }

        /// <summary>api is "OpenGL" or "Vulkan".</summary>
        public void Setup(gvBaseDevice device, string api)
        {
            myDevice = device;
            myApi = api;
        }

        /// <summary>
        /// Runs every suite the device can run through the native core and keeps the results in the device's
        /// context. Returns 0 when every suite passed, 1 when one failed or the core logged an error (its log
        /// goes to the status text), -1 when no device was set up.
        /// </summary>
        internal int Run()
        {
            gvRenderingTestContext context;
            Win32.gvReportSetLogFile();
            if (myApi == "Vulkan" && myDevice is vkDevice)
            {
                vkDevice device = (vkDevice)myDevice;
                context = device.myRenderingTestContext;
                Win32.gvRunVulkanRenderingTests("<root><test>" + string.Join(";", Suites(Win32.gvGetVulkanRenderingTests(), -1)) + "</test><device>" + device.myIndex + "</device></root>");
            }
            else if (myApi == "OpenGL" && myDevice is glDevice)
            {
                glDevice device = (glDevice)myDevice;
                context = device.myRenderingTestContext;
                Win32.oevRunRenderingTests("<root><test>" + string.Join(";", Suites(Win32.oevGetRenderingTests(), device.myIndex)) + "</test><renderer>" + device.myIndex + "</renderer></root>");
            }
            else
                return -1;

            List<gvRenderingTestResult> results = new List<gvRenderingTestResult>();
            bool failed = false;
            foreach (XmlNode t in Viewer.LoadTree(Win32.oevGetRenderingTestResults()).SelectNodes("results/t"))
            {
                string settings = "";
                foreach (XmlAttribute a in t.Attributes)
                {
                    if (a.Name != "name" && a.Name != "result")
                        settings += (settings.Length > 0 ? ", " : "") + a.Name + "=" + a.Value;
                }
                results.Add(new gvRenderingTestResult(t.Attributes["name"].Value, t.Attributes["result"].Value, settings));
                failed |= t.Attributes["result"].Value != "passed";
            }
            context.Results = results;

            if (Win32.gvReportHasErrors() != 0)
            {
                myViewer.Controller.LogError(Marshal.PtrToStringAnsi(Win32.gvReportGetLogFile()));
                return 1;
            }
            return failed ? 1 : 0;
        }

        /// <summary>
        /// The suites ("major.minor") a context can run, as the WinForms program lists them: context 0 (no
        /// acceleration) only 1.x and x.1, a compatibility context (0, 1) those before 3.0, a forward context
        /// (2 and up) those from 3.0. context -1 (Vulkan) takes every suite.
        /// </summary>
        private static List<string> Suites(IntPtr xml, int context)
        {
            List<string> suites = new List<string>();
            foreach (XmlNode t in Viewer.LoadTree(xml).SelectNodes("test/t"))
            {
                string test = t.Attributes["name"].Value;
                int testMajor = Int32.Parse(test.Split('.')[0]);
                int testMinor = Int32.Parse(test.Split('.')[1]);
                if (context < 0
                    || ((context != 0 || testMinor == 1 || testMajor == 1)
                        && (context > 1 || testMajor < 3)
                        && (context < 2 || testMajor >= 3)))
                    suites.Add(test);
            }
            return suites;
        }
    }
}
