/*
 * Lets the user run one selected entry of the actions list through an OptionsFormActions helper
 * built over that list, then shows a check image for a while after a success. Initialize must run
 * before NotifyInitializeTab or any click, because it creates the helper that NotifyInitializeTab
 * fills. A successful run disables the button, shows the image and starts the 3000 ms timer; the
 * timer's tick calls PerformUpdateUI, and DoUpdateUI then re-enables the button and hides the
 * image if exactly one item is still selected.
 */
using System;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

using System.Windows.Forms;

namespace NorvoFen.Main.Tools.Options
{
	public partial class OptionsActionsContentControl : DevExpressXtraUserControlBase
	{
		private OptionsFormActions _actions;
		private OptionsForm _owner;

		public OptionsActionsContentControl()
		{
			this.InitializeComponent();
		}

		public void Initialize(OptionsForm owner)
		{
			this._owner = owner;
			this._actions = new OptionsFormActions(this._owner, this.actionsListView);
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);

				// The button works only with exactly one selected item: with zero or two items
				// selected, it stays disabled.
				this.buttonPerformSelectedAction.Enabled = (this.actionsListView.SelectedItems.Count == 1);
				if (this.buttonPerformSelectedAction.Enabled)
				{
					this.okPictureBox.Visible = false;
				}
			}
		}

		private void actionsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.PerformUpdateUI();
			// This is set directly because DoUpdateUI skips it when CanDoUpdateUI returns false.
			this.buttonPerformSelectedAction.Enabled = (this.actionsListView.SelectedItems.Count == 1);
			this.okPictureBox.Visible = false;
		}

		private void buttonPerformSelectedAction_Click(object sender, EventArgs e)
		{
			this.buttonPerformSelectedAction.Enabled = true;
			this.okPictureBox.Visible = false;

			// Index 0 exists because the button is enabled only with one selected item, and the
			// cast needs every list item to be this wrapper type.
			var actionWrapper = (OptionsFormActions.WebProjectSimpleActionToPerformWrapper)this.actionsListView.SelectedItems[0];
			if (this._actions.PerformAction(actionWrapper))
			{
				this.buttonPerformSelectedAction.Enabled = false;
				this.okPictureBox.Visible = true;
				this.hideOKTimer.Start();
			}
		}

		private void actionsListView_DoubleClick(object sender, EventArgs e)
		{
			// Refreshes the enabled state first, so a double-click without exactly one selected
			// item does nothing.
			this.PerformUpdateUI();
			if (this.buttonPerformSelectedAction.Enabled)
			{
				this.buttonPerformSelectedAction.PerformClick();
			}
		}

		private void hideOKTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire only once per successful run.
			this.hideOKTimer.Stop();
			this.PerformUpdateUI();
		}

		public void NotifyInitializeTab()
		{
			this._actions.Fill();
		}
	}
}
