/*
 * Runs the user-facing license deactivation flow. CanDeactivate gates the action and
 * QueryConfirmDeactivate asks the user to confirm. Deactivate then runs
 * LicenseManager.Instance.DeactivateLicense inside a background progress GUI and keeps any
 * exception in a captured local. On success it shows a message and ends the process. On failure it
 * shows an error and the application keeps running. The nested LicensingCallback supplies the
 * licensing call with the proxy, the backend URL and additional values from the running host.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.LicensingV16;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeGui.Progress;
using LicenseManager = NorvoFen.LicensingV16.LicenseManager;

namespace NorvoFen.Main.Tools.Licensing
{
    internal static class LicenseDeactivationUIController
    {
        /// <summary>
        /// True only when a current version exists, it is not a Demo version, and the license key
        /// is both valid and activated.
        /// </summary>
        public static bool CanDeactivate
        {
            get
            {
                LicenseManager licenseManager = LicenseManager.Instance;
                return licenseManager.CurrentVersion != null
                       && licenseManager.CurrentVersion.VersionType != VersionTypes.Demo
                       && (licenseManager != null && (licenseManager.IsLicenseKeyValid
                                                      && licenseManager.IsLicenseKeyActivated));
            }
        }        

        public static bool QueryConfirmDeactivate()
        {
            MainHost mainHost = MainHost.Instance;
            if (mainHost == null)
                return false;

            // DefaultButton is Button2, so pressing Enter selects the Cancel-labelled No button
            // and returns false. Only an explicit Yes returns true.
            bool result = mainHost.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = MainHost.GetIntelligentActiveForm(),
                Text = Resources.SR_QueryConfirmDeactivateLicense,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, Resources.SR_Deactivate).SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes;

            return result;
        }

        public static void Deactivate()
        {
            Exception deactivationException = null;

            // The progress GUI appears only if the work takes longer than DefaultShowDelay. Quick
            // deactivations therefore show no dialog.
            BackgroundWorkerLongProgressGuiParameters currentLongProgressGuiParameters = new BackgroundWorkerLongProgressGuiParameters()
            {
                OwnerForm = MainHost.GetIntelligentActiveForm(),
                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancelWork,
                Worker = (sender, args) =>
                {
                    // Exceptions are caught in the worker and kept in deactivationException. The
                    // result is then handled after the progress GUI, using the active form as the
                    // message owner.
                    try
                    {
                        LicenseManager.Instance.DeactivateLicense(new LicensingCallback());
                    }
                    catch (Exception exc)
                    {
                        deactivationException = exc;
                    }

                    // DeactivateLicense is called synchronously above, so the worker returns an
                    // already completed task.
                    return Task.CompletedTask;
                }
            };
            // Creating and disposing the progress GUI brackets the worker run. The check below
            // reads deactivationException only after this block.
            using (new BackgroundWorkerLongProgressGui(currentLongProgressGuiParameters))
            {

            }

            if (deactivationException == null)
            {
                // The success message relabels OK as Exit, because the process terminates right
                // after it closes.
                MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = MainHost.GetIntelligentActiveForm(),
                    Text = Resources.SR_LicenseSuccessfullyDeactivated,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    Icon = MessageBoxIcon.Information,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }.SetButtonText(DialogResult.OK, Resources.SR_Exit));

                MainHost.Instance.ForcedApplicationExit = true;
                // Terminates the whole process with exit code -1240. Nothing after this call runs.
                Environment.Exit(-1240);
            }
            else
            {
                // The exception is turned into user text here; after the error box the application
                // continues with the license still in place.
                string exceptionText = LicensingExceptionController.GetExceptionText(deactivationException, false);
                MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = MainHost.GetIntelligentActiveForm(),
                    Text = exceptionText,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    Icon = MessageBoxIcon.Error
                });
            }
        }

        private sealed class LicensingCallback : ILicensingCallback
        {
            System.Net.IWebProxy ILicensingCallback.GetProxy() => WebServiceManager.Current.WebProxy;

            /// <summary>
            /// The incoming url is ignored, and the activation service URL from BackendHelper is
            /// always used instead.
            /// </summary>
            string ILicensingCallback.ReplaceDefaultBackendUrl(string url) => BackendHelper.BackendActivationServiceUrl;

            /// <summary>
            /// Progress reports are not shown; the surrounding progress GUI is the only feedback.
            /// </summary>
            void ILicensingCallback.LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args)
            {
                
            }

            System.Collections.Generic.Dictionary<string, string> ILicensingCallback.GetAdditionalValues()
            {
                return LicensingValuesHelper.GetAdditionalValues(false, MainHost.Instance.Project, false);
            }
        }
    }
}
