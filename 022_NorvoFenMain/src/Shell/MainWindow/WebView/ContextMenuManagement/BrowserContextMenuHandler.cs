/*
 * Replaces the default WebView2 context menu with a short custom one when enabled: every built-in
 * item is removed, then a reload command, a page-properties command and a trailing separator are
 * added. The static helpers build each item from the sender's environment and add nothing when the
 * sender is null.
 */
using System;
using System.Linq;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement;

internal sealed class BrowserContextMenuHandler
{
    private readonly bool _useCustomMenu;
        
    /// <summary>
    /// With useCustomMenu false, OnBeforeContextMenu leaves the browser's own menu unchanged.
    /// </summary>
    public BrowserContextMenuHandler(ShellBlazorWebView owner, bool useCustomMenu = true)
    {
        _useCustomMenu = useCustomMenu;
        Owner = owner;
    }

    public ShellBlazorWebView Owner { get; }

    public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (_useCustomMenu)
        {
            // Empties the list by repeatedly removing index 0 until none remain.
            while (args.MenuItems.Any())
            {
                args.MenuItems.RemoveAt(0);
            }

            AddMenuItem(sender, args, "Aktualisieren", () => { sender?.Reload(); });
            AddMenuItem(sender, args, "URL", () =>
            {
                var url = args.ContextMenuTarget.PageUri;
                // The page URI is handed to FormHelper.InvokeOnUiThread in BeginInvoke mode, so
                // the properties command runs against Owner rather than inside the menu callback.
                FormHelper.InvokeOnUiThread(Owner, InvokeMode.BeginInvoke, () =>
                {
                    ShellWebViewPreviewActionsController.ExecuteCommandHtmlPageProperties(url, Owner);
                });
            });
            AddSeparator(sender, args);
        }
    }

    /// <summary>
    /// Items are created as Command kind with no icon and are appended after whatever the list
    /// already holds.
    /// </summary>
    public static void AddMenuItem(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args, string text, Action clickHandler)
    {
        if (sender != null)
        {
            var searchWebContextMenuItem = sender.Environment.CreateContextMenuItem(text, null, CoreWebView2ContextMenuItemKind.Command);
            searchWebContextMenuItem.CustomItemSelected += (_, _) =>
            {
                clickHandler();
            };
            args.MenuItems.Add(searchWebContextMenuItem);
        }
    }

    public static void AddSeparator(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (sender != null)
        {
            args.MenuItems.Add(sender.Environment.CreateContextMenuItem(string.Empty, null, CoreWebView2ContextMenuItemKind.Separator));
        }
    }
}
