/*
 * Replaces the browser's context menu with a short custom one when enabled. BrowserHelper builds a
 * new handler for each ContextMenuRequested event and calls OnBeforeContextMenu. Menu actions that
 * show UI run on the owner's UI thread through blocking invokes.
 */
namespace NorvoFen.Main.Main.MainWindow.FirstStartIntroduction.Browser
{
    using Microsoft.Web.WebView2.Core;
    using System.Linq;
    using System.Windows.Forms;
    using Zeta.VoyagerLibrary.Core.WinForms.Common;
    using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp;
    using NorvoFen.Main.Html;
    using NorvoFen.Main.Html.CefSharp;
    using Zeta.VoyagerLibrary.Core.Tools.Storage;
    using NorvoFen.Main.WebAccess;
    using NorvoFen.Main.Main.RightPreviewing.Helper;
    using PreviewContextMenuHandler = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;

    /// <summary>
    /// The context menu handler.
    /// </summary>
    internal sealed class BrowserContextMenuHandler
    {
        /// <summary>
        /// cxm.
        /// </summary>
        private bool cxm;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="owner">Owner.</param>
        /// <param name="useCustomMenu">Use custom context menu?</param>
        public BrowserContextMenuHandler(Control owner, bool useCustomMenu)
        {
            // cxm holds the useCustomMenu argument; when it is false, OnBeforeContextMenu leaves
            // the default WebView2 menu untouched.
            this.cxm = useCustomMenu;
            this.Owner = owner;
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        private Control Owner { get; }

        /// <summary>
        /// The <see cref="OnBeforeContextMenu"/> method.
        /// This method used for creating custom context menu items.
        /// </summary>
        /// <param name="sender">The sender <see cref="CoreWebView2"/>.</param>
        /// <param name="args">The args <see cref="CoreWebView2ContextMenuRequestedEventArgs"/>.</param>
        public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
        {
            if (this.cxm)
            {
                // Default items are removed from index 0 until the collection is empty, so the
                // menu ends up holding only the items added below.
                while (args.MenuItems.Any())
                {
                    args.MenuItems.RemoveAt(0);
                }

                // Items appear in the order they are added: reload, page properties, a separator,
                // then developer tools. If sender is null, the reload does nothing.
                PreviewContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren", () =>
                {
                    sender?.Reload();
                });

                PreviewContextMenuHandler.AddMenuItem(sender, args, "URL", () =>
                {
                    // The page URI is read when the item is chosen, not when the menu opens. The
                    // properties dialog is shown modally over Owner on its UI thread and is
                    // disposed by the using block once it closes.
                    var url = args.ContextMenuTarget.PageUri;
                    FormHelper.InvokeOnUiThread(this.Owner, InvokeMode.BlockingInvoke, () =>
                    {
                        using (var f = new HtmlPagePropertiesForm())
                        {
                            f.Initialize(url);
                            f.ShowDialog(this.Owner);
                        }
                    });
                });

                PreviewContextMenuHandler.AddSeparator(sender, args);

                PreviewContextMenuHandler.AddMenuItem(sender, args, "Entwicklertools", () =>
                {
                    // Opening the developer tools window is marshalled to the owner's UI thread;
                    // if sender is null, nothing opens.
                    FormHelper.InvokeOnUiThread(this.Owner, InvokeMode.BlockingInvoke, () =>
                    {
                        sender?.OpenDevToolsWindow();
                    });
                });
            }
        }
    }
}
