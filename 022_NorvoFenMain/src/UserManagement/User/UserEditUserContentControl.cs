using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.UserManagement.User
{
	/// <summary>
	/// The user page of the user dialog: login name, password and (for directory users) domain. OK
	/// needs a valid login name and, for a user that is not from the Active Directory, a password.
	/// </summary>
	public class UserEditUserContentControl : DevExpressXtraUserControlBase
	{
		private UserEditForm _owner;
		private MyTextEdit loginNameTextBox;
		private MyTextEdit passwordTextBox;
		private MyTextEdit domainNameTextBox;

		public UserEditUserContentControl()
		{
			InitializeComponent();
		}

		/// <summary>Must be called before the fill methods, which read the owner's user.</summary>
		public void Initialize(UserEditForm owner)
		{
			_owner = owner;
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
				domainNameTextBox.Enabled = _owner?.IsActiveDirectoryUser() ?? false;
			}
		}

		public bool CanOK() =>
			WebUser.IsValidUserName(loginNameTextBox.Text.Trim()) &&
			((_owner?.IsActiveDirectoryUser() ?? false) || !string.IsNullOrWhiteSpace(passwordTextBox.Text));

		public override void FillItemToControls()
		{
			base.FillItemToControls();

			loginNameTextBox.Text = _owner.User.SamName;
			passwordTextBox.Text = _owner.User.Password;
			domainNameTextBox.Text = _owner.User.DomainName;
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			_owner.User.SamName = loginNameTextBox.Text.Trim();
			_owner.User.Password = passwordTextBox.Text.Trim();
			_owner.User.DomainName = domainNameTextBox.Text.Trim();
		}

		/// <summary>The dialog is visible: the login name is ready for typing.</summary>
		public void NotifyShown()
		{
			loginNameTextBox.Focus();
		}

		private void InitializeComponent()
		{
			loginNameTextBox = new MyTextEdit();
			passwordTextBox = new MyTextEdit();
			domainNameTextBox = new MyTextEdit();
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
			SuspendLayout();

			passwordTextBox.Properties.UseSystemPasswordChar = true;
			loginNameTextBox.EditValueChanged += (_, _) => PerformUpdateUI(null);
			passwordTextBox.EditValueChanged += (_, _) => PerformUpdateUI(null);

			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			addRow(layout, 0, "Anmeldename:", loginNameTextBox);
			addRow(layout, 1, "Kennwort:", passwordTextBox);
			addRow(layout, 2, "Domäne:", domainNameTextBox);

			Controls.Add(layout);
			Name = "UserEditUserContentControl";
			Size = new System.Drawing.Size(347, 275);
			ResumeLayout(false);
		}

		private static void addRow(TableLayoutPanel layout, int row, string caption, Control editor)
		{
			var label = new MyLabelControl { Text = caption, Dock = DockStyle.Fill };
			editor.Dock = DockStyle.Fill;
			layout.Controls.Add(label, 0, row);
			layout.Controls.Add(editor, 1, row);
		}
	}
}
