using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Web.WebView2.Core;

/// <summary>
///    Static class to extend <see cref="WebBrowser"/> control with, e.g.,
///    silent mode.
/// </summary>
public static class Browser
{
    /// <summary> Navigates the specified browser control to the given uri.</summary>
    /// <param name="browser"> The webbrowser control.</param>
    /// <param name="uri"> The target Uri.</param>
    /// <returns> The asynchronous task.</returns>
    /// <exception cref="ArgumentNullException"> The specified argument is null.</exception>
    public static Task NavigateAsync(WebView2 browser, Uri uri)
    {
        if (browser == null)
        {
            throw new ArgumentNullException("browser");
        }

        if (uri == null)
        {
            throw new ArgumentNullException("uri");
        }

        // Arguments are checked before any await, so a null argument throws to the caller at once
        // instead of faulting the returned task.
        return NavigateInternalAsync(browser, uri);
    }
    /// <summary>
    /// Get assembly company saved at compile time from AssemblyInfo.cs
    /// </summary>
    /// <returns>Current application assembly company as string</returns>
    private static string GetAssemblyCompany()
    {
        // The attribute is not looked up on base types; with none present an empty string is
        // returned, never null.
        var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
        if (attributes.Length > 0)
        {
            var companyAttribute = (AssemblyCompanyAttribute)attributes[0];
            return companyAttribute.Company;
        }
        return string.Empty;
    }

    private static async Task NavigateInternalAsync(WebView2 browser, Uri uri)
    {
        try
        {
            string appDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The profile folder sits under the per-user roaming application data folder and stays
            // the same across runs, so browser state persists.
            string userDataFolder = System.IO.Path.Combine(appDataFolder, GetAssemblyCompany(), "GLview Extensions Viewer", "7.2");
            // A null browser folder makes WebView2 use the installed runtime. The control is bound to
            // an environment once; later calls only navigate.
            if (browser.CoreWebView2 == null)
            {
                var environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
                // CoreWebView2 is null until this completes, so Navigate must come after it.
                await browser.EnsureCoreWebView2Async(environment);
            }
            browser.CoreWebView2.Navigate(uri.ToString());
        }
        catch (Exception ex)
        {
            // Exceptions stop here and are only written to the console, so the returned task
            // completes normally even when navigation failed.
            Console.WriteLine($"Error during navigation: {ex.Message}");
        }
    }
    /// <summary>
    ///    Sets the silent property of the underlying document to the given
    ///    value.
    /// </summary>
    /// <param name="browser"> The browser to set the property for.</param>
    /// <param name="silent"> if set to <c> true </c> silent mode is turned on.</param>
    public static void SetSilent(WebBrowser browser, bool silent)
    {
        // Does nothing while the document is absent or lacks the service provider interface.
        if (browser.Document is IOleServiceProvider sp)
        {
            Guid IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
            Guid IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");

            // Success is judged by the out object being non-null.
            sp.QueryService(ref IID_IWebBrowserApp, ref IID_IWebBrowser2, out object webBrowser2);
            if (webBrowser2 != null)
            {
                // Silent is set as a late-bound IDispatch property put.
                webBrowser2.GetType().InvokeMember("Silent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.PutDispProperty, null, webBrowser2, new object[] { silent });
            }
        }
    }

    /// <summary>
    ///    Epecial COM interface needed for querying a service on the host
    ///    document.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
    private interface IOleServiceProvider
    {
        /// <summary>
        /// PreserveSig returns the HRESULT rather than turning failure into an exception.
        /// </summary>
        [PreserveSig]
        int QueryService([In] ref Guid guidService, [In] ref Guid riid, [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);
    }
}
