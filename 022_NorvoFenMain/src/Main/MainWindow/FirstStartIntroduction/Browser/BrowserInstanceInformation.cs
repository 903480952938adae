namespace NorvoFen.Main.Main.MainWindow.FirstStartIntroduction.Browser
{
    using NorvoFen.Main.Html.CefSharp;
    using Microsoft.Web.WebView2.WinForms;

    /// <summary>
    /// Browser instance information.
    /// </summary>
    internal sealed class BrowserInstanceInformation
    {
        /// <summary>
        /// Gets or sets the instance of <see cref="NorvoFenCefSharpWebBrowserControl"/> which this data class belongs to.
        /// </summary>
        public NorvoFenCefSharpWebBrowserControl Browser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the browser is initialized.
        /// </summary>
        public bool IsBrowserInitialized { get; set; }
    }
}
