/*
 * Replaces WebView2's built-in context menu when the custom menu is enabled. Each time a menu is
 * requested, it removes every default entry, then adds a reload command, a page-properties command
 * and a trailing separator. With useCustomMenu false, the request is left untouched and the
 * browser shows its own menu.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebView.ContextMenuManagement;

using System;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

internal sealed class BrowserContextMenuHandler
{
    private readonly bool _useCustomMenu;

    public BrowserContextMenuHandler(MauiBlazorWebView owner, bool useCustomMenu = true)
    {
        _useCustomMenu = useCustomMenu;
        Owner = owner;
    }

    public MauiBlazorWebView Owner { get; }

    public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (_useCustomMenu)
        {
            // Items are removed from the front one at a time until the collection reports empty.
            while (args.MenuItems.Any())
            {
                args.MenuItems.RemoveAt(0);
            }

            AddMenuItem(sender, args, "Aktualisieren", () => sender?.Reload());

            AddMenuItem(sender, args, "URL", () =>
            {
                // The page URI is read when the item is clicked, from the request arguments
                // captured by the lambda.
                var url = args.ContextMenuTarget.PageUri;

                // The properties dialog is opened on the UI thread, and the click handler waits
                // until it returns.
                Owner.InvokeOnUiThread(InvokeMode.WaitTillDone, () =>
                {
                    MauiBlazorWebViewPreviewActionsController.ExecuteCommandHtmlPageProperties(url, Owner);
                });
            });

            AddSeparator(sender, args);
        }
    }

    public static void AddMenuItem(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args,
        string text, Action clickHandler)
    {
        // With a null sender nothing is added, so the menu can end up empty after the clearing
        // loop.
        if (sender != null)
        {
            CoreWebView2ContextMenuItem menuItem = sender.Environment.CreateContextMenuItem(text, null,
                CoreWebView2ContextMenuItemKind.Command);

            menuItem.CustomItemSelected += (_, _) => clickHandler();

            args.MenuItems.Add(menuItem);
        }
    }

    public static void AddSeparator(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (sender != null)
        {
            // Separators carry empty text because only their kind matters.
            CoreWebView2ContextMenuItem separatorItem = sender.Environment.CreateContextMenuItem(
                string.Empty, null, CoreWebView2ContextMenuItemKind.Separator);

            args.MenuItems.Add(separatorItem);
        }
    }
}
