// Stand-in for the native GPU probing core: there is no GPU to probe here, so every hardware fact comes from a
// machine description file instead (system.xml beside this assembly, or the file the environment variable
// GLVIEW_SYSTEM names; its format is described at the top of system.xml). This file reads that description and
// keeps what the core itself holds: the error log, the reports loaded in place of a context, the results of the
// last rendering test and the ANSI copies of the strings handed to the callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace openglex
{
    internal static class Machine
    {
        internal static readonly object Sync = new object();

        // Reports loaded by oevLoadReport, by context index: they answer in place of the description.
        internal static readonly Dictionary<int, XmlElement> Reports = new Dictionary<int, XmlElement>();
        internal static string Results = "<results/>";

        private static readonly StringBuilder m_Log = new StringBuilder();
        private static readonly Dictionary<string, Queue<IntPtr>> m_Copies = new Dictionary<string, Queue<IntPtr>>();
        private static string m_Path;
        private static DateTime m_Time;
        private static XmlElement m_Root;
        private static string m_LastXml;
        private static XmlDocument m_LastTree;

        /// <summary>The machine element of the description; null when it cannot be read (the reason is logged).</summary>
        internal static XmlElement Root
        {
            get
            {
                Refresh();
                return m_Root;
            }
        }

        /// <summary>
        /// Reads the description again when GLVIEW_SYSTEM names another file or the file changed: another
        /// machine, so the loaded reports and the last test results are dropped.
        /// </summary>
        internal static void Refresh()
        {
            string path = DescriptionPath();
            DateTime time = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;

            if (path != m_Path || time != m_Time)
            {
                m_Path = path;
                m_Time = time;
                Reports.Clear();
                Results = "<results/>";
                XmlDocument doc = Load(path, false);
                m_Root = doc == null ? null : doc.DocumentElement;
                if (m_Root != null && m_Root.Name != "machine")
                {
                    Error("Machine description " + path + ": the root element is not <machine>");
                    m_Root = null;
                }
            }
        }

        private static string DescriptionPath()
        {
            string env = Environment.GetEnvironmentVariable("GLVIEW_SYSTEM");
            if (!string.IsNullOrEmpty(env))
                return Path.GetFullPath(env);

            // Under a shadow-copying test runner Location is the copy, CodeBase the original folder.
            List<string> folders = new List<string>();
            try { folders.Add(Path.GetDirectoryName(new Uri(typeof(Machine).Assembly.CodeBase).LocalPath)); } catch (Exception) { }
            folders.Add(Path.GetDirectoryName(typeof(Machine).Assembly.Location));
            folders.Add(AppDomain.CurrentDomain.BaseDirectory);

            foreach (string folder in folders)
            {
                if (!string.IsNullOrEmpty(folder) && File.Exists(Path.Combine(folder, "system.xml")))
                    return Path.Combine(folder, "system.xml");
            }
            return Path.Combine(folders[0] ?? "", "system.xml");
        }

        /// <summary>Reads an XML file (with or without its comments); null, and an error logged, when it cannot be read.</summary>
        internal static XmlDocument Load(string file, bool comments)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { IgnoreComments = !comments, XmlResolver = null, DtdProcessing = DtdProcessing.Prohibit };
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(file, settings))
                    doc.Load(reader);
                return doc;
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                Error("Cannot read " + file + ": " + ex.Message);
                return null;
            }
        }

        internal static void Error(string message)
        {
            m_Log.Append(message).Append(Environment.NewLine);
        }

        internal static void ClearLog()
        {
            m_Log.Length = 0;
        }

        internal static string Log
        {
            get { return m_Log.ToString(); }
        }

        /// <summary>
        /// An ANSI copy of s for the caller. The last copies of each function are kept, older ones freed, so
        /// repeated calls do not grow the native heap.
        /// </summary>
        internal static IntPtr Ansi(string s, [CallerMemberName] string function = "")
        {
            lock (Sync)
            {
                Queue<IntPtr> copies;
                if (!m_Copies.TryGetValue(function, out copies))
                    m_Copies[function] = copies = new Queue<IntPtr>();

                IntPtr copy = Marshal.StringToHGlobalAnsi(s ?? "");
                copies.Enqueue(copy);
                if (copies.Count > 8)
                    Marshal.FreeHGlobal(copies.Dequeue());
                return copy;
            }
        }

        internal static string Attribute(string xpath, string name)
        {
            XmlElement root = Root;
            XmlElement e = root == null ? null : root.SelectSingleNode(xpath) as XmlElement;
            return e == null ? "" : e.GetAttribute(name);
        }

        internal static XmlNodeList Nodes(string xpath)
        {
            XmlElement root = Root;
            return root == null ? new XmlDocument().SelectNodes("x") : root.SelectNodes(xpath);
        }

        /// <summary>The OpenGL context r as the described machine has it (no loaded report), or null.</summary>
        internal static XmlElement DescribedContext(int r)
        {
            foreach (XmlElement c in Nodes("opengl/context"))
            {
                if (c.GetAttribute("index") == r.ToString())
                    return c;
            }
            return null;
        }

        /// <summary>The OpenGL context r: a report loaded for it, else the described one, else null.</summary>
        internal static XmlElement Context(int r)
        {
            Refresh();
            XmlElement report;
            if (Reports.TryGetValue(r, out report))
                return report;
            return DescribedContext(r);
        }

        /// <summary>
        /// The tree held by the part element (maintree, capstree, features, ...): its child element as XML, or its
        /// text as given (a CDATA tree may be malformed); an empty tree when there is none.
        /// </summary>
        internal static string TreeXml(XmlElement holder, string part)
        {
            XmlElement e = holder == null ? null : holder[part];
            if (e == null)
                return "<tree/>";
            foreach (XmlNode child in e.ChildNodes)
            {
                if (child is XmlElement)
                    return child.OuterXml;
            }
            string text = e.InnerText.Trim();
            return text.Length > 0 ? text : "<tree/>";
        }

        /// <summary>The pixel formats of context c: its own, else those of the machine's OpenGL device.</summary>
        internal static XmlElement PixelFormats(XmlElement c)
        {
            XmlElement own = c == null ? null : c["pixelformats"];
            if (own != null || c == null)
                return own;
            XmlElement root = Root;
            return root == null ? null : root.SelectSingleNode("opengl/pixelformats") as XmlElement;
        }

        /// <summary>A tree parsed, or null when it is malformed (the last one is kept, callers ask often).</summary>
        internal static XmlDocument Parse(string xml)
        {
            if (xml == m_LastXml)
                return m_LastTree;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                doc = null;
            }
            m_LastXml = xml;
            m_LastTree = doc;
            return doc;
        }

        /// <summary>The text of the item text_id in the caps tree of context c, else in its main tree; "" when absent.</summary>
        internal static string ItemText(XmlElement c, int textId)
        {
            foreach (string part in new string[] { "capstree", "maintree" })
            {
                XmlDocument tree = Parse(TreeXml(c, part));
                XmlElement item = tree == null ? null : tree.SelectSingleNode("//item[@text_id=\"" + textId + "\"]") as XmlElement;
                if (item != null)
                    return item.GetAttribute("text");
            }
            return "";
        }

        /// <summary>The extensions of context c: the STR items under the caps tree's item text_id 210.</summary>
        internal static List<string> Extensions(XmlElement c)
        {
            List<string> list = new List<string>();
            XmlDocument tree = Parse(TreeXml(c, "capstree"));
            if (tree != null)
            {
                foreach (XmlElement item in tree.SelectNodes("//item[@text_id=\"210\"]//item[@name=\"STR\"]"))
                    list.Add(item.GetAttribute("text"));
            }
            return list;
        }

        /// <summary>
        /// Runs the rendering-test request: the stand-in renderer draws nothing, so each requested suite gets the
        /// result its description gives, with the request's settings. Unknown suites and malformed requests go to
        /// the error log. device is the request element naming the device ("renderer" or "device").
        /// </summary>
        internal static void RunTests(string api, string xml, string device, Func<int, XmlNodeList> suitesOf)
        {
            XmlDocument results = new XmlDocument();
            XmlElement top = results.CreateElement("results");
            top.SetAttribute("api", api);
            results.AppendChild(top);

            XmlDocument request = Parse(xml ?? "");
            XmlElement root = request == null ? null : request.DocumentElement;
            int index;
            if (root == null || root.Name != "root" || root["test"] == null || root[device] == null)
                Error(api + " rendering test: malformed request: " + xml);
            else if (!int.TryParse(root[device].InnerText, out index) || suitesOf(index) == null)
                Error(api + " rendering test: no " + device + " " + root[device].InnerText);
            else
            {
                string[] names = root["test"].InnerText.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (names.Length == 0)
                    Error(api + " rendering test: no test requested");

                foreach (string name in names)
                {
                    XmlElement suite = null;
                    foreach (XmlElement s in suitesOf(index))
                    {
                        if (s.GetAttribute("name") == name.Trim())
                            suite = s;
                    }
                    if (suite == null)
                    {
                        Error(api + " rendering test: unknown test " + name);
                        continue;
                    }

                    XmlElement t = results.CreateElement("t");
                    t.SetAttribute("name", suite.GetAttribute("name"));
                    t.SetAttribute("result", suite.GetAttribute("result"));
                    foreach (XmlNode setting in root.ChildNodes)
                    {
                        if (setting is XmlElement && setting.Name != "test")
                            t.SetAttribute(setting.Name, setting.InnerText);
                    }
                    top.AppendChild(t);
                }
            }
            Results = results.OuterXml;
        }
    }
}
