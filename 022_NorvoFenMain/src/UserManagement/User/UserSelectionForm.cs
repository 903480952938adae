using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.UserManagement.User
{
	/// <summary>
	/// Lets the user check users to add to one or more groups: the project's users that are not yet
	/// members of every one of the groups are offered.
	/// </summary>
	public class UserSelectionForm : DevExpressXtraFormBase
	{
		private MyCheckedListBoxControl usersListBox;
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;

		public UserSelectionForm()
		{
			InitializeComponent();
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>The users checked when the dialog was closed with OK.</summary>
		public IEnumerable<WebUser> SelectedUsers =>
			usersListBox.Items.Where(item => item.Checked).Select(item => item.Value).OfType<WebUser>();

		public void Initialize(WebUserGroup group) => Initialize(new WebUserGroupCollection { group });

		public void Initialize(WebUserGroupCollection groups)
		{
			usersListBox.Items.Clear();
			var users = MainHost.Instance.Project.UserManager.GetAllUsers(UserRetrieveActiveMode.IncludeInactive);
			foreach (var user in users.Where(u => groups.Any(g => !u.IsMemberOfGroup(g))).OrderBy(u => u.NameIntelli))
			{
				usersListBox.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(user, user.NameIntelli));
			}
		}

		private void InitializeComponent()
		{
			usersListBox = new MyCheckedListBoxControl();
			buttonOK = new MySimpleButton();
			buttonCancel = new MySimpleButton();
			var bottomPanel = new FormBottomPanel();
			SuspendLayout();

			usersListBox.Dock = DockStyle.Fill;
			usersListBox.Name = "usersListBox";

			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Dock = DockStyle.Right;
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(93, 26);
			buttonOK.Text = "OK";

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Right;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(93, 26);
			buttonCancel.Text = "ABBRECHEN";

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new System.Drawing.Size(400, 44);
			bottomPanel.Controls.Add(buttonOK);
			bottomPanel.Controls.Add(buttonCancel);

			ClientSize = new System.Drawing.Size(400, 440);
			Controls.Add(usersListBox);
			Controls.Add(bottomPanel);
			MinimumSize = new System.Drawing.Size(320, 300);
			Name = "UserSelectionForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Benutzer auswählen";
			ResumeLayout(false);
		}
	}
}
