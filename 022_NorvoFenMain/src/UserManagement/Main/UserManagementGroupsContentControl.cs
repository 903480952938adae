/*
 * Shows the project's user groups in an upper grid and, below it, the members of the one group
 * that is selected. Groups come from the project's user manager and are wrapped in GroupWrapper
 * rows; members come from the selected group's Users and are wrapped in UserWrapper rows. A change
 * of focus or selection in the groups grid updates the button states and then rebuilds the members
 * grid. The button states are worked out in DoUpdateUI from how many rows each grid has selected.
 * Edits go to a clone that is copied back and stored only when the dialog returns OK, and after
 * each change the affected list is rebuilt from the data rather than patched. Initialize must run
 * before the member handlers, because they reach the owning form through _owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.Main.UserManagement.Group;
using NorvoFen.Main.UserManagement.User;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.Main.UserManagement.Main
{
    /// <summary>
    /// Holds the groups and members grids and their buttons, and relies on the owning
    /// UserManagementForm for the users list refresh, user deletion and the current user.
    /// </summary>
    public class UserManagementGroupsContentControl : DevExpressXtraUserControlBase
    {
        #region Fields Methods

        /// <summary>
        /// Assigned only by Initialize and null before it; the member edit, delete and remove
        /// handlers dereference it.
        /// </summary>
        private UserManagementForm _owner;

        #endregion

        #region Designer Fields

        private IContainer components = null;
        /// <summary>
        /// Multi-select grid whose view is grouped by the Category column: GroupCount is 1 and
        /// gridColumn5 is the first sort column, so the grid holds group rows as well as data rows.
        /// </summary>
        private MyGridControl groupsGridControl;
        private MyGridView groupsGridView;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn roleGridColumn;
        private MySimpleButton buttonNewGroup;
        private MySimpleButton buttonEditGroup;
        private MySimpleButton buttonDeleteGroup;
        /// <summary>
        /// Grouped by gridColumn1 (Category) in the same way, but that column is not set visible.
        /// </summary>
        private MyGridControl groupMembersGridControl;
        private MyGridView groupMembersGridView;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private MyLabelControl label2;
        private MySimpleButton buttonAddExistingUser;
        private MySimpleButton buttonEditGroupMember;
        private MySimpleButton buttonDeleteGroupMember;
        private MySimpleButton buttonRemoveUserFromGroup;
        private MyNormalTablePanel myNormalTablePanel1;

        #endregion

        #region Constructors Destructor

        public UserManagementGroupsContentControl()
        {
            InitializeComponent();

            // The configuration is read only at run time, so the designer can build the control
            // without the application host.
            if (!DesignModeHelper.IsDesignMode)
            {
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the owner and initializes both grid views, so this must run before the user can
        /// trigger any handler.
        /// </summary>
        public void Initialize(UserManagementForm owner)
        {
            _owner = owner;

            groupsGridView.Init();
            groupMembersGridView.Init();
        }

        #endregion

        #region Methods Overridden

        /// <summary>
        /// Returns early when the controller refuses the update. Edit buttons need exactly one
        /// selected row, while delete, add and remove need at least one. For example, with two
        /// groups selected, delete and add are enabled but edit is disabled.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // Update state of buttons.

            buttonEditGroup.Enabled = groupsGridView.SelectedRowsCount == 1;
            buttonDeleteGroup.Enabled = groupsGridView.SelectedRowsCount > 0;

            buttonEditGroupMember.Enabled = groupMembersGridView.SelectedRowsCount == 1;
            buttonDeleteGroupMember.Enabled = groupMembersGridView.SelectedRowsCount > 0;

            buttonAddExistingUser.Enabled = groupsGridView.SelectedRowsCount > 0;
            buttonRemoveUserFromGroup.Enabled = groupMembersGridView.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Fills only the groups grid; the members grid is filled later, by the selection handlers.
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            fillGroupsList();
        }

        #endregion

        #region Methods Private

        /// <summary>
        /// A null collection from the user manager gives an empty grid, not an error. Each call
        /// replaces the DataSource with a new array, so any wrappers held from an earlier fill are
        /// no longer shown.
        /// </summary>
        private void fillGroupsList()
        {
            WebUserGroupCollection userGroups = MainHost.Instance.Project.UserManager.GetAllUserGroups();

            List<GroupWrapper> entries = new List<GroupWrapper>();
            if (userGroups != null)
            {
                entries.AddRange(userGroups.Select(group => new GroupWrapper(group)));
            }
            groupsGridControl.DataSource = entries.ToArray();
        }

        /// <summary>
        /// Members are listed only when exactly one row is selected and that row is a data row, not
        /// a category group row. In any other case, such as two groups selected, the grid is set to
        /// an empty array even though the add button stays enabled.
        /// </summary>
        internal void fillGroupMembersList()
        {
            List<UserWrapper> members = new List<UserWrapper>();
            if (groupsGridView.SelectedRowsCount == 1 && !groupsGridView.IsGroupRow(groupsGridView.GetSelectedRows()[0]))
            {
                GroupWrapper listViewItem = (GroupWrapper)groupsGridView.GetRow(groupsGridView.GetSelectedRows()[0]);
                WebUserGroup userGroup = listViewItem.Group;

                IEnumerable<WebUser> userWebUsers = userGroup.Users;

                if (userWebUsers != null)
                {
                    members.AddRange(userWebUsers.Select(user => new UserWrapper(user)));
                }
            }
            groupMembersGridControl.DataSource = members.ToArray();
        }

        /// <summary>
        /// Draws inactive groups in red; Color.Empty keeps the skin's default colour for active
        /// ones.
        /// </summary>
        private void groupsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GroupWrapper groupWrapper = (GroupWrapper)groupsGridView.GetRow(e.RowHandle);
            e.Appearance.ForeColor = groupWrapper.Group.IsActive ? Color.Empty : Color.Red;
        }

        /// <summary>
        /// The focus and selection handlers both run the UI update first and then rebuild the
        /// members for the new selection.
        /// </summary>
        private void groupsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
            fillGroupMembersList();
        }

        private void groupsGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
            fillGroupMembersList();
        }

        private void groupMembersGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            UserWrapper userWrapper = (UserWrapper)groupMembersGridView.GetRow(e.RowHandle);
            e.Appearance.ForeColor = userWrapper.User.IsActive ? Color.Empty : Color.Red;
        }

        /// <summary>
        /// A change in the members grid affects only the button states, so no list is reloaded.
        /// </summary>
        private void groupMembersGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void groupMembersGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// The new group is bound to the current project but stored only when the dialog returns
        /// OK; on cancel it is simply dropped.
        /// </summary>
        private void buttonNewUserGroup_Click(object sender, EventArgs e)
        {
            WebUserGroup userGroup = new WebUserGroup(MainHost.Instance.Project);
            using (UserGroupEditForm form = new UserGroupEditForm { UserGroup = userGroup })
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    userGroup.Store();

                    fillGroupsList();

                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Reads selected row 0, which relies on the edit button being enabled only for a single
        /// selection. The dialog edits a full clone, so cancelling leaves the original group
        /// untouched; on OK every stored field is copied back before Store.
        /// </summary>
        private void buttonEditUserGroup_Click(object sender, EventArgs e)
        {
            GroupWrapper groupWrapper = (GroupWrapper)groupsGridView.GetRow(groupsGridView.GetSelectedRows()[0]);

            WebUserGroup oldUserGroup = groupWrapper.Group;
            WebUserGroup newUserGroup = oldUserGroup.Clone(StoreInformation.All) as WebUserGroup;
            using (
                UserGroupEditForm form = new UserGroupEditForm
                                         {
                                             UserGroup = newUserGroup
                                         })
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    oldUserGroup.CopyFrom(newUserGroup, StoreInformation.All);

                    oldUserGroup.Store();

                    fillGroupsList();

                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Any selected group with users, or any with permissions, blocks deletion of the whole
        /// selection. The users warning is checked first, so a selection with both problems shows
        /// only that one. The scan stops early once both flags are set.
        /// </summary>
        private void buttonDeleteUserGroup_Click(object sender, EventArgs e)
        {
            using (new WaitCursor(this))
            {
                bool hasUsers = false;
                bool hasPermissions = false;

                // Check preconditions.

                foreach (int selectedRow in groupsGridView.GetSelectedRows())
                {
                    GroupWrapper listViewItDataRowViewem = (GroupWrapper)groupsGridView.GetRow(selectedRow);

                    if (listViewItDataRowViewem.Group.HasUsers)
                    {
                        hasUsers = true;
                    }
                    if (listViewItDataRowViewem.Group.HasPermissions)
                    {
                        hasPermissions = true;
                    }
                    if (hasUsers && hasPermissions)
                    {
                        break;
                    }
                }

                if (hasUsers)
                {
                    MainHost.Instance.MessageBoxShow(
                        this,
                        Resources.Str_UIUserManagement_RemoveTheUsersFirstThenTryAgain,
                        RuntimeBaseConfiguration.ApplicationTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (hasPermissions)
                {
                    MainHost.Instance.MessageBoxShow(
                        this,
                        Resources.Str_UIUserManagement_RemoveThePermissionsFirstThenTryAgain,
                        RuntimeBaseConfiguration.ApplicationTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Get confirmation.

                if (MainHost.Instance.MessageBoxShow(

                       new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
                                                   {
                                                       Owner = this,
                                                       Text = Resources.Str_UIUserManagement_ConfirmDeleteUserGroup,
                                                       Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                                       Buttons = MessageBoxButtons.YesNo,
                                                       Icon = MessageBoxIcon.Question,
                                                       DefaultButton = MessageBoxDefaultButton.Button2
                                                   }
                                                   .SetButtonText(DialogResult.Yes, Resources.SR_DeleteGroups)
                                                   .SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes)
                {
                    // The selected rows are read again after the confirmation, and every selected
                    // group is deleted before the list is rebuilt a single time.
                    foreach (int selectedRow in groupsGridView.GetSelectedRows())
                    {
                        GroupWrapper listViewItem = (GroupWrapper)groupsGridView.GetRow(selectedRow);

                        listViewItem.Group.Delete();
                    }

                    fillGroupsList();

                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Clones the user within its own WebProject and copies the clone back only on OK. Both
        /// this members list and the owner's users list are then refreshed, because the same user
        /// is shown in both.
        /// </summary>
        private void buttonEditGroupMember_Click(object sender, EventArgs e)
        {
            UserWrapper selectedUserWrapper = (UserWrapper)groupMembersGridView.GetRow(groupMembersGridView.GetSelectedRows()[0]);

            WebUser oldUser = selectedUserWrapper.User;
            WebUser newUser = oldUser.Clone(oldUser.WebProject, StoreInformation.All) as WebUser;
            using (
                UserEditForm form = new UserEditForm
                                    {
                                        User = newUser
                                    })
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    oldUser.CopyFrom(newUser);
                    oldUser.Store();

                    fillGroupMembersList();

                    _owner.FillUsersList();
                    PerformUpdateUI();
                }
            }
        }

        private void buttonDeleteGroupMember_Click(object sender, EventArgs e)
        {
            // The owner reads the selection from the view it is given, so deletion logic is shared
            // with the owner.
            _owner.doDeleteUsers(groupMembersGridView);
        }

        /// <summary>
        /// Updating the UI first makes Enabled match the current selection, so the edit runs only
        /// when exactly one member is selected.
        /// </summary>
        private void userGroupMembersListView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();

            if (buttonEditGroupMember.Enabled)
            {
                buttonEditGroupMember.PerformClick();
            }
        }

        /// <summary>
        /// Every selected group is passed to the selection form. Each chosen user is then added to
        /// each of these groups, so 2 users and 3 groups give 6 AddToGroup calls. The members list
        /// is rebuilt only if some user was chosen, and it still shows members only for a single
        /// selected group.
        /// </summary>
        private void buttonAddExistingUser_Click(object sender, EventArgs e)
        {
            using (UserSelectionForm userSelectionForm = new UserSelectionForm())
            {
                WebUserGroupCollection collectionUserGroups = new WebUserGroupCollection();
                collectionUserGroups.AddRange(
                    groupsGridView.GetSelectedRows().Select(item => ((GroupWrapper)groupsGridView.GetRow(item))).Select(userGroup => userGroup.Group));

                userSelectionForm.Initialize(collectionUserGroups);

                if (userSelectionForm.ShowDialog(this) == DialogResult.OK)
                {
                    WebUser[] selectedUsers = userSelectionForm.SelectedUsers.ToArray();
                    if (selectedUsers.Any())
                    {
                        foreach (WebUser selectedUser in selectedUsers)
                        {
                            foreach (WebUserGroup userGroup in collectionUserGroups)
                            {
                                selectedUser.AddToGroup(userGroup);
                            }
                        }

                        fillGroupMembersList();
                    }

                    // Repaints the control, whether or not any user was chosen.
                    Update();
                }
            }
        }

        /// <summary>
        /// Asks first, with No as the default. Each selected member is then removed from each
        /// selected group, except the current user, who is skipped and reported in a warning after
        /// the loop.
        /// </summary>
        private void buttonRemoveUserFromGroup_Click(object sender, EventArgs e)
        {
            DialogResult result = MainHost.Instance.MessageBoxShow(

                new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
                                    {
                                        Owner = this,
                                        Text = Resources.Str_UIUserManagement_ConfirmRemoveUsersFromGroup,
                                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                        Buttons = MessageBoxButtons.YesNo,
                                        Icon = MessageBoxIcon.Question,
                                        DefaultButton = MessageBoxDefaultButton.Button2
                                    }
                                    .SetButtonText(DialogResult.Yes, Resources.SR_RemoveUsers)
                                    .SetButtonText(DialogResult.No, Resources.SR_Cancel));

            if (result != DialogResult.Yes)
            {
                return;
            }

            using (new WaitCursor(this))
            {
                bool needRefreshUsers = false;
                bool tryToRemoveCurrentUser = false;

                foreach (int selectedGroupIndex in groupsGridView.GetSelectedRows())
                {
                    GroupWrapper listViewItem = (GroupWrapper)groupsGridView.GetRow(selectedGroupIndex);

                    foreach (int selectedUserIndex in groupMembersGridView.GetSelectedRows())
                    {
                        UserWrapper selectedUserWrapper = (UserWrapper)groupMembersGridView.GetRow(selectedUserIndex);

                        // Matching is by SamName with EqualsNoCase, so a name that differs only in
                        // letter case still counts as the current user.
                        if (_owner._currentUser.SamName.EqualsNoCase(selectedUserWrapper.User.SamName))
                        {
                            tryToRemoveCurrentUser = true;
                            continue;
                        }
                        needRefreshUsers = true;
                        listViewItem.Group.RemoveUser(selectedUserWrapper.User);
                    }
                }

                // The members list is rebuilt only if at least one removal happened; the button
                // states are updated in every case.
                if (needRefreshUsers)
                {
                    fillGroupMembersList();
                }

                PerformUpdateUI();

                if (tryToRemoveCurrentUser)
                {
                    MainHost.Instance.MessageBoxShow(
                        this,
                        Resources.Str_UIUserManagement_CannotRemoveCurrentUser,
                        RuntimeBaseConfiguration.ApplicationTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Same pattern as the members grid: the group is edited only when exactly one group is
        /// selected after the UI update.
        /// </summary>
        private void userGroupsListView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();

            if (buttonEditGroup.Enabled)
            {
                buttonEditGroup.PerformClick();
            }
        }

        #endregion

        #region Methods Overridden

        /// <summary>
        /// Disposes the designer container when it is present, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out a two-column table: column 0 stretches for the grids and column 1 sizes to fit
        /// the buttons. The groups grid spans rows 0–3, where the relative row 3 takes 65 of the
        /// spare height. The label sits in row 4, and the members grid spans rows 5–9, with row 9
        /// taking 35. Both views are read-only and multi-select. The event handlers used by this
        /// control are wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            groupsGridControl = new MyGridControl();
            groupsGridView = new MyGridView();
            gridColumn5 = new GridColumn();
            gridColumn6 = new GridColumn();
            roleGridColumn = new GridColumn();
            buttonNewGroup = new MySimpleButton();
            buttonEditGroup = new MySimpleButton();
            buttonDeleteGroup = new MySimpleButton();
            groupMembersGridControl = new MyGridControl();
            groupMembersGridView = new MyGridView();
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            label2 = new MyLabelControl();
            buttonAddExistingUser = new MySimpleButton();
            buttonEditGroupMember = new MySimpleButton();
            buttonDeleteGroupMember = new MySimpleButton();
            buttonRemoveUserFromGroup = new MySimpleButton();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)groupsGridControl).BeginInit();
            ((ISupportInitialize)groupsGridView).BeginInit();
            ((ISupportInitialize)groupMembersGridControl).BeginInit();
            ((ISupportInitialize)groupMembersGridView).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupsGridControl
            // 
            myNormalTablePanel1.SetColumn(groupsGridControl, 0);
            groupsGridControl.Dock = DockStyle.Fill;
            groupsGridControl.Font = new Font("Segoe UI", 10F);
            groupsGridControl.Location = new Point(0, 0);
            groupsGridControl.MainView = groupsGridView;
            groupsGridControl.Margin = new Padding(0, 0, 4, 12);
            groupsGridControl.Name = "groupsGridControl";
            myNormalTablePanel1.SetRow(groupsGridControl, 0);
            myNormalTablePanel1.SetRowSpan(groupsGridControl, 4);
            groupsGridControl.Size = new Size(342, 222);
            groupsGridControl.TabIndex = 0;
            groupsGridControl.ViewCollection.AddRange(new BaseView[] { groupsGridView });
            // 
            // groupsGridView
            // 
            groupsGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
            groupsGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
            groupsGridView.BorderStyle = BorderStyles.Simple;
            groupsGridView.Columns.AddRange(new GridColumn[] { gridColumn5, gridColumn6, roleGridColumn });
            groupsGridView.DetailHeight = 297;
            groupsGridView.EmptyText = "Keine Elemente";
            groupsGridView.FocusRectStyle = DrawFocusRectStyle.None;
            groupsGridView.GridControl = groupsGridControl;
            groupsGridView.GroupCount = 1;
            groupsGridView.GroupFormat = "{1}";
            groupsGridView.Name = "groupsGridView";
            groupsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            groupsGridView.OptionsBehavior.Editable = false;
            groupsGridView.OptionsCustomization.AllowColumnMoving = false;
            groupsGridView.OptionsCustomization.AllowFilter = false;
            groupsGridView.OptionsCustomization.AllowGroup = false;
            groupsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            groupsGridView.OptionsEditForm.PopupEditFormWidth = 700;
            groupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            groupsGridView.OptionsSelection.MultiSelect = true;
            groupsGridView.OptionsSelection.UseIndicatorForSelection = false;
            groupsGridView.OptionsView.EnableAppearanceEvenRow = true;
            groupsGridView.OptionsView.EnableAppearanceOddRow = true;
            groupsGridView.OptionsView.ShowGroupPanel = false;
            groupsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            groupsGridView.OptionsView.ShowIndicator = false;
            groupsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            groupsGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(gridColumn5, ColumnSortOrder.Ascending) });
            groupsGridView.RowCellStyle += new RowCellStyleEventHandler(groupsGridView_RowCellStyle);
            groupsGridView.SelectionChanged += new SelectionChangedEventHandler(groupsGridView_SelectionChanged);
            groupsGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(groupsGridView_FocusedRowChanged);
            groupsGridView.DoubleClick += new EventHandler(userGroupsListView_DoubleClick);
            // 
            // gridColumn5
            // 
            gridColumn5.Caption = "Category";
            gridColumn5.FieldName = "Category";
            gridColumn5.MinWidth = 17;
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 2;
            gridColumn5.Width = 66;
            // 
            // gridColumn6
            // 
            gridColumn6.Caption = "Name";
            gridColumn6.FieldName = "Name";
            gridColumn6.MinWidth = 17;
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 0;
            gridColumn6.Width = 36;
            // 
            // roleGridColumn
            // 
            roleGridColumn.Caption = "Rolle";
            roleGridColumn.FieldName = "Role";
            roleGridColumn.MinWidth = 17;
            roleGridColumn.Name = "roleGridColumn";
            roleGridColumn.OptionsColumn.FixedWidth = true;
            roleGridColumn.Visible = true;
            roleGridColumn.VisibleIndex = 1;
            roleGridColumn.Width = 131;
            // 
            // buttonNewGroup
            // 
            buttonNewGroup.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonNewGroup.Appearance.Options.UseFont = true;
            buttonNewGroup.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonNewGroup.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonNewGroup, 1);
            buttonNewGroup.Dock = DockStyle.Fill;
            buttonNewGroup.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNewGroup.InternalCaptionOffset = new Point(0, 0);
            buttonNewGroup.InternalImageOffset = new Point(0, 0);
            buttonNewGroup.Location = new Point(346, 0);
            buttonNewGroup.Margin = new Padding(0, 0, 0, 4);
            buttonNewGroup.Name = "buttonNewGroup";
            myNormalTablePanel1.SetRow(buttonNewGroup, 0);
            buttonNewGroup.Size = new Size(103, 26);
            buttonNewGroup.TabIndex = 1;
            buttonNewGroup.Text = "&NEU";
            buttonNewGroup.WantDrawFocusRectangle = true;
            buttonNewGroup.Click += new EventHandler(buttonNewUserGroup_Click);
            // 
            // buttonEditGroup
            // 
            buttonEditGroup.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonEditGroup.Appearance.Options.UseFont = true;
            buttonEditGroup.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonEditGroup.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonEditGroup, 1);
            buttonEditGroup.Dock = DockStyle.Fill;
            buttonEditGroup.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonEditGroup.InternalCaptionOffset = new Point(0, 0);
            buttonEditGroup.InternalImageOffset = new Point(0, 0);
            buttonEditGroup.Location = new Point(346, 30);
            buttonEditGroup.Margin = new Padding(0, 0, 0, 4);
            buttonEditGroup.Name = "buttonEditGroup";
            myNormalTablePanel1.SetRow(buttonEditGroup, 1);
            buttonEditGroup.Size = new Size(103, 26);
            buttonEditGroup.TabIndex = 2;
            buttonEditGroup.Text = "&BEARBEITEN";
            buttonEditGroup.WantDrawFocusRectangle = true;
            buttonEditGroup.Click += new EventHandler(buttonEditUserGroup_Click);
            // 
            // buttonDeleteGroup
            // 
            buttonDeleteGroup.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonDeleteGroup.Appearance.Options.UseFont = true;
            buttonDeleteGroup.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonDeleteGroup.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonDeleteGroup, 1);
            buttonDeleteGroup.Dock = DockStyle.Fill;
            buttonDeleteGroup.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonDeleteGroup.InternalCaptionOffset = new Point(0, 0);
            buttonDeleteGroup.InternalImageOffset = new Point(0, 0);
            buttonDeleteGroup.Location = new Point(346, 60);
            buttonDeleteGroup.Margin = new Padding(0, 0, 0, 4);
            buttonDeleteGroup.Name = "buttonDeleteGroup";
            myNormalTablePanel1.SetRow(buttonDeleteGroup, 2);
            buttonDeleteGroup.Size = new Size(103, 26);
            buttonDeleteGroup.TabIndex = 3;
            buttonDeleteGroup.Text = "&LÖSCHEN";
            buttonDeleteGroup.WantDrawFocusRectangle = true;
            buttonDeleteGroup.Click += new EventHandler(buttonDeleteUserGroup_Click);
            // 
            // groupMembersGridControl
            // 
            myNormalTablePanel1.SetColumn(groupMembersGridControl, 0);
            groupMembersGridControl.Dock = DockStyle.Fill;
            groupMembersGridControl.Font = new Font("Segoe UI", 10F);
            groupMembersGridControl.Location = new Point(0, 254);
            groupMembersGridControl.MainView = groupMembersGridView;
            groupMembersGridControl.Margin = new Padding(0, 0, 4, 0);
            groupMembersGridControl.Name = "groupMembersGridControl";
            myNormalTablePanel1.SetRow(groupMembersGridControl, 5);
            myNormalTablePanel1.SetRowSpan(groupMembersGridControl, 5);
            groupMembersGridControl.Size = new Size(342, 197);
            groupMembersGridControl.TabIndex = 1;
            groupMembersGridControl.ViewCollection.AddRange(new BaseView[] { groupMembersGridView });
            // 
            // groupMembersGridView
            // 
            groupMembersGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
            groupMembersGridView.BorderStyle = BorderStyles.Simple;
            groupMembersGridView.Columns.AddRange(new GridColumn[] { gridColumn1, gridColumn2, gridColumn3, gridColumn4 });
            groupMembersGridView.DetailHeight = 297;
            groupMembersGridView.EmptyText = "Keine Elemente";
            groupMembersGridView.FocusRectStyle = DrawFocusRectStyle.None;
            groupMembersGridView.GridControl = groupMembersGridControl;
            groupMembersGridView.GroupCount = 1;
            groupMembersGridView.GroupFormat = "{1}";
            groupMembersGridView.Name = "groupMembersGridView";
            groupMembersGridView.OptionsBehavior.AutoExpandAllGroups = true;
            groupMembersGridView.OptionsBehavior.Editable = false;
            groupMembersGridView.OptionsCustomization.AllowColumnMoving = false;
            groupMembersGridView.OptionsCustomization.AllowFilter = false;
            groupMembersGridView.OptionsCustomization.AllowGroup = false;
            groupMembersGridView.OptionsCustomization.AllowQuickHideColumns = false;
            groupMembersGridView.OptionsEditForm.PopupEditFormWidth = 700;
            groupMembersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            groupMembersGridView.OptionsSelection.MultiSelect = true;
            groupMembersGridView.OptionsSelection.UseIndicatorForSelection = false;
            groupMembersGridView.OptionsView.EnableAppearanceEvenRow = true;
            groupMembersGridView.OptionsView.EnableAppearanceOddRow = true;
            groupMembersGridView.OptionsView.ShowGroupPanel = false;
            groupMembersGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            groupMembersGridView.OptionsView.ShowIndicator = false;
            groupMembersGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            groupMembersGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(gridColumn1, ColumnSortOrder.Ascending) });
            groupMembersGridView.RowCellStyle += new RowCellStyleEventHandler(groupMembersGridView_RowCellStyle);
            groupMembersGridView.SelectionChanged += new SelectionChangedEventHandler(groupMembersGridView_SelectionChanged);
            groupMembersGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(groupMembersGridView_FocusedRowChanged);
            groupMembersGridView.DoubleClick += new EventHandler(userGroupMembersListView_DoubleClick);
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Category";
            gridColumn1.FieldName = "Category";
            gridColumn1.MinWidth = 17;
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Width = 66;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Name";
            gridColumn2.FieldName = "Name";
            gridColumn2.MinWidth = 17;
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 0;
            gridColumn2.Width = 44;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Anmeldename";
            gridColumn3.FieldName = "LoginName";
            gridColumn3.MinWidth = 17;
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 1;
            gridColumn3.Width = 44;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "E-Mail";
            gridColumn4.FieldName = "EMail";
            gridColumn4.MinWidth = 17;
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 2;
            gridColumn4.Width = 44;
            // 
            // label2
            // 
            label2.Appearance.Font = new Font("Segoe UI", 10F);
            label2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            label2.Appearance.Options.UseFont = true;
            label2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label2, 0);
            myNormalTablePanel1.SetColumnSpan(label2, 2);
            label2.IsGrayed = false;
            label2.Location = new Point(0, 234);
            label2.Margin = new Padding(0, 0, 0, 3);
            label2.Name = "label2";
            myNormalTablePanel1.SetRow(label2, 4);
            label2.Size = new Size(267, 17);
            label2.TabIndex = 0;
            label2.Text = "&Mitglieder der ausgewählten Benutzergruppe:";
            // 
            // buttonAddExistingUser
            // 
            buttonAddExistingUser.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonAddExistingUser.Appearance.Options.UseFont = true;
            buttonAddExistingUser.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonAddExistingUser.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonAddExistingUser, 1);
            buttonAddExistingUser.Dock = DockStyle.Fill;
            buttonAddExistingUser.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonAddExistingUser.InternalCaptionOffset = new Point(0, 0);
            buttonAddExistingUser.InternalImageOffset = new Point(0, 0);
            buttonAddExistingUser.Location = new Point(346, 314);
            buttonAddExistingUser.Margin = new Padding(0, 0, 0, 4);
            buttonAddExistingUser.Name = "buttonAddExistingUser";
            myNormalTablePanel1.SetRow(buttonAddExistingUser, 7);
            buttonAddExistingUser.Size = new Size(103, 26);
            buttonAddExistingUser.TabIndex = 4;
            buttonAddExistingUser.Text = "&HINZUFÜGEN";
            buttonAddExistingUser.WantDrawFocusRectangle = true;
            buttonAddExistingUser.Click += new EventHandler(buttonAddExistingUser_Click);
            // 
            // buttonEditGroupMember
            // 
            buttonEditGroupMember.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonEditGroupMember.Appearance.Options.UseFont = true;
            buttonEditGroupMember.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonEditGroupMember.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonEditGroupMember, 1);
            buttonEditGroupMember.Dock = DockStyle.Fill;
            buttonEditGroupMember.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonEditGroupMember.InternalCaptionOffset = new Point(0, 0);
            buttonEditGroupMember.InternalImageOffset = new Point(0, 0);
            buttonEditGroupMember.Location = new Point(346, 254);
            buttonEditGroupMember.Margin = new Padding(0, 0, 0, 4);
            buttonEditGroupMember.Name = "buttonEditGroupMember";
            myNormalTablePanel1.SetRow(buttonEditGroupMember, 5);
            buttonEditGroupMember.Size = new Size(103, 26);
            buttonEditGroupMember.TabIndex = 2;
            buttonEditGroupMember.Text = "B&EARBEITEN";
            buttonEditGroupMember.WantDrawFocusRectangle = true;
            buttonEditGroupMember.Click += new EventHandler(buttonEditGroupMember_Click);
            // 
            // buttonDeleteGroupMember
            // 
            buttonDeleteGroupMember.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonDeleteGroupMember.Appearance.Options.UseFont = true;
            buttonDeleteGroupMember.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonDeleteGroupMember.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonDeleteGroupMember, 1);
            buttonDeleteGroupMember.Dock = DockStyle.Fill;
            buttonDeleteGroupMember.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonDeleteGroupMember.InternalCaptionOffset = new Point(0, 0);
            buttonDeleteGroupMember.InternalImageOffset = new Point(0, 0);
            buttonDeleteGroupMember.Location = new Point(346, 284);
            buttonDeleteGroupMember.Margin = new Padding(0, 0, 0, 4);
            buttonDeleteGroupMember.Name = "buttonDeleteGroupMember";
            myNormalTablePanel1.SetRow(buttonDeleteGroupMember, 6);
            buttonDeleteGroupMember.Size = new Size(103, 26);
            buttonDeleteGroupMember.TabIndex = 3;
            buttonDeleteGroupMember.Text = "L&ÖSCHEN";
            buttonDeleteGroupMember.WantDrawFocusRectangle = true;
            buttonDeleteGroupMember.Click += new EventHandler(buttonDeleteGroupMember_Click);
            // 
            // buttonRemoveUserFromGroup
            // 
            buttonRemoveUserFromGroup.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonRemoveUserFromGroup.Appearance.Options.UseFont = true;
            buttonRemoveUserFromGroup.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonRemoveUserFromGroup.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonRemoveUserFromGroup, 1);
            buttonRemoveUserFromGroup.Dock = DockStyle.Fill;
            buttonRemoveUserFromGroup.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonRemoveUserFromGroup.InternalCaptionOffset = new Point(0, 0);
            buttonRemoveUserFromGroup.InternalImageOffset = new Point(0, 0);
            buttonRemoveUserFromGroup.Location = new Point(346, 344);
            buttonRemoveUserFromGroup.Margin = new Padding(0, 0, 0, 4);
            buttonRemoveUserFromGroup.Name = "buttonRemoveUserFromGroup";
            myNormalTablePanel1.SetRow(buttonRemoveUserFromGroup, 8);
            buttonRemoveUserFromGroup.Size = new Size(103, 26);
            buttonRemoveUserFromGroup.TabIndex = 5;
            buttonRemoveUserFromGroup.Text = "E&NTFERNEN";
            buttonRemoveUserFromGroup.WantDrawFocusRectangle = true;
            buttonRemoveUserFromGroup.Click += new EventHandler(buttonRemoveUserFromGroup_Click);
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F)
            });
            myNormalTablePanel1.Controls.Add(groupsGridControl);
            myNormalTablePanel1.Controls.Add(groupMembersGridControl);
            myNormalTablePanel1.Controls.Add(buttonEditGroup);
            myNormalTablePanel1.Controls.Add(buttonNewGroup);
            myNormalTablePanel1.Controls.Add(buttonDeleteGroup);
            myNormalTablePanel1.Controls.Add(label2);
            myNormalTablePanel1.Controls.Add(buttonRemoveUserFromGroup);
            myNormalTablePanel1.Controls.Add(buttonAddExistingUser);
            myNormalTablePanel1.Controls.Add(buttonEditGroupMember);
            myNormalTablePanel1.Controls.Add(buttonDeleteGroupMember);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 65F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 35F)
            });
            myNormalTablePanel1.Size = new Size(449, 451);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // UserManagementGroupsContentControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "UserManagementGroupsContentControl";
            Size = new Size(449, 451);
            ((ISupportInitialize)groupsGridControl).EndInit();
            ((ISupportInitialize)groupsGridView).EndInit();
            ((ISupportInitialize)groupMembersGridControl).EndInit();
            ((ISupportInitialize)groupMembersGridView).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
