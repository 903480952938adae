/*
 * Keeps the main window's developer-mode notify bar in step with the mode. CheckShowHide and
 * Switch both ask DeveloperModeMainManager to apply the stored switch, then show or hide the bar,
 * and the bar's button turns the mode off the same way. One id generated per process marks the bar
 * for both showing and hiding.
 */
#nullable enable

using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.Main.Shell.MainWindow.Extensions;

namespace NorvoFen.Main.Layout.DeveloperMode;

internal static class MainFormDeveloperModeHelper
{
    public static void HideDeveloperModeNotifyBar()
    {
        var ctx = NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext;
        var mainForm = ctx?.MainForm;
        mainForm?.HideNotifyBar(UniqueID);
    }

    private static void showDeveloperModeNotifyBar()
    {
        // Hiding first replaces any bar already shown under this id.
        HideDeveloperModeNotifyBar();

        var ctx = NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext;
        var mainForm = ctx?.MainForm;

        mainForm?.ShowNotifyBar(new UI.NotifyBars.NotifyBarShowInfo
        {
            UniqueID = UniqueID,
            
            CssInfo = UI.NotifyBars.NotifyBarKnownCssInfos.Info,
            Text = "Der Entwickler-Live-Modus ist zurzeit aktiv.",
            ShowCloseButton = false,
            Button1Title = "Entwickler-Live-Modus beenden",
            Button1Click = () =>
            {
                DeveloperModeSwitchController.IsDeveloperModeActive = false;
                DeveloperModeMainManager.Instance.IntelligentActivateAppropriateMode(true);

                HideDeveloperModeNotifyBar();

                return Task.CompletedTask;
            },
            
            RightLinkTitle = "Weitere Informationen",
            RightLinkClick = () =>
            {

                NorvoFen.Main.AppHost.MainHost.Instance.ExecuteOnlineCommand("DeveloperLiveMode");
                return Task.CompletedTask;
            } 
        });
    }

    public static void CheckShowHide()
    {
        // The bar follows the manager's answer, so while the manager is paused the bar is hidden
        // even though the switch is on.
        var isDeveloperModeActive = DeveloperModeMainManager.Instance.IntelligentActivateAppropriateMode(false);

        if (isDeveloperModeActive)
        {
            showDeveloperModeNotifyBar();
        }
        else
        {
            HideDeveloperModeNotifyBar();
        }
    }

    public static void Switch()
    {
        // The switch is flipped before the manager is called, because
        // IntelligentActivateAppropriateMode reads the stored switch.
        DeveloperModeSwitchController.IsDeveloperModeActive = !DeveloperModeSwitchController.IsDeveloperModeActive;
        DeveloperModeMainManager.Instance.IntelligentActivateAppropriateMode(true);

        if (DeveloperModeSwitchController.IsDeveloperModeActive)
        {
            showDeveloperModeNotifyBar();
        }
        else
        {
            HideDeveloperModeNotifyBar();
        }
    }

    private static readonly string UniqueID = Guid.NewGuid().ToString("N");
}
