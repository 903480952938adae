/*
 * Edits the scheduled backup interval in days and whether older backups are deleted.
 * FillItemToControls loads both values from settings built on the current project, and FillInfos
 * writes the edited values into a settings object the caller passes in. SetDefaults and
 * WantShowDefaultsButton share the defaults of 7 days with deletion on, so they must change
 * together.
 */
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

namespace NorvoFen.Main.Backup.Configure
{
    public partial class BackupConfigurationIntervalContentControl : DevExpressXtraUserControlBase
    {
        public BackupConfigurationIntervalContentControl()
		{
			this.InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				// Skipped in design mode, so the configured grid setting is only read at run time.
				this.myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
			}
		}

		public void Initialize(BackupConfigurationForm owner)
		{
			this._owner = owner;
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// The base refresh runs only when the information allows it for this control's
			// controller.
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);
			}
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();

			ProjectBackupSettings bs = new ProjectBackupSettings(
			    MainHost.Instance.Project,
			    MainHost.Instance);

			BackupFrequencyDaysControl.Value = bs.ScheduledBackupFrequencyDays;

			this.BackupDeleteOldBackupsControl.Checked = bs.ScheduledBackupDeleteOldBackups;
		}

		public void SetDefaults()
		{
			BackupFrequencyDaysControl.Value = 7;
			this.BackupDeleteOldBackupsControl.Checked = true;
		}

		public bool WantShowDefaultsButton()
		{
			// For example, 7 days with deletion checked gives false, while 14 days or deletion
			// unchecked gives true.
			return BackupFrequencyDaysControl.Value != 7
				|| !this.BackupDeleteOldBackupsControl.Checked;
		}

		public void FillInfos(ProjectBackupSettings bs)
		{
			// The spin editor only takes whole numbers from 1 to 50, so the cast keeps the value
			// unchanged.
			bs.ScheduledBackupFrequencyDays = (int)BackupFrequencyDaysControl.Value;
			bs.ScheduledBackupDeleteOldBackups
				= this.BackupDeleteOldBackupsControl.Checked;
		}

		private void backupFrequencyDaysControl_TextChanged(object sender, System.EventArgs e)
		{
			this.PerformUpdateUI();
		}

		private void BackupDeleteOldBackupsControl_CheckedChanged(
			object sender,
			System.EventArgs e)
		{
			this.PerformUpdateUI();
		}

		public bool CanOK()
		{
			return true;
		}

		private BackupConfigurationForm _owner = null;
	}
}
