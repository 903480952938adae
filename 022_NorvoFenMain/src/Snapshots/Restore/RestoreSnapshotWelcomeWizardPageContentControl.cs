/*
 * A wizard page that collects one text entry and decides from it whether the wizard may go on.
 * Start focuses the box, each edit refreshes the UI, CanNext requires non-blank text, and
 * FillInfos copies the trimmed text into the shared restore information.
 */
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Snapshots.Restore
{
	public partial class RestoreSnapshotWelcomeWizardPageContentControl : DevExpressXtraUserControlBase
	{
		public RestoreSnapshotWelcomeWizardPageContentControl()
		{
			this.InitializeComponent();
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// Forwards to the base update only when the information allows it for this control's
			// update controller.
			if (information.CanDoUpdateUI(base.UuiController))
			{
				base.DoUpdateUI(information);
			}
		}

		public bool CanNext()
		{
			PerformUpdateUI(null);

			// Whitespace-only input counts as empty, so "   " returns false.
			return newNameTextBox.Text.Trim() != string.Empty;
		}


		public void Start()
		{
			this.newNameTextBox.Focus();
			this.newNameTextBox.Select();

			PerformUpdateUI(null);
		}

		internal void FillInfos(RestoreSnapshotWizardForm.RestoreInformation ei)
		{
			ei.NewProjectName = this.newNameTextBox.Text.Trim();
		}
		
		private void newNameTextBox_EditValueChanged(object sender, System.EventArgs e)
		{
			PerformUpdateUI(null);
		}
	}
}
