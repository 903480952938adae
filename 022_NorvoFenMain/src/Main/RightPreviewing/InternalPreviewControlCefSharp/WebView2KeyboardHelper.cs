/*
 * Maps key presses in the preview browser to application commands executed through the current UI
 * command routing engine. The one exception is Ctrl+Shift+R, which reloads the browser directly.
 * Every recognised combination sets Handled so the key is not processed further. Modifier state is
 * taken from the modifierKeys argument, not from the event arguments.
 */
using Microsoft.Web.WebView2.WinForms;
using System.Windows.Forms;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp;

internal static class WebView2KeyboardHelper
{
    public static void CheckHandleKeyDown(KeyEventArgs? args, Control? owner, Keys modifierKeys,
        CefPreviewWebBrowserControl browser)
    {
        var uiCommandRouting = UICommandRoutingEngine.Current;

        // With null arguments there is no key to inspect, so nothing happens.
        if (args is not null)
        {
            switch (args.KeyCode)
            {
                // F8 here, and F6, F7 and F1 below, act regardless of which modifiers are held.
                case Keys.F8:
                    args.Handled = true;
                    uiCommandRouting.ExecuteCommand(AppCommandTypes.ToggleSpaltenansicht);
                    break;
                // HasFlag only requires Alt to be present, so Ctrl+Alt+1 also matches. The same
                // holds for Alt+2, Alt+3 and Alt+5.
                case Keys.D1:
                    if (modifierKeys.HasFlag(Keys.Alt))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowAttributes);
                    }
                    break;
                case Keys.D2:
                    if (modifierKeys.HasFlag(Keys.Alt))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowImageManagement);
                    }
                    break;
                case Keys.D3:
                    if (modifierKeys.HasFlag(Keys.Alt))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowFileManagement);
                    }
                    break;
                case Keys.D5:
                    if (modifierKeys.HasFlag(Keys.Alt))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowShopArticles);
                    }
                    break;
                // The Ctrl+Shift test must come before the plain Ctrl test, because
                // HasFlag(Control) is also true while Shift is held. Swapped, Ctrl+Shift+O would
                // run OpenWebsite instead of DirectlyOpenWebsite.
                case Keys.O:
                    if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Shift))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.DirectlyOpenWebsite);
                    }
                    else if (modifierKeys.HasFlag(Keys.Control))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.OpenWebsite);
                    }
                    break;
                case Keys.T:
                    if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Shift))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.CheckAndApplyTemplateModification);
                    }
                    break;
                // Ctrl+Shift+R goes straight to the browser's CoreWebView2 rather than through
                // command routing. Ctrl+Alt+R opens the recycler.
                case Keys.R:
                    if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Shift))
                    {
                        args.Handled = true;
                        browser.CoreWebView2.Reload();
                    }
                    else if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Alt))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.OpenRecycler);
                    }
                    break;
                case Keys.D:
                    if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Shift))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.DeveloperLiveMode);
                     }
                    break;
                // F5 is always handled. With Ctrl it shows the server preview; otherwise,
                // including Shift+F5 or Alt+F5, it shows the local preview.
                case Keys.F5:
                    if (modifierKeys.HasFlag(Keys.Control))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowWebsiteServerPreview);
                    }
                    else
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowWebsiteLocalPreview);
                    }
                    break;
                case Keys.F6:
                    args.Handled = true;
                    uiCommandRouting.ExecuteCommand(AppCommandTypes.BuildWebsiteSimple);
                    break;
                case Keys.F7:
                    args.Handled = true;
                    uiCommandRouting.ExecuteCommand(AppCommandTypes.Publish);
                    break;
                // Ctrl+Shift+Alt+P satisfies both tests but takes the first branch, so it opens
                // the project folder rather than the protocol.
                case Keys.P:
                    if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Shift))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer);
                    }
                    else if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Alt))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowBuildPublishProtocol);
                    }
                    break;
                // Ctrl+F opens the search form even when Shift or Alt is held as well.
                case Keys.F:
                    if (modifierKeys.HasFlag(Keys.Control))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.ShowSearchFindForm);
                    }
                    break;
                case Keys.L:
                    if (modifierKeys.HasFlag(Keys.Control) && modifierKeys.HasFlag(Keys.Shift))
                    {
                        args.Handled = true;
                        uiCommandRouting.ExecuteCommand(AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer);
                    }
                    break;
                // F1 opens the online manual. Keys not listed in this switch, and listed keys
                // without their modifiers, leave Handled as it was.
                case Keys.F1:
                    args.Handled = true;
                    uiCommandRouting.ExecuteCommand(AppCommandTypes.OnlineManual);
                    break;
            }
        }
    }
}
