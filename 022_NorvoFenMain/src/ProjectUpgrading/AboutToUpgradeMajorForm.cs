/*
 * Asks the user to confirm converting a project through the static DoShowDialog, which skips the
 * form when the autoConfirmUpgradeProject app setting is true. A hidden check box appears only
 * while Control alone is held and the form is in front. A timer polls the keys and grows or
 * shrinks the form by a fixed delta. The check box state is returned through an out parameter and
 * saved on close.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Repository;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.ProjectUpgrading
{
    public partial class AboutToUpgradeMajorForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Height added when the check box shows. For example, a check box bottom of 126 and a
        /// label bottom of 95 give 31. It stays 0 in design mode, so resizing does nothing there.
        /// </summary>
        private readonly int _delta;

        /// <summary>
        /// Guards show and hide so each change resizes the form only once.
        /// </summary>
        private bool _wantShowCheck = false;

        public AboutToUpgradeMajorForm()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                _delta = errorTolerantUpgradingForManufacturerCheckBox.Bottom - myLabelControl1.Bottom;
            }
        }

        private void Initialize(string projectName)
        {
            ProjectNameLabel.Text = projectName ?? string.Empty;
            ProjectNameLabel.ToolTip = projectName;

            // The designed height includes the hidden check box, so this shrinks the form once; it
            // subtracts unconditionally, so call Initialize once before showing.
            forceHidden();
        }

        private void AboutToUpgradeMajorForm_Load(object sender, EventArgs e)
        {
            CenterToParent();

            NorvoFen.Main.Tools.Splash.SplashScreenController.HideSplashScreen();
        }

        public static DialogResult DoShowDialog(IWin32Window owner, string projectName, out bool errorTolerantUpgradingForManufacturer)
        {
            // An auto-confirmed upgrade reports OK without error tolerance.
            if (ConvertHelper.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["autoConfirmUpgradeProject"]))
            {
                errorTolerantUpgradingForManufacturer = false;
                return DialogResult.OK;
            }

            using (var dlg = new AboutToUpgradeMajorForm())
            {
                dlg.Initialize(projectName);

                var result = dlg.ShowDialog(owner);

                // Read before the using block disposes the form.
                errorTolerantUpgradingForManufacturer = dlg.errorTolerantUpgradingForManufacturerCheckBox.Checked;

                return result;
            }
        }

        private void AboutToUpgradeMajorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved on every close, whether confirmed or cancelled.
            PersistanceHelper.SaveValue("errorTolerantUpgradingForManufacturerCheckBox.Checked",
                                        errorTolerantUpgradingForManufacturerCheckBox.Checked);
        }

        private void keyTimer_Tick(object sender, EventArgs e)
        {
            // Exact equality, so Ctrl+Shift or Ctrl+Alt also hides the check box.
            if (ModifierKeys == Keys.Control && IsForegroundWindow)
            {
                ensureCheckShown();
            }
            else
            {
                ensureCheckHidden();
            }
        }

        private void ensureCheckShown()
        {
            if (_wantShowCheck)
            {
                return;
            }

            _wantShowCheck = true;
            errorTolerantUpgradingForManufacturerCheckBox.Visible = true;
            Height += _delta;
        }

        private void ensureCheckHidden()
        {
            if (!_wantShowCheck)
            {
                return;
            }

            _wantShowCheck = false;
            forceHidden();
        }

        private void forceHidden()
        {
            errorTolerantUpgradingForManufacturerCheckBox.Visible = false;
            Height -= _delta;
        }
    }
}
