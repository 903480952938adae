/*
 * Creates the WebView2 preview browser for the layout designer form and docks it into a parent
 * control. Once the core reports successful initialization, it adds process-failure handling, the
 * custom context menu and the script host object, and restores the developer-tools visibility.
 * That visibility is saved under a key built from DevToolsKey when the form closes.
 * BindDevToolsF12 separately hooks the keys that open the developer tools.
 */
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowserScriptCommunication;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowser;

/// <summary>
/// IsBrowserInitialized becomes true only when CoreWebView2 initialization succeeds, and stays
/// false if it fails.
/// </summary>
internal sealed class PreviewBrowserInstanceInformation
{
    public NorvoFenWebView2WebBrowserControl Browser { get; set; }

    public bool IsBrowserInitialized { get; set; }
}

internal static class PreviewBrowserHelper
{
    public const string DevToolsKey = "LayoutEditor";

    public static PreviewBrowserInstanceInformation CreateAndBind(LayoutDesignerMainForm form, Control parent)
    {
        var result = new PreviewBrowserInstanceInformation {Browser = new NorvoFenWebView2WebBrowserControl {Dock = DockStyle.Fill}};

        parent.Controls.Add(result.Browser);

        result.Browser.CoreWebView2InitializationCompleted += (_, args) =>
        {
            if (args.IsSuccess)
            {
                result.IsBrowserInitialized = true;

                // Reads the visibility saved at the previous close. The tools are then opened
                // through the form's browser info, posted to the form's UI thread.
                var devToolsVisible = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue($"devTools.visible.{DevToolsKey}"));
                if (devToolsVisible) FormHelper.InvokeOnUiThread(form, InvokeMode.Asynchronously, () => { form.Information.GuiInfo?.BrowserInfo?.Browser?.ShowDeveloperTools(); });

                result.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;
                result.Browser.CoreWebView2.ContextMenuRequested += (sender, args) =>
                {
                    // Each menu request gets a new handler, owned by the parent control, with the
                    // custom menu enabled by default.
                    var helper = new LayoutPreviewBrowserContextMenuHandler(parent);
                    helper.OnBeforeContextMenu((CoreWebView2) sender, args);
                };

                // Exposes the form to page scripts through a host object, so script calls reach
                // the form's editing context.
                var li = new LayoutEditorGetSetScriptCommunicator(form);
                JavaScriptToCSharpCallerAsyncBoundObjectRegistration.Register(result.Browser, li);
            }
        };

        form.Closing += (_, _) =>
        {
            var devToolsVisible = result.Browser.IsDeveloperToolsVisible();
            PersistanceHelper.SaveValue($"devTools.visible.{DevToolsKey}", devToolsVisible);
        };

        return result;
    }

    public static void BindDevToolsF12(LayoutDesignerMainForm form)
    {
        // KeyPreview lets the form see keys before its focused child controls do. F12 is handled
        // in both PreviewKeyDown and KeyDown, and typing '{' opens the tools as well.
        form.KeyPreview = true;
        form.PreviewKeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.F12) form.Information.GuiInfo?.BrowserInfo?.Browser?.ShowDeveloperTools();
        };

        form.KeyPress += (_, e) =>
        {
            if (e.KeyChar == '{') form.Information.GuiInfo?.BrowserInfo?.Browser?.ShowDeveloperTools();
        };

        form.KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.F12) form.Information.GuiInfo?.BrowserInfo?.Browser?.ShowDeveloperTools();
        };
    }
}
