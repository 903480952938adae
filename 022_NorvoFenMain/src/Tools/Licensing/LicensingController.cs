/*
 * Runs the licensing wizard and keeps the application from continuing without a usable license.
 * ShowLicenseInformation is the gate: with an invalid key it warns and opens the wizard, and ends
 * the process if the wizard fails. After that, a non-freeware key that is not yet activated
 * reopens the wizard until it is activated, and cancelling ends the process. ShowLicenseDialog
 * runs the wizard once, maps its outcome to success or failure, and on success refreshes UI state
 * through the command routing engine. On any outcome it notifies the main form that the license
 * may have changed.
 */
using Blazored.Modal.Services;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Debugging;
using Zeta.VoyagerLibrary.Core.Sys;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Program.LicensingWizard;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Tools.Licensing;

internal sealed class LicensingController
{
    public async Task<bool> ShowLicenseInformation(IModalService modal)
    {
        // Each path in this loop returns or ends the process, so its body runs at most once.
        if (!LicenseManager.Instance.IsLicenseKeyValid)
        {
            while (!LicenseManager.Instance.IsLicenseKeyValid)
            {
                MainHost.Instance.MessageBoxShow(
                    MainHost.GetIntelligentActiveForm(), 
                    Resources.MainForm_showLicenseInformation_EnterValidKey,
                    RuntimeBaseConfiguration.ApplicationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);

                var success = await ShowLicenseDialog(modal, true);
                if (success)
                {
                    // After a valid key is entered, the main window is asked to invalidate every
                    // page code.
                    setNeedInvalidateAllPageCodes();
                    return true;
                }

                // The forced-exit flag is set on the host before Environment.Exit ends the
                // process.
                MainHost.Instance.ForcedApplicationExit = true;
                Environment.Exit(-1238);
                return false;
            }
        }

        // Success here only means the wizard reported success; if the key is still not activated,
        // the wizard opens again.
        while (!LicenseManager.Instance.IsFreeware && !LicenseManager.Instance.IsLicenseKeyActivated)
        {
            var success = await ShowLicenseDialog(modal, true);
            if (!success)
            {
                MainHost.Instance.ForcedApplicationExit = true;
                Environment.Exit(-1239);
                return false;
            }
        }

        return true;
    }

    public static async Task<bool> ShowLicenseDialog(
        IModalService modal, 
        bool exitControlAtParent = false, 
        string? useLicenseKey = null,
        bool automatic = false)
    {
        // Hides the splash screen so the wizard is not shown while it is still up.
        SplashScreenController.HideSplashScreen();

        var r = await LicensingWizardComponentHelper.ShowLicensingWizardComponent(modal, exitControlAtParent, useLicenseKey, automatic);
        var dr = r.Confirmed ? DialogResult.OK : DialogResult.Cancel;

        switch (dr)
        {
            // A confirmed wizard counts as success only if the key is valid afterwards.
            case DialogResult.OK when 
                    LicenseManager.Instance.IsLicenseKeyValid:
            {
                enableDisableOneTimeElements();
                UICommandRoutingEngine.Current.NotifyStateDirty();
                MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.NotifyLicenseChanged();
                return true;
            }
            // A cancelled wizard still counts as success when activation is required and the key
            // is already activated.
            case DialogResult.Cancel when 
                 LicenseManager.Instance.IsActivationRequired &&
                 LicenseManager.Instance.IsLicenseKeyActivated:
            {
                enableDisableOneTimeElements();
                UICommandRoutingEngine.Current.NotifyStateDirty();
                MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.NotifyLicenseChanged();
                return true;
            }
            default:
            {
                // Failure still sends the license-changed notification, but skips the one-time
                // element and command state refresh.
                MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.NotifyLicenseChanged();
                return false;
            }
        }
    }

    /// <summary>
    /// Sends a Generic command through the routing engine whose "what" value names the main-window
    /// action; enableDisableOneTimeElements below works the same way.
    /// </summary>
    private static void setNeedInvalidateAllPageCodes()
    {
        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
            AppCommandTypes.Generic, new UICommandArgs()
                .SetValue("what", "MainWindow.setNeedInvalidateAllPageCodes")
        );
    }

    private static void enableDisableOneTimeElements()
    {
        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
            AppCommandTypes.Generic, new UICommandArgs()
                .SetValue("what", "MainWindow.enableDisableOneTimeElements")
        );
    }
}
