/*
 * Builds the WebView2 right-click menu for a notification browser. When the handler is created
 * with the custom flag, every default entry is removed. Four entries replace them, in order:
 * reload, a page-properties dialog for the current page address, a separator and developer tools.
 * The dialog and developer-tool actions are queued onto the owner control's UI thread in
 * non-blocking mode, so the menu callback returns before any window opens.
 */
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Html;
using NorvoFen.Main.Html.WebView2;
using Helper = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement;

namespace NorvoFen.Main.WebNotifications.Browser;

internal sealed class BrowserContextMenuHandler
{
    #region Constructors

    /// <summary>
    /// Owner is the control whose UI thread runs the menu actions and which parents the properties
    /// dialog. A false useCustomMenu makes OnBeforeContextMenu leave the default menu unchanged.
    /// </summary>
    public BrowserContextMenuHandler(Control owner, bool useCustomMenu)
    {
        _useCustomMenu = useCustomMenu;
        Owner = owner;
    }

    #endregion Constructors



    #region Public Methods

    public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (_useCustomMenu)
        {
            // Clear existing context menu
            while (args.MenuItems.Any())
            {
                args.MenuItems.RemoveAt(0);
            }

            // Reload
            Helper.BrowserContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren",
                                                         () => {sender?.Reload();});

            // URL properties
            Helper.BrowserContextMenuHandler.AddMenuItem(sender, args, "URL",
                                                         () =>
                                                         {
                                                             // The page URI is read when the entry is clicked,
                                                             // not when the menu is built.
                                                             var url = args.ContextMenuTarget.PageUri;

                                                             FormHelper.InvokeOnUiThread(Owner, InvokeMode.NonBlocking, () =>
                                                             {
                                                                 using var formPageProperties =
                                                                     new HtmlPagePropertiesForm();
                                                                 formPageProperties.Initialize(url);
                                                                 // The dialog is shown modally over Owner, and the
                                                                 // using declaration disposes it once it closes.
                                                                 formPageProperties.ShowDialog(Owner);
                                                             });
                                                         });

            // Separator
            Helper.BrowserContextMenuHandler.AddSeparator(sender, args);

            // Developer tools
            Helper.BrowserContextMenuHandler.AddMenuItem(sender, args, "Entwicklertools", () =>
            {
                FormHelper.InvokeOnUiThread(Owner, InvokeMode.NonBlocking, () =>
                                                   {
                                                       var coreWebView2 = sender;
                                                       // A null sender means there is no browser to
                                                       // inspect, so the developer tools entry does
                                                       // nothing.
                                                       if (coreWebView2 == null)
                                                       {
                                                           return;
                                                       }

                                                       DevToolsUIController.ShowDeveloperTools(coreWebView2);
                                                   });
            });


        }
    }


    #endregion Public Methods

    #region Private Properties

    private Control Owner { get; }

    #endregion Private Properties

    #region Private Fields

    private readonly bool _useCustomMenu;

    #endregion Private Fields
}
