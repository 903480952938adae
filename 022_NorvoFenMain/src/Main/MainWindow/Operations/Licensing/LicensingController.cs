using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.LicensingV16;
using NorvoFen.RuntimeBase.Configuration;
using System;
using System.Windows.Forms;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Main.MainWindow.Operations.EditProject
{
    /// <summary>
    /// The controller for licensing dialog handling.
    /// </summary>
    internal sealed class LicensingController
    {
        /// <summary>
        /// Shows the license information. This may be an regular invocation or automatically when the license key no longer is valid.
        /// </summary>
        public bool ShowLicenseInformation()
        {
            // An invalid key blocks the application: the user either enters a valid key or the
            // process exits.
            while (!LicenseManager.Instance.IsLicenseKeyValid)
            {
                MainHost.Instance?.MessageBoxShow(
                    MainHost.GetIntelligentActiveForm(),
                    Resources.MainForm_showLicenseInformation_EnterValidKey,
                    RuntimeBaseConfiguration.ApplicationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                if (ShowLicenseDialog(true))
                {
                    // A newly entered key can change generated page codes, so all of them are
                    // invalidated.
                    setNeedInvalidateAllPageCodes();
                    return true;
                }
                // Set before exiting so shutdown code stays silent about project lock placement.
                MainHost.Instance.ForcedApplicationExit = true; // @ also means: be silent for project lock placements (because it is a shutdown)
                Environment.Exit(-1238);
                // Unreachable because Environment.Exit does not return; it is only there to
                // satisfy the compiler.
                return false; // @ won't happen
            }

            // A valid but unactivated key of a non-freeware licence keeps reopening the dialog
            // until it is activated or the user gives up.
            while (!LicenseManager.Instance.IsFreeware && !LicenseManager.Instance.IsLicenseKeyActivated)
            {
                if (!ShowLicenseDialog(true))
                {
                    MainHost.Instance.ForcedApplicationExit = true; // @ also means: be silent for project lock placements (because it is a shutdown)
                    Environment.Exit(-1239);
                    return false; // @ won't happen
                }
            }

            return true;
        }
        
        /// <summary>
        /// Returns true only when the dialog leaves a usable licence. The main form is notified of
        /// a licence change on every outcome.
        /// </summary>
        public static bool ShowLicenseDialog(bool exitControlAtParent = false, string? useLicenseKey = null, bool automatic = false)
        {
            using (var licensingForm = new LicensingSkinnedWizardForm())
            {
                licensingForm.Initialize(exitControlAtParent, useLicenseKey, automatic);
                var result = licensingForm.ShowDialog(MainHost.GetIntelligentActiveForm());
                switch (result)
                {
                    // @ not activated, but valid for a period of time
                    case DialogResult.OK when LicenseManager.Instance.IsLicenseKeyValid:
                        LicensingSkinnedWizardForm.NotifyOnOK(result);
                        enableDisableOneTimeElements();
                        UICommandRoutingEngine.Current.NotifyStateDirty();
                        // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                        (MainHost.Instance?.ApplicationContext?.MainForm as Form as MainForm)?.NotifyLicenseChanged();
                        return true;
                    // @ activated or in grace period
                    case DialogResult.Cancel when LicenseManager.Instance.IsActivationRequired && LicenseManager.Instance.IsLicenseKeyActivated:
                        LicensingSkinnedWizardForm.NotifyOnOK(result);
                        enableDisableOneTimeElements();
                        UICommandRoutingEngine.Current.NotifyStateDirty();
                        // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                        (MainHost.Instance?.ApplicationContext?.MainForm as Form as MainForm)?.NotifyLicenseChanged();
                        return true;
                }
                // @ neither case -> withdrawl not possible
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                (MainHost.Instance?.ApplicationContext?.MainForm as Form as MainForm)?.NotifyLicenseChanged();
                return false;
            }
        }

        private static void setNeedInvalidateAllPageCodes()
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.Generic, new UICommandArgs().SetValue("what", "MainWindow.setNeedInvalidateAllPageCodes"));
        }

        private static void enableDisableOneTimeElements()
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.Generic, new UICommandArgs().SetValue("what", "MainWindow.enableDisableOneTimeElements"));
        }
    }
}
