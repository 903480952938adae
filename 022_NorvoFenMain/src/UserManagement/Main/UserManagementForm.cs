using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.UserManagement.Main
{
	/// <summary>
	/// The user management of the project's protected area: users, groups with their members and
	/// the LDAP (Active Directory) import configurations, one page each. The pages ask the form to
	/// refill the lists of the others after they changed users or groups.
	/// </summary>
	public class UserManagementForm : DevExpressXtraFormBase
	{
		private MySimpleButton buttonClose;
		private MyArrowImageListBoxWithPaddingControl pageSelectorControl;
		private MyHelperXtraTabControl tabControl;
		private MyHelperXtraTabPage usersTabPage;
		private MyHelperXtraTabPage groupsTabPage;
		private MyHelperXtraTabPage ldapTabPage;
		private UserManagementUsersContentControl usersContent;
		private UserManagementGroupsContentControl groupsContent;
		private UserManagementLdapContentControl ldapContent;

		/// <summary>The user logged in to the project (may not delete or remove themselves); null when none is.</summary>
		internal WebUser _currentUser;

		public UserManagementForm()
		{
			InitializeComponent();

			CancelButton = buttonClose;

			if (!DesignModeHelper.IsDesignMode)
			{
				usersContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				groupsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				ldapContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };

				usersContent.Initialize(this);
				groupsContent.Initialize(this);
				ldapContent.Initialize(this);
			}
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

				usersContent.PerformUpdateUI(null);
				groupsContent.PerformUpdateUI(null);
				ldapContent.PerformUpdateUI(null);
			}
		}

		protected override async Task InitiallyFillLists()
		{
			await base.InitiallyFillLists();

			usersContent.InitiallyFillLists();
			groupsContent.InitiallyFillLists();
			ldapContent.InitiallyFillLists();
		}

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();

			ldapContent.FillItemToControls();
		}

		protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();

			ldapContent.FillControlsToItem();
		}

		/// <summary>Fills all lists anew (after an LDAP import added users and groups).</summary>
		public async Task Refill()
		{
			await InitiallyFillLists();
			PerformUpdateUI(null);
		}

		internal void FillUsersList() => usersContent.fillUsersList();

		internal void FillGroupMembersList() => groupsContent.fillGroupMembersList();

		/// <summary>Deletes the users selected in the given grid (of the users or the group members page).</summary>
		internal void doDeleteUsers(MyGridView gridView) => usersContent.doDeleteUsers(gridView);

		private async void UserManagementForm_Load(object sender, EventArgs e)
		{
			try
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					CenterToParent();
					_currentUser = MainHost.Instance.Project.SettingsGeneral.CurrentUser;

					await InitiallyFillLists();
					await FillItemToControls();

					pageSelectorControl.EffectiveListBox?.BindToTabControl(tabControl);
					PerformUpdateUI(null);
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		/// <summary>The LDAP login settings are written and stored when the dialog is closed.</summary>
		private async void UserManagementForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					await FillControlsToItem();
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private void InitializeComponent()
		{
			buttonClose = new MySimpleButton();
			pageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
			tabControl = new MyHelperXtraTabControl();
			usersTabPage = new MyHelperXtraTabPage();
			groupsTabPage = new MyHelperXtraTabPage();
			ldapTabPage = new MyHelperXtraTabPage();
			usersContent = new UserManagementUsersContentControl();
			groupsContent = new UserManagementGroupsContentControl();
			ldapContent = new UserManagementLdapContentControl();
			var bottomPanel = new FormBottomPanel();
			SuspendLayout();

			buttonClose.DialogResult = DialogResult.Cancel;
			buttonClose.Dock = DockStyle.Right;
			buttonClose.Name = "buttonClose";
			buttonClose.Size = new System.Drawing.Size(93, 26);
			buttonClose.Text = "SCHLIESSEN";

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Padding = new Padding(9);
			bottomPanel.Size = new System.Drawing.Size(784, 44);
			bottomPanel.Controls.Add(buttonClose);

			pageSelectorControl.Dock = DockStyle.Left;
			pageSelectorControl.Name = "pageSelectorControl";
			pageSelectorControl.Size = new System.Drawing.Size(151, 500);

			usersContent.Dock = DockStyle.Fill;
			groupsContent.Dock = DockStyle.Fill;
			ldapContent.Dock = DockStyle.Fill;
			usersTabPage.Text = "Benutzer";
			usersTabPage.Controls.Add(usersContent);
			groupsTabPage.Text = "Gruppen";
			groupsTabPage.Controls.Add(groupsContent);
			ldapTabPage.Text = "LDAP";
			ldapTabPage.Controls.Add(ldapContent);

			tabControl.Dock = DockStyle.Fill;
			tabControl.Name = "tabControl";
			tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { usersTabPage, groupsTabPage, ldapTabPage });
			tabControl.SelectedTabPage = usersTabPage;

			ClientSize = new System.Drawing.Size(784, 561);
			Controls.Add(tabControl);
			Controls.Add(pageSelectorControl);
			Controls.Add(bottomPanel);
			MinimumSize = new System.Drawing.Size(640, 480);
			Name = "UserManagementForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Benutzerverwaltung";
			Load += UserManagementForm_Load;
			FormClosing += UserManagementForm_FormClosing;
			ResumeLayout(false);
		}
	}
}
