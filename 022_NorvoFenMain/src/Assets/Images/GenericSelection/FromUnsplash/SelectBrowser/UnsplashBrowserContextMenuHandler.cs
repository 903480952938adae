/*
 * Replaces the WebView2 context menu of the Unsplash browser with a short custom menu: reload, a
 * page properties dialog for the current URL, a separator and developer tools. Actions that open
 * windows are invoked on the UI thread of the owner control.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowser;

using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.Main.Html;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using BrowserContextMenuHandler = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

/// <summary>
/// Helper to remove the default context menu of the WebView2 control with its
/// standard entries and replace it by a customized menu here 
/// </summary>
internal sealed class UnsplashBrowserContextMenuHandler
{
    #region Fields

    /// <summary>
    /// When false, OnBeforeContextMenu leaves the default WebView2 menu untouched.
    /// </summary>
    private readonly bool _useCustomMenu;

    #endregion
    
    #region Constructors and Destructor

    public UnsplashBrowserContextMenuHandler(Control owner, bool useCustomMenu = true)
    {
        this._useCustomMenu = useCustomMenu;
        this.Owner = owner;
    }

    /// <summary>
    /// UI-thread target for the invoked actions and parent window of the properties dialog.
    /// </summary>
    private Control Owner {get;}

    #endregion

    #region Methods

        public void OnBeforeContextMenu(CoreWebView2? sender, CoreWebView2ContextMenuRequestedEventArgs args)
        {
            if (this._useCustomMenu)
            {
                // Removes the default entries one at a time from the front until none remain, so
                // only the items added below are shown.
                while (args.MenuItems.Any())
                {
                    args.MenuItems.RemoveAt(0);
                }

                BrowserContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren", () =>
                {
                    sender?.Reload();
                });

                BrowserContextMenuHandler.AddMenuItem(sender, args, "URL", () =>
                {
                    // Taken at click time from the page the menu was opened on.
                    var currentUrl = args.ContextMenuTarget.PageUri;
                    FormHelper.InvokeOnUiThread(Owner, InvokeMode.AllowQueingAndContinueWhenWorkerBusy, () =>
                    {
                        using (HtmlPagePropertiesForm form = new HtmlPagePropertiesForm())
                        {
                            form.Initialize(currentUrl!);
                            form.ShowDialog(Owner);
                        }
                    });
                });

                BrowserContextMenuHandler.AddSeparator(sender, args);
                BrowserContextMenuHandler.AddMenuItem(sender, args, "Entwicklertools", () =>
                {
                    FormHelper.InvokeOnUiThread(Owner, InvokeMode.AllowQueingAndContinueWhenWorkerBusy, () =>
                    {
                        // Developer tools open only when the event came with a WebView2 instance;
                        // with a null sender the item does nothing.
                        if (sender is { } webview2Control)
                        {
                            DevToolsUIController.ShowDeveloperTools(webview2Control);
                        }
                    });
                });
            }
        }
    
    #endregion
}
