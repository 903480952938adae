/*
 * Lets the user enter a license key and shows whether it is valid. A typed key lives in the text
 * box's Text, while a freeware key is held in its Tag so the box stays empty and shows its prompt.
 * TextEditLicenseKeyValue hides this split for reading and writing. UpdateWelcomePage takes a
 * LicenseManager, picks the check, stop or no icon, and then rebuilds the version label from the
 * current key. Each edit of the key calls PerformUpdateUI, which reaches DoUpdateUI and passes
 * through its veto test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Tools.Licensing
    {
    /// <summary>
    /// A means to input a license key
    /// 
    /// Part of an input wizard embedded in a wizard form.
    /// </summary>
    public partial class LicensingSkinnedWizardWelcomeContentControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
        {

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LicensingSkinnedWizardWelcomeContentControl()
            {
            InitializeComponent();
            }

        #endregion

        #region Overrides

        /// <summary>
        /// Updates the UI.
        /// 
        /// Overridden for insertion of update veto test.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
            {
            // Skips the base update when the information object refuses it for this control's
            // UuiController.
            if (information.CanDoUpdateUI(UuiController))
                {
                base.DoUpdateUI(information);
                }
            }

        #endregion

        #region Methods

        /// <summary>
        /// Initialization
        /// </summary>
        public void Init()
            {
            }

        #endregion

        #region Public Properties

        public static readonly Color OkColor = Color.FromArgb(0x6A, 0xBC, 0x57);

        public static readonly Color ErrorColor = Color.FromArgb(0xE4, 0x57, 0x4A);

        #endregion

        #region Properties

        /// <summary>
        /// Effective key: the whitespace-stripped Text when it is non-empty, otherwise the Tag's
        /// freeware key.
        /// </summary>
        internal string TextEditLicenseKeyValue
            {
            get
                {
                var textValue = ProducerStringHelper.RemoveWhitespace(this.textEditLicenseKey.Text);
                var tagValue = ProducerStringHelper.RemoveWhitespace(this.textEditLicenseKey.Tag as string ?? string.Empty);
                // Only when both are empty is a freeware license fetched. It is stored in Tag, so
                // later reads return it without asking LicenseManager again.
                if (string.IsNullOrEmpty(textValue) && string.IsNullOrEmpty(tagValue))
                    {
                    this.textEditLicenseKey.Tag = tagValue = LicenseManager.GetFreewareLicense();
                    }

                // A typed key wins over the Tag. Text " AB CD " with a freeware Tag returns
                // "ABCD", assuming RemoveWhitespace drops the spaces.
                if (!string.IsNullOrEmpty(textValue))
                    return textValue;
                else
                    return tagValue;
                }
            set
                {
                // Null, empty or whitespace-only input clears both stores. The next read then
                // falls back to a fresh freeware license.
                if (string.IsNullOrWhiteSpace(value))
                    {
                    this.textEditLicenseKey.Text = null;
                    this.textEditLicenseKey.Tag = null;
                    return;
                    }
                value = ProducerStringHelper.RemoveWhitespace(value);
                // A freeware key goes to Tag with Text null, so the box shows its "Lizenznummer"
                // prompt. Any other key is shown in Text and the Tag is cleared.
                if (LicenseManager.IsFreewareLicense(value))
                    {
                    this.textEditLicenseKey.Text = null;
                    this.textEditLicenseKey.Tag = value;
                    }
                else
                    {
                    this.textEditLicenseKey.Text = value;
                    this.textEditLicenseKey.Tag = null;
                    }
                }
            }

        #endregion

        #region Methods

        internal void UpdateWelcomePage(LicenseManager lm)
            {
            // Validity comes from the passed-in manager, but the empty test reads only the Text. A
            // freeware key held in Tag with an invalid manager therefore hides the icon instead of
            // showing the error icon.
            if (lm.IsLicenseKeyValid)
                {
                setOKImage();
                }
            else if (string.IsNullOrWhiteSpace(
                    ProducerStringHelper.RemoveWhitespace(this.textEditLicenseKey.Text)
                    ))
                {
                setNoImage();
                }
            else
                {
                setErrorImage();
                }

            // Runs in every branch, so the label always follows the current key.
            updateVersionName();
            }

        #endregion

        #region Methods - Private

        private void setOKImage()
            {
            MyDialogElementAppearanceInfos appearance = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
            // Index 0 is the "check" image and index 1 is "stop", in the order the designer adds
            // them.
            this.pictureBoxKeyValid.SvgImage = this.imageCollection[0];
            this.pictureBoxKeyValid.ImageForeColor = OkColor;
            // Both background colors follow the current skin's dialog background, so the icon
            // blends in.
            this.pictureBoxKeyValid.BackColor = appearance.DialogBackgroundColor;
            this.pictureBoxKeyValid.ImageBackColor = appearance.DialogBackgroundColor;
            this.pictureBoxKeyValid.Visible = true;
            }

        private void setErrorImage()
            {
            MyDialogElementAppearanceInfos appearance = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
            this.pictureBoxKeyValid.SvgImage = this.imageCollection[1];
            this.pictureBoxKeyValid.ImageForeColor = ErrorColor;
            this.pictureBoxKeyValid.BackColor = appearance.DialogBackgroundColor;
            this.pictureBoxKeyValid.ImageBackColor = appearance.DialogBackgroundColor;
            this.pictureBoxKeyValid.Visible = true;
            }

        private void setNoImage()
            {
            this.pictureBoxKeyValid.Visible = false;
            }

        private void updateVersionName()
            {
            string versionName;
            // Uses its own LicenseManager, not the one given to UpdateWelcomePage. Reading
            // TextEditLicenseKeyValue here may also store a freeware key in Tag.
            LicenseManager lm = new LicenseManager();
            lm.Initialize(MainHost.Instance);
            lm.SetLicenseKey(this.TextEditLicenseKeyValue);

            if (lm.IsLicenseKeyValid)
                {
                versionName = string.Format(Resources.VersionName, RuntimeBaseConfiguration.ApplicationTitle, lm.CurrentVersion.Name);
                }
            else if (LicensePreviousVersionChecker.IsPrevVersion(this.TextEditLicenseKeyValue, versionText: out string prevVersionName))
                {
                // Runs only for a key that is not valid but that LicensePreviousVersionChecker
                // recognises.
                versionName = prevVersionName;  /* Version name is already prepared by IsPrevVersion(). */
                }
            else
                {
                // An empty label is shown when the key is neither valid nor recognised.
                versionName = String.Empty;
                }
            this.labelLicensedVersion.Text = versionName;
            }

        #endregion

        #region Methods - Public

        public void SetBuyLinkVisibility(bool visible)
            {
            this.hyperLinkEditBuyNow.Visible = visible;
            }

        public void SelectControl()
            {
            this.textEditLicenseKey.Select();
            }

        #endregion

        #region Event Handling

        private void hyperLinkEditBuyNow_OpenLink(object sender, OpenLinkEventArgs e)
            {
            // Marks the link as handled and then runs the online command itself.
            e.Handled = true;
            MainHost.Instance.ExecuteOnlineCommand("BuyFromFreewareVersion", null);
            }

        private void buttonDeactivate_OpenLink(object sender, OpenLinkEventArgs e)
            {
            e.Handled = true;
            if (LicenseDeactivationUIController.QueryConfirmDeactivate())
                {
                // The hosting form is closed with Cancel before deactivation. DoEvents lets the
                // close be processed first. Without a form, deactivation still runs.
                Form form = this.FindForm();
                if (form != null)
                    {
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                    Application.DoEvents();
                    }
                LicenseDeactivationUIController.Deactivate();
                }
            }

        private void textEditLicenseKey_TextChanged(object sender, EventArgs e)
            {
            // Starts the UI update, which passes through the DoUpdateUI veto above.
            this.PerformUpdateUI();
            }

        #endregion

        }
    }
