using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.Tools;
using DevExpress.Utils.Layout;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

namespace NorvoFen.Main.Project.Configuration {
#pragma warning disable MA0048
    public partial class FreewareLinkEditForm : DevExpressXtraFormBase {
#pragma warning restore MA0048

        private WebPage _page;
        /// <summary>
        /// Stays false until loading has filled the controls, so the change events that filling
        /// raises do not set `NeedsRebuild`.
        /// </summary>
        private bool _wasInitialized;

        public FreewareLinkEditForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Set to true when the layout-properties link is used, which also closes the dialog
        /// through OK; callers can read it afterwards.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WantSettings { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NeedsRebuild { get; private set; }

        /// <summary>
        /// Resolved on every access; the null-forgiving operator assumes a project is open.
        /// </summary>
        private static WebProject webProject => MainHost.Instance.Project!;

        public void Initialize(WebPage page) {
            _page = page;
        }

        private void markAsNeedRebuild() {
            if(_wasInitialized) {
                NeedsRebuild = true;
            }
        }

        public override void DoUpdateUI(UpdateUIInformation information) {
            if(information.CanDoUpdateUI(UuiController)) {
                base.DoUpdateUI(information);
                copyrightTextBox.Enabled = showCopyrightCheckEdit.Checked;
            }
        }

        protected override async Task FillItemToControls() {
            await base.FillItemToControls();

            // Under LANGUAGE, the footer link is locked on and the info icon is shown; clicking
            // the icon opens the license-limit dialog.
            if(LicenseManager.Instance.CurrentVersion.VersionType == VersionTypes.LANGUAGE) {
                showNorvoFenFooterLinkCheckEdit.Enabled = false;
                showNorvoFenFooterLinkCheckEdit.Checked = true;
                mySimpleSvgPictureControl2.Visible = true;
            }
            else {
                showNorvoFenFooterLinkCheckEdit.Enabled = true;
                showNorvoFenFooterLinkCheckEdit.Checked = webProject.SettingsGeneral.NorvoFenFooterLinkVisible;
                mySimpleSvgPictureControl2.Visible = false;
            }
            // The flag is stored as text and converted to a bool here.
            showCopyrightCheckEdit.Checked = ConvertHelper.ToBoolean(webProject.AttributeManager.GetGlobalAttribute("show_copyright", "", true, true, false));
            copyrightTextBox.Text = webProject.AttributeManager.GetGlobalAttribute("copyright_notice", null, true, true, false)!;
        }

        protected override async Task FillControlsToItem() {
            await base.FillControlsToItem();
            // Under LANGUAGE, the forced checked state is not written back to the project.
            if(LicenseManager.Instance.CurrentVersion.VersionType != VersionTypes.LANGUAGE) {
                webProject.SettingsGeneral.NorvoFenFooterLinkVisible = showNorvoFenFooterLinkCheckEdit.Checked;
            }

            // Stores the flag as lowercase invariant text; for example, Checked true gives "True",
            // which becomes "true".
            webProject.AttributeManager.SetGlobalAttribute("show_copyright", showCopyrightCheckEdit.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), null, null, true);
            // Surrounding whitespace is trimmed before saving.
            webProject.AttributeManager.SetGlobalAttribute("copyright_notice", copyrightTextBox.Text.Trim(), null, null, true);
        }

        #region ***   Events   ***

        private async void FreewareLinkEditForm_Load(object sender, EventArgs e) {
            try {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                // Set only after filling, then `PerformUpdateUI` applies the enabled state that
                // matches the loaded checkbox.
                _wasInitialized = true;
                PerformUpdateUI();
            }
            catch(Exception exception) {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e) {
            try {
                // `CmdOK` carries `DialogResult.OK`, which would close the form during the await.
                // Clearing it keeps the form open while saving, and restoring it closes the form
                // afterwards. If saving throws, the result stays None, the form remains open and
                // the exception is reported.
                var before = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = before;
            }
            catch(Exception exception) {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void copyrightTextBox_EditValueChanged(object sender, EventArgs e) {
            markAsNeedRebuild();
        }

        private void showNorvoFenFooterLinkCheckEdit_CheckedChanged(object sender, EventArgs e) {
            markAsNeedRebuild();
        }

        private void showCopyrightCheckEdit_CheckedChanged(object sender, EventArgs e) {
            markAsNeedRebuild();
            // Refreshes the UI so the text box's enabled state follows the checkbox.
            PerformUpdateUI();
        }

        private void myHyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            // Marks the link event as handled, then saves and closes through OK so the caller can
            // act on `WantSettings`.
            e.Handled = true;
            WantSettings = true;
            CmdOK.PerformClick();
        }

        private void norvoFenFooterLinkPictureBox_Click(object sender, EventArgs e) {
            using(var form = new Tools.Licensing.LicenseLimitExeededMessageBoxForm()) {
                form.ShowDialog(this);
            }
        }

        #endregion

    }
}
