/*
 * Replaces the browser's default context menu with a short custom one when the custom-menu flag is
 * set, and otherwise leaves the menu untouched. The custom menu has items that reload the page,
 * open a properties dialog for the page address and open the developer tools, with a separator
 * before the last item.
 */
#nullable enable
#pragma warning disable CS8632
using System;
using System.Linq;
using Microsoft.Web.WebView2.Core;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using PreviewContextMenuHandler = NorvoFen.Main.Shell.MainWindow.WebView.ContextMenuManagement.BrowserContextMenuHandler;

namespace NorvoFen.Main.Html.CefSharpSimple.Browser;

internal sealed class BrowserContextMenuHandler
{
    public BrowserContextMenuHandler(Control? owner, bool useCustomMenu)
    {
        _useCustomMenu = useCustomMenu;
        Owner = owner;
    }

    private bool _useCustomMenu;

    private Control? Owner { get; }


    public void OnBeforeContextMenu(CoreWebView2 sender, CoreWebView2ContextMenuRequestedEventArgs args)
    {
        if (_useCustomMenu)
        {
            // Every default item is removed first, so only the entries added below appear.
            while (args.MenuItems.Any())
            {
                args.MenuItems.RemoveAt(0);
            }

            PreviewContextMenuHandler.AddMenuItem(sender, args, "Aktualisieren", () => sender?.Reload());
            PreviewContextMenuHandler.AddMenuItem(sender, args, "URL", () =>
            {
                // The address is read when the item is clicked, from the event arguments captured
                // by the lambda.
                var url = args.ContextMenuTarget.PageUri;
                // The dialog is posted to the owner's UI thread and shown modally, and the using
                // block disposes it once it closes.
                FormHelper.InvokeOnUiThread(Owner, InvokeMode.BeginInvoke, new Action(() =>
                {
                    using (var f = new HtmlPagePropertiesForm())
                    {
                        f.Initialize(url);
                        f.ShowDialog(Owner);
                    }

                }));
            });
            PreviewContextMenuHandler.AddSeparator(sender, args);
            PreviewContextMenuHandler.AddMenuItem(
                sender,
                args,
                "Entwicklertools",
                () => FormHelper.InvokeOnUiThread(Owner, InvokeMode.BeginInvoke, new Action(() => sender?.OpenDevToolsWindow())));
        }
    }

}
