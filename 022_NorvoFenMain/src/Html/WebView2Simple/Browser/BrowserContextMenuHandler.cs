/*
 * Replaces WebView2's default context menu with a custom one when enabled: reload, a URL item that
 * opens a dialog showing the page URI, a separator, and developer tools. Any dialog or tool window
 * opened from a menu item is run synchronously on the owner control's UI thread. When custom menus
 * are off, the default menu is left untouched.
 */
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html;
using NorvoFen.Main.Html.WebView2;
using PreviewContextMenuHelper = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;

namespace NorvoFen.Main.Html.WebView2Simple.Browser
{
    internal sealed class BrowserContextMenuHandler
    {
        private bool _useCustomMenu;
        public BrowserContextMenuHandler(Control owner, bool useCustomMenu)
        {
            this._useCustomMenu = useCustomMenu;
            this.Owner = owner;
        }

        private Control Owner { get; }

        public void OnBeforeContextMenu(CoreWebView2? sender, CoreWebView2ContextMenuRequestedEventArgs args)
        {
            if (_useCustomMenu)
            {
                // Removes the built-in items one at a time from the front until the list is empty.
                while (args.MenuItems.Any())
                {
                    args.MenuItems.RemoveAt(0);
                }

                PreviewContextMenuHelper.AddMenuItem(sender, args, "Aktualisieren", () =>
                {
                    sender?.Reload();
                });
                PreviewContextMenuHelper.AddMenuItem(sender, args, "URL", () =>
                {
                    // PageUri is read from the captured event args when the item is chosen, not
                    // when the menu opens.
                    var url = args.ContextMenuTarget.PageUri;
                    Owner.InvokeOnUiThread(InvokeMode.Sync, () =>
                    {
                        using (var form = new HtmlPagePropertiesForm())
                        {
                            form.Initialize(url);
                            // Shown modally over Owner; the using block disposes the form once it
                            // closes.
                            form.ShowDialog(Owner);
                        }
                    });
                });
                PreviewContextMenuHelper.AddSeparator(sender, args);

                PreviewContextMenuHelper.AddMenuItem(sender, args, "Entwicklertools", delegate
                {
                    Owner.InvokeOnUiThread(InvokeMode.Sync, () =>
                    {
                        var cs2 = sender;
                        if (cs2 == null)
                            return;

                        DevToolsUIController.ShowDeveloperTools(cs2);
                    });
                });
            }
        }
    }
}
