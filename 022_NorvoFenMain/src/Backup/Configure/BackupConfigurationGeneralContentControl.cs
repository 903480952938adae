/*
 * Shows the general backup page: a checkbox for regular backup reminders and a button that applies
 * recommended settings. FillItemToControls loads the checkbox from the current project's backup
 * settings, and FillInfos writes it back. The defaults button raises NeedDefaults for subscribers,
 * then shows an OK image and disables itself until the timer ticks. CheckShowHideDefaultsButton
 * lets NeedWantDefaultsButtonVisible subscribers decide visibility while the checkbox is checked.
 */
using System;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.GeneralWindowSupport;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core;
using DevExpress.XtraEditors;

namespace NorvoFen.Main.Backup.Configure
{
    public partial class BackupConfigurationGeneralContentControl : DevExpressXtraUserControlBase
    {
        private BackupConfigurationForm _owner;
        #region Constructors 

        public BackupConfigurationGeneralContentControl()
        {

            this.InitializeComponent();

            // The grid setting is read only at run time, not inside the designer.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }

        }
        #endregion Constructors 

        #region Properties 



        #endregion Properties 

        #region Methods 

        /// <summary>
        /// Unchecked shows the button. Checked hides it unless a handler sets ButtonVisible; null
        /// leaves it hidden. A visible button always hides the OK image.
        /// </summary>
        public void CheckShowHideDefaultsButton()
        {
            this.CmdDefaults.Visible = !this.BackupWantBackupControl.Checked;
            if (!this.CmdDefaults.Visible)
            {
                WantDefaultsButtonVisibleEventArgs args = new WantDefaultsButtonVisibleEventArgs();
                NeedWantDefaultsButtonVisible?.Invoke(this, args);
                if (args.ButtonVisible != null)
                    this.CmdDefaults.Visible = args.ButtonVisible.Value;
            }
            if (this.CmdDefaults.Visible)
                this.okPictureBox.Visible = false;
        }

        public void Initialize(BackupConfigurationForm owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Passes the update to the base only when the information allows it for this control's
        /// controller.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
                base.DoUpdateUI(information);
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            WebProject project = MainHost.Instance.Project;
            ProjectBackupSettings bs = new ProjectBackupSettings(project, MainHost.Instance);
            BackupWantBackupControl.Checked = bs.WantScheduledBackup;
            // If the project has no FirstCall entry, this yields true, so a new project counts as
            // a first call.
            bool firstCall = ConvertHelper.ToBoolean(project.SettingsDynamic["FirstCall"], true);
            if (firstCall)
            {
                // Runs cmdDefaults_Click, which checks the box and raises NeedDefaults. The flag
                // is then cleared so this happens once per project.
                this.CmdDefaults.PerformClick();
                project.SettingsDynamic["FirstCall"] = false;
            }
        }
        #endregion Methods

        #region Event-Instanzen

        public event EventHandler NeedDefaults;

        public event EventHandler<WantDefaultsButtonVisibleEventArgs> NeedWantDefaultsButtonVisible;

        public sealed class WantDefaultsButtonVisibleEventArgs : EventArgs
        {
            /// <summary>
            /// Null means the handler has no preference.
            /// </summary>
            public bool? ButtonVisible { get; set; }
        }
        #endregion

        private void cmdDefaults_Click(object sender, EventArgs e)
        {
            this.BackupWantBackupControl.Checked = true;
            this.NeedDefaults?.Invoke(this, EventArgs.Empty);

            // Refreshes the UI first. The OK image is then placed over the button's left edge
            // while the button stays disabled until hideOKTimer_Tick.
            base.PerformUpdateUI(null);
            this.hideOKTimer.Start();
            this.okPictureBox.Left = this.CmdDefaults.Left;
            this.CmdDefaults.Enabled = false;
            this.okPictureBox.Visible = true;
        }

        public void FillInfos(ProjectBackupSettings bs)
        {
            bs.WantScheduledBackup = this.BackupWantBackupControl.Checked;
        }

        private void hideOKTimer_Tick(object sender, EventArgs e)
        {
            // Stopping here makes the timer fire once per click.
            this.hideOKTimer.Stop();
            this.CmdDefaults.Enabled = true;
            this.okPictureBox.Visible = false;
            base.PerformUpdateUI(null);
        }

        private void BackupWantBackupControl_CheckedChanged(object sender, EventArgs e)
        {
            base.PerformUpdateUI(null);
        }

        public bool IsEnabled()
        {
            return this.BackupWantBackupControl.Checked;

        }
    }
}
