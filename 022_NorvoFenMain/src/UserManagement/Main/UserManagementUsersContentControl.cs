/*
 * Lists every project user, inactive ones included, in a grouped grid where several rows can be
 * selected, and creates, edits or deletes users through three buttons. Initialize must be called
 * with the owning form before editing or deleting, because both read its current user and refresh
 * its group member list. Users come from the project's user manager and are wrapped as grid rows.
 * Every selection or focus change reruns the UI update, which enables or disables the Edit and
 * Delete buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UserManagement.User;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Properties;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.UserManagement.Main
{
    public partial class UserManagementUsersContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Owning form, set only by Initialize and null until then; edit and delete read its
        /// current user and call its FillGroupMembersList.
        /// </summary>
        private UserManagementForm _owner;

        public UserManagementUsersContentControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Skipped in design mode; at runtime the panel's grid visibility comes from a
                // configuration value.
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public void Initialize(UserManagementForm owner)
        {
            this._owner = owner;

            this.usersGridView.Init();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // When the controller's check refuses the update, the buttons keep their previous
            // enabled state.
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // Edit needs exactly one selected row because its handler reads GetSelectedRows()[0];
            // Delete works on any count above zero, so with 3 rows selected Delete is enabled and
            // Edit is disabled.
            this.buttonEditUser.Enabled = this.usersGridView.SelectedRowsCount == 1;
            this.buttonDeleteUser.Enabled = this.usersGridView.SelectedRowsCount > 0;
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            this.fillUsersList();
        }

        internal void fillUsersList()
        {
            // IncludeInactive keeps inactive users in the list; RowCellStyle shows them in red.
            List<WebUser> users = MainHost.Instance.Project.UserManager.GetAllUsers(UserRetrieveActiveMode.IncludeInactive);
            List<UserWrapper> wrappedUsers = new List<UserWrapper>();
            // A null result still binds an empty array, so the grid never gets a null data source.
            if (users != null)
            {
                wrappedUsers.AddRange(users.Select((WebUser user) =>
                {
                    return new UserWrapper(user);
                }));
            }

            // The whole data source is replaced, so callers rerun this after each store or delete
            // to show the change.
            this.usersGridControl.DataSource = wrappedUsers.ToArray();
        }

        private void usersGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            UserWrapper uw = (UserWrapper)this.usersGridView.GetRow(e.RowHandle);
            // Color.Empty leaves active users in the default colour; inactive users get red text.
            e.Appearance.ForeColor = uw.User.IsActive ? Color.Empty : Color.Red;
        }

        private void usersGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void usersGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void buttonNewUser_Click(object sender, EventArgs e)
        {
            // The new user exists only in memory and is stored only when the dialog returns OK;
            // Cancel discards it.
            WebUser newUser = new WebUser(MainHost.Instance.Project);

            using (UserEditForm form = new UserEditForm
            {
                User = newUser
            })
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    newUser.Store();
                    this.fillUsersList();
                    this.PerformUpdateUI(null);
                }
            }
        }

        private void buttonEditUser_Click(object sender, EventArgs e)
        {
            // Relies on the button being enabled only when exactly one row is selected, so the
            // first selected handle is the user to edit.
            UserWrapper wrappedUser = (UserWrapper)this.usersGridView.GetRow(this.usersGridView.GetSelectedRows()[0]);
            WebUser user = wrappedUser.User;
            // The dialog edits a clone, so Cancel leaves the original untouched; on OK every field
            // is copied back and then stored.
            WebUser copyUser = (WebUser)user.Clone(user.WebProject, StoreInformation.All);

            using (UserEditForm form = new UserEditForm
            {
                User = copyUser
            })
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    user.CopyFrom(copyUser, StoreInformation.All);
                    user.Store();
                    this.fillUsersList();
                    this._owner.FillGroupMembersList();
                    this.PerformUpdateUI(null);
                }
            }
        }

        private void buttonDeleteUser_Click(object sender, EventArgs e)
        {
            this.doDeleteUsers(this.usersGridView);
        }

        internal void doDeleteUsers(MyGridView gridView)
        {
            // The default button is No (Button2), and any answer other than Yes returns before
            // anything is deleted.
            if (MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = Resources.Str_UIUserManagement_ConfirmDeleteUser,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, Resources.SR_DeleteUser)
            .SetButtonText(DialogResult.No, Resources.SR_Cancel)) != DialogResult.Yes)
            {
                return;
            }

            bool userIsCurrentUser = false;
            bool deletedSomeone = false;

            // Handles are read once before the loop; the grid is rebound only after every deletion
            // is done.
            int[] selectedRows = gridView.GetSelectedRows();
            foreach (int rowHandle in selectedRows)
            {
                UserWrapper uw = (UserWrapper)gridView.GetRow(rowHandle);
                //Are we deleting our current user?
                if (ZetaShortPaths.ZspExtensions.EqualsNoCase(this._owner._currentUser.SamName, uw.User.SamName))
                {
                    //Step over it
                    userIsCurrentUser = true;
                    continue;
                }

                // Skipping the current user still lets the other selected users be deleted.
                deletedSomeone = true;
                uw.User.Delete();
            }

            // The lists are refreshed only if at least one user was deleted; for example, with two
            // users selected, one of them the current user, one is deleted, the lists refresh and
            // the warning appears.
            if (deletedSomeone)
            {
                this.fillUsersList();
                this._owner.FillGroupMembersList();
            }

            this.PerformUpdateUI(null);


            if (userIsCurrentUser)
            {
                // The warning appears once, after the refresh, however the selection was made up.
                MainHost.Instance.MessageBoxShow(this, Resources.Str_UIUserManagement_CannotRemoveCurrentUser, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void usersListView_DoubleClick(object sender, EventArgs e)
        {
            // Updating first makes Edit's Enabled match the current selection, so a double-click
            // opens the editor only when exactly one row is selected.
            this.PerformUpdateUI(null);
            if (this.buttonEditUser.Enabled)
            {
                this.buttonEditUser.PerformClick();
            }
        }
    }
}
