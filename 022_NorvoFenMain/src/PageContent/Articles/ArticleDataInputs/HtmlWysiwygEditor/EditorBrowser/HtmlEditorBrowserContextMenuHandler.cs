/*
 * Rebuilds the right-click menu of the editor's WebView2 when customization is requested. With it
 * on, every built-in item is removed and three items are added. They reload the page, show the
 * properties dialog for the current page URI, and open developer tools, with a separator before
 * the last. With it off, the browser's own menu stays as it is; the editor control passes false.
 */
using System.Linq;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using BrowserContextMenuHandler = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowser;

internal sealed class HtmlEditorBrowserContextMenuHandler
{
    #region Fields

    /// <summary>
    /// Fixed for the instance's lifetime. HtmlEditorBrowserHelper creates a new handler for each
    /// menu request.
    /// </summary>
    private readonly bool _customizeMenu;

    #endregion Fields

    #region Constructors

    public HtmlEditorBrowserContextMenuHandler(
        Control owner,
        bool    useCustomMenu)
    {
        _customizeMenu = useCustomMenu;

        Owner = owner;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Used to marshal the dialog and dev tools calls onto the UI thread, and as the owner of the
    /// dialog.
    /// </summary>
    private Control Owner
    {
        get;
    }

    #endregion Properties

    public void OnBeforeContextMenu(
        CoreWebView2                         sender,
        CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (_customizeMenu)
        {
            // Removes items from the front until the list is empty, so only the items added below
            // remain.
            while (args.MenuItems.Any())
            {
                args.MenuItems.RemoveAt(0);
            }

            // With a null sender the reload item does nothing.
            BrowserContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren", () => sender?.Reload());

            BrowserContextMenuHandler.AddMenuItem(sender, args, "URL",
                                                  () =>
                                                  {
                                                      // PageUri is read at click time from the args of the
                                                      // request that built this menu.
                                                      var url = args.ContextMenuTarget.PageUri;
                                                      // This is a blocking invoke, so the item's callback
                                                      // waits until the modal dialog is closed.
                                                      Owner  .InvokeOnUiThread(InvokeMode.BlockingInvoke,
                                                                               () =>
                                                                               {
                                                                                   using var win = new Html.HtmlPagePropertiesForm();
                                                                                   win.Initialize(url);
                                                                                   win.ShowDialog(Owner);
                                                                               });
                                                  });

            BrowserContextMenuHandler.AddSeparator(sender, args);

            BrowserContextMenuHandler.AddMenuItem(sender, args, "Entwicklertools",
                                                  () =>
                                                  {
                                                          Owner.InvokeOnUiThread(InvokeMode.BlockingInvoke,
                                                                                 () =>
                                                                                 {
                                                                                     var ch = sender;
                                                                                     // With a null sender the click does nothing.
                                                                                     if (ch is null)
                                                                                         return;

                                                                                     DevToolsUIController.ShowDeveloperTools(ch);
                                                                                 });
                                                  });
        }
    }
}
