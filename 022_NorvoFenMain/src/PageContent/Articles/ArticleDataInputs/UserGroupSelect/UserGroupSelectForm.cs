/*
 * Shows a dialog for picking one web user group, or explicitly none, and hands the result back
 * through UserGroup. A caller can set UserGroup before showing the dialog so that group is
 * preselected. On load, the list is filled with every group from the project's user manager, and
 * the UI state is refreshed. OK and "no group" both close with DialogResult OK, so the caller
 * tells a choice from "none" by checking UserGroup for null.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.UserGroupSelect
{
	public partial class UserGroupSelectForm : DevExpressXtraFormBase
	{
		WebUserGroup _userGroup;
		public UserGroupSelectForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Set before showing to preselect a group. Read after the dialog closes with OK.
		/// </summary>
		public WebUserGroup UserGroup
		{
			get { return _userGroup; }
			set { _userGroup = value; }
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);

				// OK needs exactly one selected item, so an empty list keeps it disabled.
				this.buttonOK.Enabled = this.groupsListBox.SelectedItems.Count == 1;
			}
		}
		#region InitiallyFillLists
		protected override async System.Threading.Tasks.Task InitiallyFillLists()
		{
			await base.InitiallyFillLists();
			var groups = AppHost.MainHost.Instance.Project.UserManager.GetAllUserGroups();

			this.groupsListBox.Items.Clear();
			int selectedGroupID = 0;
			if (_userGroup is not null)
			{
				selectedGroupID = _userGroup.ID;
			}

			foreach (var userGroup in groups)
			{
				var index = this.groupsListBox.Items.Add(userGroup);

				if (userGroup.ID == selectedGroupID)
				{
					this.groupsListBox.SelectedIndex = index;
				}
			}

			// Falls back to the first item when no group matched the preset one. An empty list
			// leaves nothing selected.
			if (this.groupsListBox.Items.Count > 0 && this.groupsListBox.SelectedItems.Count <= 0)
			{
				this.groupsListBox.SelectedIndex = 0;
			}
		}
		#endregion
		#region UserGroupSelectForm_Load
		private async void UserGroupSelectForm_Load(object sender, EventArgs e)
		{
			try
			{
				if (DesignModeHelper.IsDesignMode)
				{
					return;
				}
				CenterToParent();
				// The lists are filled before PerformUpdateUI so that OK's enabled state reflects
				// the selection made here.
				await InitiallyFillLists();
				await FillItemToControls();
				PerformUpdateUI(null);
			}
			catch (Exception ex)
			{
				// Nothing awaits this async void handler, so failures are reported here.
				AppHost.MainHost.Instance.NotifyAboutException(ex);
			}
		}
		#endregion
		#region UserGroupSelectForm_FormClosing
		private void UserGroupSelectForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		#endregion
		#region userGroupsListView_SelectedIndexChanged
		private void userGroupsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}
		#endregion
		#region userGroupsListView_DoubleClick
		private void userGroupsListView_DoubleClick(object sender, EventArgs e)
		{
			// Refreshes first so that buttonOK.Enabled matches the current selection before it is
			// checked.
			PerformUpdateUI(null);
			if (buttonOK.Enabled)
			{
				buttonOK.PerformClick();
			}
		}
		#endregion

		private void buttonNoUserGroup_Click(object sender, EventArgs e)
		{
			// Null with OK means "no group", whereas Cancel leaves the preset value untouched.
			this._userGroup = null;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The cast relies on the list holding only WebUserGroup items.
			this._userGroup = (WebUserGroup)this.groupsListBox.SelectedItem;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
