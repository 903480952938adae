/*
 * Provides a wizard page for manual license activation. It shows an installation ID that the user
 * can copy to the clipboard or send in a prepared mail, and it takes the activation code the user
 * types back in. Edits to either box only call PerformUpdateUI(null). The check or stop icon and
 * the status text change only when a caller passes a LicenseManager to UpdateManualActivationPage.
 * Callers read the typed code through ActivationCode.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.LicensingV17;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Globalization;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Tools.Licensing
{
    public partial class LicensingSkinnedWizardManualActivationContentControl : DevExpressXtraUserControlBase
    {
        public LicensingSkinnedWizardManualActivationContentControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Returns the typed code without surrounding blanks. The editor's CharacterCasing.Upper
        /// setting means typed letters arrive upper case.
        /// </summary>
        public string ActivationCode
        {
            get { return textEditActivationCode.Text.Trim(); }
        }

        /// <summary>
        /// Write-only: the control shows the ID but gives no getter for it.
        /// </summary>
        public string TextEditInstallationIDValue
        {
            set { textEditInstallationID.Text = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The base refresh runs only when the update information allows this control's
        /// UuiController to update.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public void Init()
        {
        }

        private void setOKImage()
        {
            var dialogElementAppearanceInfos = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;

            // Index 0 is "check" because of the order in which InitializeComponent adds the
            // images, so reordering that collection would swap the OK and error icons.
            this.pictureBoxCodeValid.SvgImage = imageCollection[0];
            this.pictureBoxCodeValid.ImageForeColor = LicensingSkinnedWizardWelcomeContentControl.OkColor;
            // Both back colors take the current skin's dialog background so the icon box matches
            // the page.
            this.pictureBoxCodeValid.BackColor = dialogElementAppearanceInfos.DialogBackgroundColor;
            this.pictureBoxCodeValid.ImageBackColor = dialogElementAppearanceInfos.DialogBackgroundColor;
            this.pictureBoxCodeValid.Visible = true;
        }

        private void setErrorImage()
        {
            var dialogElementAppearanceInfos = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;

            this.pictureBoxCodeValid.SvgImage = imageCollection[1];
            this.pictureBoxCodeValid.ImageForeColor = LicensingSkinnedWizardWelcomeContentControl.ErrorColor;
            this.pictureBoxCodeValid.BackColor = dialogElementAppearanceInfos.DialogBackgroundColor;
            this.pictureBoxCodeValid.ImageBackColor = dialogElementAppearanceInfos.DialogBackgroundColor;
            this.pictureBoxCodeValid.Visible = true;
        }

        private void setNoImage()
        {
            this.pictureBoxCodeValid.Visible = false;
        }
        #endregion Methods

        #region Event handler

        /// <summary>
        /// Activation status wins over the typed text. If the key is activated, the page shows OK
        /// even with an empty box. Otherwise whitespace-only text such as "  " hides the icon and
        /// clears the label, and any other text shows the error state.
        /// </summary>
        internal void UpdateManualActivationPage(LicenseManager lm)
        {
            if (lm.IsLicenseKeyActivated)
            {
                setOKImage();
                lblActivationCodeStatus.Text = Resources.ActivationCodeValid;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(textEditActivationCode.Text))
                {
                    setNoImage();
                    lblActivationCodeStatus.Text = string.Empty;
                }
                else
                {
                    setErrorImage();
                    lblActivationCodeStatus.Text = Resources.ActivationCodeInvalid;
                }
            }
        }

        private void linkSendMail_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Marking the event handled keeps the hyperlink editor from opening its own link text.
            e.Handled = true;
            // The subject and body have their blanks escaped before formatting, and the current
            // installation ID is appended to the body after an encoded space. UseShellExecute lets
            // the mailto URI go to the system's default mail handler.
            Process.Start(new ProcessStartInfo(
                "mailto:support@vendor.example?subject={0}&body={1}%20{2}"
                    .Frmt(ProducerUrlHelper.EscapeBlanks(Resources.ActivationRequestSubject.ReplaceApplicationTitle()),
                        ProducerUrlHelper.EscapeBlanks(Resources.ActivationRequestBody.ReplaceApplicationTitle()),
                        LicenseManager.Instance.CurrentInstallationID)) { UseShellExecute = true });
            // Moves focus to the code box so the user can paste the received code there.
            textEditActivationCode.Focus();
        }

        private void textEditInstallationId_Enter(object sender, EventArgs e)
        {
            this.textEditActivationCode.SelectAll();
        }

        private void textEditInstallationID_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 0 is the single glyph button, the one with the "Kopieren" tooltip.
            if (e.Button.Index == 0)
            {
                using (new WaitCursor(this, WaitCursorOption.ShortSleep))
                {
                    System.Windows.Forms.Clipboard.SetText(this.textEditInstallationID.Text.Trim());
                }
            }
        }

        private void textEditActivationCode_TextChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void textEditInstallationID_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

		#endregion Event handler
    }
}
