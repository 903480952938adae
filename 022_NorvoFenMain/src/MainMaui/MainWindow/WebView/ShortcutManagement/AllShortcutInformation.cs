/*
 * Defines two static tables of keyboard shortcuts for the WebView. AllAllowed pairs each key and
 * modifier combination with an action and marks where it may be processed; most of these actions
 * run an application command through UICommandRoutingEngine.Current.ExecuteCommandIfEnabled with
 * an AppCommandTypes value. AllForbidden lists key combinations with a processing mode but no
 * action. Entries are SingleShortcutInformation objects built with object initializers, so every
 * modifier flag left out is false and every Action left out is null.
 */
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.MainMaui.MainWindow.WebView.ShortcutManagement
{
    /// <summary>
    /// Both arrays are created once, when the class is first used. The readonly modifier fixes only
    /// the array references; the element slots themselves could still be reassigned by code that
    /// can reach the fields.
    /// </summary>
    public static class AllShortcutInformation
    {
        /// <summary>
        /// Of the 25 entries, all but Ctrl+Alt+P use OnlyAllowedInMainView; Ctrl+Alt+P, which shows
        /// the build and publish protocol, uses AllowedEverywhere. Several keys are told apart only
        /// by their modifiers. F5 alone shows the local preview and Ctrl+F5 the server preview. F6
        /// alone runs a simple build and Ctrl+F6 builds the current page. Ctrl+O opens a website
        /// and Ctrl+Shift+O opens one directly. The digit entries use the top-row keys Keys.D1, D2,
        /// D3 and D5 with Alt, showing attributes, image management, file management and shop
        /// articles.
        /// </summary>
        public static readonly SingleShortcutInformation[] AllAllowed = new SingleShortcutInformation[]
        {
            new SingleShortcutInformation()
            {
                // Each Action takes a CoreWebView2. Most discard it because the command engine is
                // called without it. Only the Ctrl+Shift+R entry and the F12 entry pass it on, to
                // DevToolsUIController.ReloadIntelli and DevToolsUIController.ShowDeveloperTools.
                KeyCode = Keys.F8, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ToggleSpaltenansicht),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.O, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DirectlyOpenWebsite),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.O, NeedControl = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsite),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.T, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.CheckAndApplyTemplateModification),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.R, NeedControl = true, NeedShift = true, Action = (CoreWebView2 browser) =>
                    DevToolsUIController.ReloadIntelli(browser),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F5, NeedControl = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteServerPreview),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F5, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteLocalPreview),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F6, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F6, NeedControl = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F7, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.Publish),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.D1, NeedAlt = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowAttributes),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.D2, NeedAlt =true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowImageManagement),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.D3, NeedAlt =true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowFileManagement),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.D5, NeedAlt = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowShopArticles),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.P, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.P, NeedControl = true, NeedAlt = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowBuildPublishProtocol),
                ProcessWhere = ShortcutProcessingMode.AllowedEverywhere
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F, NeedControl = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowSearchFindForm),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.D, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DeveloperLiveMode),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F1, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OnlineManual),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F12, Action = (CoreWebView2 browser) =>
                    DevToolsUIController.ShowDeveloperTools(browser),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.C, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ConfigureWebProjectCssStyles),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.L, NeedControl = true, NeedAlt = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.InternalLists),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.O, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DirectlyOpenWebsite),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.P, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.L, NeedControl = true, NeedShift = true, Action = (CoreWebView2 _) =>
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ConfigureLayout),
                ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
        };

        /// <summary>
        /// Entries here set only a key, modifiers and ProcessWhere, so their Action is null. Ctrl+P
        /// and F3 use ForbiddenEverywhere. F5 and F7 without modifiers use OnlyAllowedInMainView,
        /// the same key, modifiers and mode as their entries in AllAllowed.
        /// </summary>
        public static readonly SingleShortcutInformation[] AllForbidden = new SingleShortcutInformation[]
        {
            new SingleShortcutInformation()
            {
                // Only Control is set, so this entry differs from the allowed Ctrl+Shift+P and
                // Ctrl+Alt+P entries by the missing Shift or Alt flag.
                KeyCode = Keys.P, NeedControl = true, ProcessWhere = ShortcutProcessingMode.ForbiddenEverywhere
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F3, ProcessWhere = ShortcutProcessingMode.ForbiddenEverywhere
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F5, ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
            new SingleShortcutInformation()
            {
                KeyCode = Keys.F7, ProcessWhere = ShortcutProcessingMode.OnlyAllowedInMainView
            },
        };
    }
}
