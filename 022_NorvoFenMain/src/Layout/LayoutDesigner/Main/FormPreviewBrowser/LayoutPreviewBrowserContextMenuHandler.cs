/*
 * Replaces the WebView2 context menu of the layout preview with its own items: reload, a
 * page-properties dialog for the page address, and developer tools. The dialog and developer-tools
 * actions are posted asynchronously onto the UI thread of the owner control, which also parents
 * the dialog. With useCustomMenu false, the default menu is left untouched.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using BrowserContextMenuHandler = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowser;

internal sealed class LayoutPreviewBrowserContextMenuHandler(Control owner, bool useCustomMenu = true)
{
    private readonly bool _useCustomMenu = useCustomMenu;

    private Control Owner { get; } = owner;

    public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (_useCustomMenu)
        {
            while (args.MenuItems.Any()) args.MenuItems.RemoveAt(0);

            BrowserContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren",
                () => { sender?.Reload(); });

            BrowserContextMenuHandler.AddMenuItem(sender, args, "URL", () =>
            {
                // for later access inside the UI thread context lambda
                var url = args.ContextMenuTarget.PageUri;

                FormHelper.InvokeOnUiThread(Owner, InvokeMode.Asynchronously, () =>
                {
                    // The dialog is shown modally over Owner and is disposed as soon as ShowDialog
                    // returns.
                    using var frm = new HtmlPagePropertiesForm();
                    frm.Initialize(url);
                    frm.ShowDialog(Owner);
                });
            });

            BrowserContextMenuHandler.AddSeparator(sender, args);

            BrowserContextMenuHandler.AddMenuItem(sender, args, "Entwicklertools",
                () => { FormHelper.InvokeOnUiThread(Owner, InvokeMode.Asynchronously, () => { sender?.ShowDeveloperTools(); }); });
        }
    }
}
