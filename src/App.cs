using System;
using System.Threading.Tasks;
using System.Windows;
using MaterialDesignThemes.Wpf;
using GLview;

/// <summary>
/// Helpers for the two browser controls: WebView2 navigation with a fixed per-user data folder, and
/// silent mode for the WPF WebBrowser.
/// </summary>
public static class BrowserExt {
	[System.Runtime.InteropServices.ComImport,
	 System.Runtime.InteropServices.Guid("6D5140C1-7436-11CE-8034-00AA006009FA"),
	 System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	private interface IOleServiceProvider {
		/// <summary>
		/// PreserveSig returns the HRESULT as an int instead of throwing, so callers judge success
		/// by whether ppvObject comes back non-null.
		/// </summary>
		[System.Runtime.InteropServices.PreserveSig]
		int QueryService([System.Runtime.InteropServices.In] ref Guid guidService, [System.Runtime.InteropServices.In] ref Guid riid,
						 [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppvObject);
	}
	/// <summary>
	/// The arguments are checked here, outside the async method, so a null argument throws at the
	/// call rather than inside the returned task.
	/// </summary>
	public static System.Threading.Tasks.Task NavigateAsync(Microsoft.Web.WebView2.Wpf.WebView2 browser, Uri uri) {
		if (browser == null)
			throw new ArgumentNullException("browser");

		if (uri == null)
			throw new ArgumentNullException("uri");

		return NavigateInternalAsync(browser, uri);
	}
	/// <summary>
	/// Returns the Company of the first AssemblyCompanyAttribute, or an empty string when the
	/// assembly has none.
	/// </summary>
	private static String GetAssemblyCompany() {
		Object[] attributesArray = System.Reflection.Assembly.GetExecutingAssembly().
					 GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
		if (attributesArray.Length > 0) {
			return ((System.Reflection.AssemblyCompanyAttribute)attributesArray[0]).Company;
		}
		return String.Empty;
	}
	/// <summary>
	/// Every failure, including environment creation, is caught and written to the console, so the
	/// returned task never faults.
	/// </summary>
	private static async System.Threading.Tasks.Task NavigateInternalAsync(Microsoft.Web.WebView2.Wpf.WebView2 browser, Uri uri) {
		try {
			// Ensure the path is correctly specified within the user's AppData directory
			String appDataRoaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); // Path to Roaming AppData
			// WebView2 keeps its profile, cache and cookies in this folder, and every control
			// navigated through here shares it.
			String userDataFolder = System.IO.Path.Combine(appDataRoaming, GetAssemblyCompany(), "GLview Extensions Viewer","7.2");
			// CoreWebView2 stays null until EnsureCoreWebView2Async completes with this
			// environment, so Navigate must come after the await. A control already bound to an
			// environment only navigates.
			if (browser.CoreWebView2 == null) {
				Microsoft.Web.WebView2.Core.CoreWebView2Environment coreWebViewEnvironement = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userDataFolder, null);
				// Ensure CoreWebView2 is initialized or use a specific User Data Folder.
				await browser.EnsureCoreWebView2Async(coreWebViewEnvironement);
			}
			// Webview2 based on Chromiums navigation triggered based on uri.
			browser.CoreWebView2.Navigate(uri.ToString());
		} catch (Exception ex) {
			Console.WriteLine("Error during navigation: " + ex.Message);
		}
	}
	/// <summary>
	///   Sets the WebBrowser control to silent.
	/// </summary>
	/// <remarks>
	///   This method sets the <see cref="WebBrowser"/> control to silent. In silent mode, no modal dialogs 
	///   are shown, for example dialogs informing the user about a script error on the web page.
	///    
	///   <para>This method has no effect if the WebBrowser control is not intialized. For this purpose, ensure that
	///   the browser has at least navigated to a URL.</para>
	/// 
	///   <para>Sinds this method relies on the underlying implementation of the WebBrowser, the exact
	///   effects of silent mode depends on the underlying version of IE.</para>
	///  
	///   <para>If no "real" WebBrowser instance can be accessed, this method does nothing.</para>
	///  
	///   <para>Every time the underlying ActiveX control has changed, you have to re-enable silent mode.</para>
	///  
	///   <para>This method does not work in Medium Trust environment.</para>
	/// </remarks>
	/// <param name="browser">The <see cref="WebBrowser"/> control this method extends.</param>
	/// <param name="silent"><b>true</b> to set the ActiveX control to silent mode; 
	/// </param>
	public static void SetSilent(System.Windows.Controls.WebBrowser browser, bool silent) {
		IOleServiceProvider sp = browser.Document as IOleServiceProvider;
		if (sp != null) {
			Guid IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
			Guid IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");

			object webBrowser;
			// Asks the IWebBrowserApp service for the IWebBrowser2 interface, marshalled as
			// IDispatch.
			sp.QueryService(ref IID_IWebBrowserApp, ref IID_IWebBrowser2, out webBrowser);
			if (webBrowser != null) {
				// No typed IWebBrowser2 is declared, so Silent is set as a late-bound IDispatch
				// property put.
				webBrowser.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.PutDispProperty, null, webBrowser, new object[] { silent });
			}
		}
	}
}
namespace openglex {
	internal class BuildConfig {
		public BuildConfig() { }
		public static String Version { get; set; } = "0.9.0";
	}
}
