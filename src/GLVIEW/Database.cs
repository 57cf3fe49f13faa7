using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GLVIEW
{
    public class gvVendor
    {
        private readonly string myName;
        internal gvVendor(string name) { myName = name; }
        public override string ToString() { return myName; }
    }

    public class gvRenderer
    {
        private readonly string myName;
        internal gvRenderer(string name) { myName = name; }
        public override string ToString() { return myName; }
    }

    public class gvExtension
    {
        private readonly string myName;
        internal gvExtension(string name) { myName = name; }
        public override string ToString() { return myName; }
    }

    /// <summary>
    /// An extensions database (ext elements, each with the renderers that expose it: name, vendor, os). The
    /// lists honour the operating system filter and the search expression at the time they are read; each
    /// list is sorted and holds every name once.
    /// </summary>
    public class gvDatabase
    {
        private readonly XmlDocument myDocument = new XmlDocument();

        internal gvDatabase(string fileName)
        {
            myDocument.XmlResolver = null;
            myDocument.Load(fileName);
        }

        /// <summary>"" (or null) for every operating system, else one of Win, Mac, iOS, Android, Linux, Be.</summary>
        public string FilterOperatingSystem { get; set; } = "";

        /// <summary>Text the names must contain, ignoring case; null (or "") for every name.</summary>
        public string FilterExpression { get; set; }

        public IEnumerable<gvVendor> Vendors
        {
            get { return Names(RendererNodes().Select(r => r.GetAttribute("vendor")), true).Select(n => new gvVendor(n)); }
        }

        public IEnumerable<gvRenderer> Renderers
        {
            get { return Names(RendererNodes().Select(r => r.GetAttribute("name")), true).Select(n => new gvRenderer(n)); }
        }

        /// <summary>With an operating system filter, only the extensions of a renderer of that system.</summary>
        public IEnumerable<gvExtension> Extensions
        {
            get
            {
                IEnumerable<XmlElement> exts = myDocument.SelectNodes("//ext").Cast<XmlElement>()
                    .Where(e => string.IsNullOrEmpty(FilterOperatingSystem) || RendererNodes(e).Any());
                return Names(exts.Select(e => e.GetAttribute("name")), true).Select(n => new gvExtension(n));
            }
        }

        /// <summary>The renderers of the given vendors.</summary>
        public IEnumerable<gvRenderer> SelectRenderersFromVendors(IList vendors)
        {
            HashSet<string> names = Selected(vendors);
            return Names(RendererNodes().Where(r => names.Contains(r.GetAttribute("vendor"))).Select(r => r.GetAttribute("name")), false)
                   .Select(n => new gvRenderer(n));
        }

        /// <summary>The extensions the given renderers expose.</summary>
        public IEnumerable<gvExtension> SelectExtensionsFromRenderers(IList renderers)
        {
            HashSet<string> names = Selected(renderers);
            return Names(RendererNodes().Where(r => names.Contains(r.GetAttribute("name"))).Select(r => ((XmlElement)r.ParentNode).GetAttribute("name")), false)
                   .Select(n => new gvExtension(n));
        }

        /// <summary>The renderers that expose the given extensions.</summary>
        public IEnumerable<gvRenderer> SelectRenderersFromExtensions(IList extensions)
        {
            HashSet<string> names = Selected(extensions);
            return Names(RendererNodes().Where(r => names.Contains(((XmlElement)r.ParentNode).GetAttribute("name"))).Select(r => r.GetAttribute("name")), false)
                   .Select(n => new gvRenderer(n));
        }

        /// <summary>The vendors of the given renderers.</summary>
        public IEnumerable<gvVendor> SelectVendorFromRenderers(IList renderers)
        {
            HashSet<string> names = Selected(renderers);
            return Names(RendererNodes().Where(r => names.Contains(r.GetAttribute("name"))).Select(r => r.GetAttribute("vendor")), false)
                   .Select(n => new gvVendor(n));
        }

        /// <summary>True when a renderer of this name is in the database, on any operating system.</summary>
        internal bool ContainsRenderer(string name)
        {
            return myDocument.SelectNodes("//renderer").Cast<XmlElement>().Any(r => r.GetAttribute("name") == name);
        }

        /// <summary>The renderer elements (of one ext, or of all) that pass the operating system filter.</summary>
        private IEnumerable<XmlElement> RendererNodes(XmlNode ext = null)
        {
            string os = FilterOperatingSystem;
            return (ext ?? myDocument).SelectNodes(ext == null ? "//renderer" : "renderer").Cast<XmlElement>()
                   .Where(r => string.IsNullOrEmpty(os) || r.GetAttribute("os") == os);
        }

        private static HashSet<string> Selected(IList items)
        {
            return new HashSet<string>(items.Cast<object>().Select(i => i.ToString()));
        }

        /// <summary>The names once each, sorted; the search expression applies where the list is read whole.</summary>
        private IEnumerable<string> Names(IEnumerable<string> names, bool searched)
        {
            string expression = FilterExpression;
            if (searched && !string.IsNullOrEmpty(expression))
                names = names.Where(n => n.IndexOf(expression, StringComparison.OrdinalIgnoreCase) >= 0);
            return names.Distinct().OrderBy(n => n, StringComparer.CurrentCulture).ToList();
        }
    }
}
