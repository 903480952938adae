/*
 * Handles context menu requests from the syntax editor's browser. With the custom menu off, the
 * browser's default menu is left as it is. With it on, every default entry is removed and replaced
 * by reload, a page URL dialog, a separator and developer tools.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using BrowserContextMenuHandler = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowser
{
    internal sealed class SyntaxEditorBrowserContextMenuHandler
    {
        private readonly bool _useCustomMenu;

        public SyntaxEditorBrowserContextMenuHandler(Control owner, bool useCustomMenu)
        {
            this._useCustomMenu = useCustomMenu;
            this.Owner = owner;
        }

        /// <summary>
        /// The control the URL dialog is parented to; CreateAndBind passes its parent argument
        /// here.
        /// </summary>
        private Control Owner { get; }

        public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
        {
            bool defaultMenu = !this._useCustomMenu;
            if (!defaultMenu)
            {
                // Delete Default menu items
                while (args.MenuItems.Any())
                {
                    args.MenuItems.RemoveAt(0);
                }

                // Add New
                BrowserContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren", () =>
                {
                    sender?.Reload();

                });
                BrowserContextMenuHandler.AddMenuItem(sender, args, "URL", () =>
                {

                    // The page URI is read when the entry is clicked, and the dialog is shown
                    // modally on the owner's UI thread.
                    var url = args.ContextMenuTarget.PageUri;
                    this.Owner.InvokeOnUiThread(() =>
                    {
                        using var dlg = new HtmlPagePropertiesForm();
                        dlg.Initialize(url);
                        dlg.ShowDialog(this.Owner);
                    });
                });

                BrowserContextMenuHandler.AddSeparator(sender, args);
                // Add New
                BrowserContextMenuHandler.AddMenuItem(sender, args, "Entwicklertools", delegate
                {
                    this.Owner.InvokeOnUiThread(() =>
                    {
                        // sender is the CoreWebView2 that raised the request; if it is null the
                        // click does nothing.
                        var cwb = sender;
                        if (cwb == null)
                        {
                            return;
                        }

                        DevToolsUIController.ShowDeveloperTools(cwb);

                    });
                });
            }
        }
    }
}
