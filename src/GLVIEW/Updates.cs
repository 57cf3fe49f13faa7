using System;
using System.Xml;

namespace GLVIEW
{
    /// <summary>The latest release of a product, as the update feed gives it.</summary>
    public class ProductInfo
    {
        internal ProductInfo(XmlNode product)
        {
            Title = Text(product, "title");
            Version = Text(product, "version");
            UrlWin32 = Text(product, "urlwin32");
            CrcWin32 = Text(product, "crcwin32");
            Changes = Text(product, "changes");
        }

        private static string Text(XmlNode product, string name)
        {
            XmlNode n = product.SelectSingleNode(name);
            return n == null ? "" : n.InnerText;
        }

        public string Title { get; private set; }
        public string Version { get; private set; }
        public string UrlWin32 { get; private set; }
        public string CrcWin32 { get; private set; }
        public string Changes { get; private set; }
    }

    /// <summary>
    /// The update feed (appSettings UpdateFeedUrl): products/product[@id] elements. It is read again on each
    /// call, so a changed feed is seen at once.
    /// </summary>
    public class gvUpdates
    {
        private readonly Viewer myViewer;

        internal gvUpdates(Viewer viewer)
        {
            myViewer = viewer;
        }

        /// <summary>The release of product in the feed; null when the feed cannot be read (the reason goes to the status text) or lacks it.</summary>
        public ProductInfo GetProductInfo(string product)
        {
            XmlNode node = ReadProduct(product);
            return node == null ? null : new ProductInfo(node);
        }

        /// <summary>The url of a product of the feed (the Android, iOS and macOS versions), or null.</summary>
        internal string GetProductUrl(string product)
        {
            XmlNode node = ReadProduct(product);
            XmlNode url = node == null ? null : node.SelectSingleNode("url");
            return url == null ? null : url.InnerText;
        }

        private XmlNode ReadProduct(string product)
        {
            try
            {
                XmlDocument feed = new XmlDocument();
                feed.Load(myViewer.FeedUrl);
                return feed.SelectSingleNode("/products/product[@id=\"" + product + "\"]");
            }
            catch (Exception ex)
            {
                myViewer.Controller.LogError(ex.Message);
                return null;
            }
        }
    }
}
