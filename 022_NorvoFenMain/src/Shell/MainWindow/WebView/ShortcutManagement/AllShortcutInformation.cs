/*
 * Holds the two static shortcut tables that WebView2KeyboardHelper.CheckHandleKeyDown consults on
 * each key-down in the browser. AllForbidden is searched first, and its entries carry no action,
 * so a match there only swallows the key. AllAllowed is searched afterwards, and a match runs its
 * Action with the CoreWebView2. Most actions route a command through
 * UICommandRoutingEngine.Current.ExecuteCommandIfEnabled, while the Control+Shift+R and F12
 * entries call DevToolsUIController with the browser. The ProcessWhere value on each entry,
 * combined with whether dialogs are open, decides whether a match is honoured, blocked or ignored.
 */
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement;

/// <summary>
/// Entries match only when KeyCode and all three modifier flags are equal. Both arrays are walked
/// in order and the first match wins, so reordering entries that share a combination changes which
/// one takes effect. An allowed entry whose ProcessWhere rejects the current state still swallows
/// the key without running its action. OnlyAllowedInMainView entries therefore fire only while no
/// dialogs are open and are blocked while any are open. The Control+Alt+P entry uses
/// AllowedEverywhere and fires in both states.
/// </summary>
public static class AllShortcutInformation
{
    /// <summary>
    /// Shortcuts that should be allowed when and where they are.
    /// ATTENTION: not all testing will result in success on shortcuts withOUT at least one of these modifier keys. 
    ///      Also be careful if you apply modifier keys Shift, Control or Alt, as they may be used within the
    ///      WebView2 UI itself.
    /// </summary>
    public static readonly SingleShortcutInformation[] AllAllowed =
    [
        #region Within main view

        /*
         * NOTE. Shortcuts should appear in the same order they are used in WebView2 UI.
         */

        //  -- Unchanged Keys --

        new()
        {
            // Flags left unset default to false and are compared for equality, so this entry fires
            // only for F8 with no Shift, Control or Alt held. F8 combined with any modifier does
            // not match it. For the same reason plain F5 and Control+F5 below are separate entries
            // that run different commands.
            KeyCode = Keys.F8,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ToggleSpaltenansicht),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },

        // -- Control-Shift combinations --

        new()
        {
            KeyCode = Keys.O,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DirectlyOpenWebsite),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },

        // -- Control combinations --

        new()
        {
            KeyCode = Keys.O,
            NeedControl = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsiteWithFileOpenDialog),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.T,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.CheckAndApplyTemplateModification),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.R,
            NeedControl = true,
            NeedShift = true,
            Action = cb => DevToolsUIController.ReloadIntelli(cb),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F5,
            NeedControl = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteServerPreview),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },

        // -- No-modifier keys --

        new()
        {
            KeyCode = Keys.F5,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteLocalPreview),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F6,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F6,
            NeedControl = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F7,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.Publish),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.D1,
            NeedAlt = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowAttributes),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.D2,
            NeedAlt = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowImageManagement),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.D3,
            NeedAlt = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowFileManagement),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.D5,
            NeedAlt = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowShopArticles),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.P,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.P,
            NeedControl = true,
            NeedShift = false,
            NeedAlt = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowBuildPublishProtocol),
            ProcessWhere = ShortcutProcessingMode.AllowedEverywhere
        },
        new()
        {
            KeyCode = Keys.F,
            NeedControl = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowSearchFindForm),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.D,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DeveloperLiveMode),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F1,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OnlineManual),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F12,
            Action = cb => DevToolsUIController.ShowDeveloperTools(cb),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        }, 

        #endregion

        #region Everywhere

        new()
        {
            KeyCode = Keys.C,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ConfigureWebProjectCssStyles),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.L,
            NeedControl = true,
            NeedAlt = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.InternalLists),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.O,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DirectlyOpenWebsite),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.P,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.L,
            NeedControl = true,
            NeedShift = true,
            Action = _ => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ConfigureLayout),
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        #endregion Everywhere
    ];

    /// <summary>
    /// Shortcuts that should be forbidden when and where they are.
    /// ATTENTION: not all testing will result in success on shortcuts withOUT at least one of these modifier keys. 
    ///      Also be careful if you apply modifier keys Shift, Control or Alt, as they may be used within the
    ///      WebView2 UI itself.
    /// </summary>
    public static readonly SingleShortcutInformation[] AllForbidden =
    [
        // -- Control combinations --
        new()
        {
            // ForbiddenEverywhere makes ShouldForbid true in every dialog state, so Control+P is
            // always swallowed before the allowed table is searched. Because NeedAlt must also
            // match, Control+Alt+P is not caught here and reaches the allowed table. The F5 and F7
            // entries below use OnlyAllowedInMainView, for which ShouldForbid returns the dialog
            // flag. With a dialog open, plain F5 and F7 are swallowed here. With none open, they
            // fall through to their allowed entries and run ShowWebsiteLocalPreview and Publish.
            KeyCode = Keys.P,
            NeedControl = true,
            ProcessWhere = ShortcutProcessingMode.ForbiddenEverywhere
        },

        // -- No-modifier keys --
        new()
        {
            KeyCode = Keys.F3,
            ProcessWhere = ShortcutProcessingMode.ForbiddenEverywhere
        },
        new()
        {
            KeyCode = Keys.F5,
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
        new()
        {
            KeyCode = Keys.F7,
            ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
        },
    ];
    
}
