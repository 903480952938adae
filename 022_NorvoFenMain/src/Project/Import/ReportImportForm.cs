/*
 * Shows a dialog where the user ticks which parts of a website import went wrong, can add
 * free-text details and gives an e-mail address, then sends that as a report to a web service. The
 * constructor stores a full and a collapsed form height, and the "other" checkbox switches between
 * them while showing or hiding the details row. The OK button stays disabled until the e-mail is
 * valid; that check is rerun on load, on every e-mail edit and on key presses in the details box.
 * Clicking OK pings the service, then sends the report in a background progress worker that adds
 * project and environment data, and thanks the user unless returned notifications were handled.
 * The e-mail is saved when the dialog closes and restored when it opens again.
 */
#nullable enable

namespace NorvoFen.Main.Project.Import
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.Tools;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
    using NorvoFen.RuntimeGui.Progress;
    using Zeta.VoyagerLibrary.Core.Common;
    using Zeta.VoyagerLibrary.Core.Tools.Text;

    public partial class ReportImportForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        /// <summary>
        /// Form height with the details row hidden; set only outside design mode, otherwise it
        /// stays 0.
        /// </summary>
        private readonly int _collapsedHeight;
        /// <summary>
        /// Form height as designed, with the details row visible.
        /// </summary>
        private readonly int _initialHeight;

        public ReportImportForm()
        {
            this.InitializeComponent();

            if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                // The form shrinks by a DPI-scaled amount so that the collapsed height matches the
                // current screen scaling.
                var buttonHeight = NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 122);
                _initialHeight = this.Height;
                this.otherDetailsTextEdit.SetParentTablePanelRowVisibility(false, true);
                this.Height -= buttonHeight;
                _collapsedHeight = this.Height;
            }
        }

        private void otherCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.showHideOther();
            if (this.otherCheckEdit.Checked)
            {
                this.otherDetailsTextEdit.Focus();
            }
        }

        /// <summary>
        /// Keeps the details row and the form height in step with the checkbox: checked gives
        /// _initialHeight, unchecked gives _collapsedHeight.
        /// </summary>
        private void showHideOther()
        {
            this.otherDetailsTextEdit.SetParentTablePanelRowVisibility(this.otherCheckEdit.Checked, true);
            this.Height = this.otherCheckEdit.Checked ? _initialHeight : _collapsedHeight;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this))
            {
                var ws = WebAccess.WebServiceManager.Current.MiscHelperWS;
                // The ping runs through the proxy wrapper before the report is built, with the
                // active main form as owner.
                WebAccess.ProxyProtect.DoProxyProtect(ws, MainHost.GetIntelligentActiveForm(), () =>
                {
                    ws.Ping(new ServiceReferenceMiscHelper.MiscPingInformation());
                });

                var info = new ServiceReferenceMiscHelper.ReportImportInformation
                {
                    IsMenuWrong = this.menuWrongCheckEdit.Checked,
                    IsTextWrong = this.textWrongCheckEdit.Checked,
                    IsImagesWrong = this.imagesWrongCheckEdit.Checked,
                    IsOtherWrong = this.otherCheckEdit.Checked,
                    IsOtherWrongDetails = this.otherDetailsTextEdit.Text.Trim(),
                    EMail = StringHelper.IsValidEMailAddress(this.emailAddressTextBox.Text.Trim()) ? this.emailAddressTextBox.Text.Trim() : null
                };

                ServiceReferenceMiscHelper.ReportImportResult result = null;

                var parameters = new BackgroundWorkerLongProgressGuiParameters();
                parameters.Worker = (a, b) =>
                {
                    // Sets the application culture for the code that runs in the worker, before
                    // the report fields are filled.
                    MainHost.Instance.ApplyCulture();
                    info.ApplicationBuildVersionShort = RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildVersionShort;
                    // Website and CMS type come from the project's dynamic settings; ConvertHelper
                    // turns the stored values into strings.
                    info.Website = ConvertHelper.ToString(NorvoFen.Main.AppHost.MainHost.Instance.Project.SettingsDynamic["ImportedFromUrl"]);
                    info.CmsType = ConvertHelper.ToString(NorvoFen.Main.AppHost.MainHost.Instance.Project.SettingsDynamic["ImportedFromCmsType"]);
                    info.EnvironmentInfo = NorvoFen.Main.Assets.Images.GenericSelection.FromOnline.WebServiceHelper.GetEnvironmentInfo4();
                    var ws = WebAccess.WebServiceManager.Current.MiscHelperWS;
                    result = ws.ReportImport(info);
                    return Task.CompletedTask;
                };

                parameters.Text = "Senden…";
                parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancelEnabled;
                parameters.OwnerForm = this;

                // Creating the progress GUI is what runs the worker; result is read right after
                // this block, so the code depends on the worker having finished by then.
                using (new BackgroundWorkerLongProgressGui(parameters))
                {
                }

                // The thank-you box appears when there is no result, the result has no additional
                // infos, or the notification handler returns false for them.
                if (result?.AdditionalInfos is not { Length: > 0 } ||
                    !WebNotifications.ResultHandlers.WebNotificationsResultHandler.HandleResult(
                        WebNotifications.WebNotificationsBuilder.GetDefaultValues(MainHost.Instance.Project, false).ToArray(),
                        result!.AdditionalInfos.Select(x => new WebAccess.MiscCommunicationModels.InfoValue { Key = x.Key, Value = x.Value }).ToArray()))
                {
                    MainHost.Instance.MessageBoxShow(this, NorvoFen.Main.Properties.Resources.SR_ThankYouForYourFeedback, RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                this.Close();
            }
        }

        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                // OK is enabled only for an address that passes validation after trimming, so
                // empty input keeps it disabled.
                this.buttonOK.Enabled = StringHelper.IsValidEMailAddress(this.emailAddressTextBox.Text.Trim());
            }
        }

        private void ReportImportForm_Load(object sender, EventArgs e)
        {
            this.CenterToParent();
            // Uses the same key as FormClosing; "as string" gives null if nothing is stored, which
            // leaves the box empty.
            this.emailAddressTextBox.Text = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("ReportIssueForm.emailAddressTextBox.Text") as string;
            this.PerformUpdateUI(null);
        }

        private void emailAddressTextBox_EditValueChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void ReportImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue("ReportIssueForm.emailAddressTextBox.Text", this.emailAddressTextBox.Text.Trim());
        }

        private void otherDetailsTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            this.PerformUpdateUI(null);
            // Ctrl+Enter sends the report from the multiline box, but only if the refresh just
            // above left OK enabled.
            if (e.KeyCode == Keys.Return && e.Control && this.buttonOK.Enabled)
            {
                this.buttonOK.PerformClick();
            }
        }
    }
}
