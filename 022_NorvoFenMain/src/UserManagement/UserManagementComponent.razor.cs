/*
 * Backs a modal user-management dialog for the current project. It lists users, user groups, the
 * members of the focused group and Active Directory import configurations, and lets the user
 * create, edit, delete, clone and import them. The first parameter pass loads all four lists from
 * MainHost.Instance.Project. Each fill method rebuilds its row wrappers and focuses a preferred or
 * previously focused entity, falling back to the first row. Grid events write the focus and
 * selection fields, from which the computed selected* and can* properties are derived, and every
 * action stores its changes at once and sets hasSavedChanges. On close, the two LDAP
 * authentication fields are written back, and the modal closes with an Ok result only if something
 * was stored; otherwise it is cancelled.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using ZetaShortPaths;

// ReSharper disable LocalizableElement

namespace NorvoFen.Main.UserManagement
{
    public sealed partial class UserManagementComponent : IAsyncDisposable
    {
        #region State

        private DxGrid usersGrid;
        private DxGrid groupsGrid;
        private DxGrid groupMembersGrid;
        private DxGrid ldapConfigurationsGrid;

        /// <summary>
        /// Holds any exception thrown while loading in OnParametersSet, so the failure stays on the
        /// component instead of propagating out of the lifecycle method.
        /// </summary>
        private Exception loadException;
        /// <summary>
        /// Set on the first OnParametersSet so the lists load only once, although Blazor calls that
        /// method again whenever parameters are set.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Set by CloseAsync before the modal is closed. OnPopupClosed and DisposeAsync check it so
        /// the closing logic, including the LDAP save, runs only once.
        /// </summary>
        private bool didClose;

        /// <summary>
        ///   Whether we have saved new entries to users, groups or settings.
        /// </summary>
        private bool hasSavedChanges;

        /// <summary>
        /// While true, every can* property is false; it is set only around the Active Directory
        /// import.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Status text shown together with busy. ImportSelectedLdapConfigurationAsync swaps it
        /// during the import and restores this value in its finally block.
        /// </summary>
        private string busyText = "Bitte warten…";

        /// <summary>
        ///   The user that is logged in right now.
        ///   We will not allow to delete this user.
        /// </summary>
        private WebUser currentUser;

        /// <summary>
        /// Working copies of the two LDAP authentication settings, read once on load and written
        /// back by saveLdapSettings when the dialog closes.
        /// </summary>
        private string ldapServer;
        private string ldapBaseDn;

        /// <summary>
        /// Row wrappers rebuilt from scratch by the fill methods. The rows hold references to the
        /// live entities, so edits act on the project objects themselves.
        /// </summary>
        private List<UserRow> users = new List<UserRow>();
        private List<GroupRow> groups = new List<GroupRow>();
        private List<UserRow> groupMembers = new List<UserRow>();
        private List<LdapConfigurationRow> ldapConfigurations = new List<LdapConfigurationRow>();

        /// <summary>
        /// Raw selections as the grids report them. Null means no selection has been set yet, and
        /// then the selected* properties fall back to the focused row. The fill methods set these
        /// to a one-row list or an empty list, never to null.
        /// </summary>
        private IReadOnlyList<object> selectedUserItems;
        private IReadOnlyList<object> selectedGroupItems;
        private IReadOnlyList<object> selectedGroupMemberItems;
        private IReadOnlyList<object> selectedLdapConfigurationItems;

        /// <summary>
        /// Focused row per grid, used to restore focus after a list is rebuilt and as the selection
        /// fallback.
        /// </summary>
        private UserRow focusedUser;
        private GroupRow focusedGroup;
        private UserRow focusedGroupMember;
        private LdapConfigurationRow focusedLdapConfiguration;

        /// <summary>
        /// Modal instance this component runs in; CloseAsync closes it with an Ok or a cancel
        /// result.
        /// </summary>
        [CascadingParameter]
        private BlazoredModalInstance BlazoredModal { get; set; }

        /// <summary>
        /// Service used to open the edit, selection and message-box dialogs on top of this one.
        /// </summary>
        [Inject]
        private IModalService Modal { get; set; }

        #endregion State

        #region Selection

        /// <summary>
        /// A non-null selection wins even when it is empty, so [] gives no users even if a row is
        /// focused. Only a null selection uses the focused row, giving a one-element list, or an
        /// empty list when nothing is focused. Each read builds a new list.
        /// </summary>
        private IReadOnlyList<UserRow> selectedUsers =>
            this.selectedUserItems?.OfType<UserRow>().ToList() ??
            (this.focusedUser != null ? [this.focusedUser] : new List<UserRow>());

        private IReadOnlyList<GroupRow> selectedGroups =>
            this.selectedGroupItems?.OfType<GroupRow>().ToList() ??
            (this.focusedGroup != null ? [this.focusedGroup] : new List<GroupRow>());

        private IReadOnlyList<UserRow> selectedGroupMembers =>
            this.selectedGroupMemberItems?.OfType<UserRow>().ToList() ??
            (this.focusedGroupMember != null ? [this.focusedGroupMember] : new List<UserRow>());

        private IReadOnlyList<LdapConfigurationRow> selectedLdapConfigurations =>
            this.selectedLdapConfigurationItems?.OfType<LdapConfigurationRow>().ToList() ??
            (this.focusedLdapConfiguration != null ? [this.focusedLdapConfiguration] : new List<LdapConfigurationRow>());

        /// <summary>
        /// Edit, clone and import need exactly one selected row, while delete works on one or more;
        /// all actions are blocked while busy. Example: two selected users make canDeleteUsers true
        /// and canEditUser false.
        /// </summary>
        private bool canEditUser => this.selectedUsers.Count == 1 && !this.busy;
        private bool canDeleteUsers => this.selectedUsers.Count > 0 && !this.busy;
        private bool canEditGroup => this.selectedGroups.Count == 1 && !this.busy;
        private bool canDeleteGroups => this.selectedGroups.Count > 0 && !this.busy;
        private bool canAddExistingUserToGroups => this.selectedGroups.Count > 0 && !this.busy;
        private bool canEditGroupMember => this.selectedGroupMembers.Count == 1 && !this.busy;
        private bool canDeleteGroupMembers => this.selectedGroupMembers.Count > 0 && !this.busy;

        /// <summary>
        /// Needs at least one group and one member. fillGroupMembersList empties the member list
        /// and selection whenever zero or several groups are selected, which keeps this false in
        /// those cases.
        /// </summary>
        private bool canRemoveUsersFromGroups =>
            this.selectedGroups.Count > 0 && this.selectedGroupMembers.Count > 0 && !this.busy;

        private bool canEditLdapConfiguration => this.selectedLdapConfigurations.Count == 1 && !this.busy;
        private bool canCloneLdapConfiguration => this.selectedLdapConfigurations.Count == 1 && !this.busy;
        private bool canDeleteLdapConfigurations => this.selectedLdapConfigurations.Count > 0 && !this.busy;
        private bool canImportLdapConfiguration => this.selectedLdapConfigurations.Count == 1 && !this.busy;

        #endregion Selection

        #region Component events

        /// <summary>
        /// Loads all data on the first call only. The current user is read before the lists so
        /// deletes can exclude it. A failure in any step skips the remaining loads, and the
        /// exception is kept in loadException.
        /// </summary>
        protected override void OnParametersSet()
        {
            base.OnParametersSet();

            if (this.initialized)
            {
                return;
            }

            // Set before loading so a failed load is not retried on later parameter passes.
            this.initialized = true;

            try
            {
                this.currentUser = MainHost.Instance.Project.SettingsGeneral.CurrentUser;
                this.ldapServer = MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryUserAuthenticationLdapServer;
                this.ldapBaseDn = MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryUserAuthenticationLdapBaseDn;

                this.fillUsersList();
                this.fillGroupsList();
                this.fillLdapConfigurations();
            }
            catch (Exception ex)
            {
                this.loadException = ex;
            }
        }

        #endregion Component events

        #region Fill lists

        /// <summary>
        /// Rebuilds the user rows from all users, active or not. The row to focus is the preferred
        /// user if one is given, else the one focused before. Example: if user 7 was focused and
        /// has been deleted, no row matches and the first row is focused; an empty list leaves
        /// focus null and the selection empty.
        /// </summary>
        private void fillUsersList(WebUser preferredUser = null)
        {
            int? previousUserId = preferredUser != null ? preferredUser.ID : this.focusedUser?.User.ID;

            this.users = MainHost.Instance
                                 .Project
                                 .UserManager
                                 .GetAllUsers(UserRetrieveActiveMode.All)
                                 .Select(user => new UserRow(user))
                                 .ToList();

            // A null int? never equals a row ID, so with neither a preferred nor a previous user
            // the first row wins.
            this.focusedUser = this.users.FirstOrDefault(row => row.User.ID == previousUserId) ??
                               this.users.FirstOrDefault();

            // Any multi-selection is replaced by the focused row alone.
            this.selectedUserItems = this.focusedUser != null ? [this.focusedUser] : [];
        }

        /// <summary>
        /// Same pattern as fillUsersList, for groups. It ends by refilling the members, so the
        /// member grid follows the group focus set here.
        /// </summary>
        private void fillGroupsList(WebUserGroup preferredGroup = null)
        {
            int? previousGroupId = preferredGroup != null ? preferredGroup.ID : this.focusedGroup?.Group.ID;

            this.groups = MainHost.Instance
                                  .Project
                                  .UserManager
                                  .GetAllUserGroups()
                                  .Select(group => new GroupRow(group))
                                  .ToList();

            this.focusedGroup = this.groups.FirstOrDefault(row => row.Group.ID == previousGroupId) ??
                                this.groups.FirstOrDefault();

            this.selectedGroupItems = this.focusedGroup != null ? [this.focusedGroup] : [];

            this.fillGroupMembersList();
        }

        // Members can only be shown unambiguously for exactly one selected group.
        private void fillGroupMembersList()
        {
            // Members come from the Users of the single selected group; with zero or several
            // groups selected the list is empty.
            this.groupMembers = this.selectedGroups.Count == 1
                ? this.selectedGroups[0].Group.Users.Select(user => new UserRow(user)).ToList()
                : new List<UserRow>();

            // The lambda reads the old focusedGroupMember before it is replaced, so the same user
            // stays focused if still a member. Otherwise the first member is focused, or null for
            // an empty list.
            this.focusedGroupMember =
                this.groupMembers.FirstOrDefault(row => row.User.ID == this.focusedGroupMember?.User.ID) ??
                this.groupMembers.FirstOrDefault();

            this.selectedGroupMemberItems = this.focusedGroupMember != null ? [this.focusedGroupMember] : [];
        }

        /// <summary>
        /// Same pattern for the import configurations, matched by UniqueID instead of an integer
        /// ID, so a new or cloned configuration can be focused right after it is added.
        /// </summary>
        private void fillLdapConfigurations(ActiveDirectoryImportConfiguration preferredConfiguration = null)
        {
            Guid? preferredId = preferredConfiguration != null
                ? preferredConfiguration.UniqueID
                : this.focusedLdapConfiguration?.Configuration.UniqueID;

            this.ldapConfigurations = MainHost.Instance
                                              .Project
                                              .SettingsGeneral
                                              .ActiveDirectoryImportConfigurations
                                              .Select(configuration => new LdapConfigurationRow(configuration))
                                              .ToList();

            this.focusedLdapConfiguration =
                this.ldapConfigurations.FirstOrDefault(row => row.Configuration.UniqueID == preferredId) ??
                this.ldapConfigurations.FirstOrDefault();

            this.selectedLdapConfigurationItems =
                this.focusedLdapConfiguration != null ? [this.focusedLdapConfiguration] : [];
        }

        #endregion Fill lists

        #region Grid events

        /// <summary>
        /// Focusing a row replaces the selection with that row, so the selected* properties then
        /// return exactly one element.
        /// </summary>
        private async Task OnUserFocusedRowChanged(GridFocusedRowChangedEventArgs args)
        {
            if (args.DataItem is not UserRow row)
            {
                return;
            }

            this.focusedUser = row;
            this.selectedUserItems = [row];
            // Re-renders through the renderer's synchronization context so the toolbar states
            // derived from the new selection update.
            await this.InvokeAsync(this.StateHasChanged);
        }

        private async Task OnGroupFocusedRowChanged(GridFocusedRowChangedEventArgs args)
        {
            if (args.DataItem is not GroupRow row)
            {
                return;
            }

            this.focusedGroup = row;
            this.selectedGroupItems = [row];
            // Rebuilds the member list for the newly focused group before rendering.
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Handles multi-selection in the group grid. The first selected group becomes focused, or
        /// the old focus stays when the selection is empty. With two groups selected,
        /// fillGroupMembersList clears the members.
        /// </summary>
        private async Task OnGroupSelectedDataItemsChanged(IReadOnlyList<object> dataItems)
        {
            this.selectedGroupItems = dataItems;
            this.focusedGroup = this.selectedGroups.FirstOrDefault() ?? this.focusedGroup;
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        private async Task OnGroupMemberFocusedRowChanged(GridFocusedRowChangedEventArgs args)
        {
            if (args.DataItem is not UserRow row)
            {
                return;
            }

            this.focusedGroupMember = row;
            this.selectedGroupMemberItems = [row];
            await this.InvokeAsync(this.StateHasChanged);
        }

        private async Task OnLdapConfigurationFocusedRowChanged(GridFocusedRowChangedEventArgs args)
        {
            if (args.DataItem is not LdapConfigurationRow row)
            {
                return;
            }

            this.focusedLdapConfiguration = row;
            this.selectedLdapConfigurationItems = [row];
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Double click focuses and selects the row first, because EditSelectedUserAsync edits the
        /// first entry of selectedUsers.
        /// </summary>
        private async Task OnUserRowDoubleClick(GridRowClickEventArgs args)
        {
            if (args.Grid.GetDataItem(args.VisibleIndex) is not UserRow row)
            {
                return;
            }

            this.focusedUser = row;
            this.selectedUserItems = [row];
            await this.EditSelectedUserAsync();
        }

        private async Task OnGroupRowDoubleClick(GridRowClickEventArgs args)
        {
            if (args.Grid.GetDataItem(args.VisibleIndex) is not GroupRow row)
            {
                return;
            }

            this.focusedGroup = row;
            this.selectedGroupItems = [row];
            // The members are refreshed before the edit dialog opens, so they match the group now
            // selected.
            this.fillGroupMembersList();
            await this.EditSelectedGroupAsync();
        }

        private async Task OnGroupMemberRowDoubleClick(GridRowClickEventArgs args)
        {
            if (args.Grid.GetDataItem(args.VisibleIndex) is not UserRow row)
            {
                return;
            }

            this.focusedGroupMember = row;
            this.selectedGroupMemberItems = [row];
            await this.EditSelectedGroupMemberAsync();
        }

        private async Task OnLdapConfigurationRowDoubleClick(GridRowClickEventArgs args)
        {
            if (args.Grid.GetDataItem(args.VisibleIndex) is not LdapConfigurationRow row)
            {
                return;
            }

            this.focusedLdapConfiguration = row;
            this.selectedLdapConfigurationItems = [row];
            await this.EditSelectedLdapConfigurationAsync();
        }

        #endregion Grid events

        #region Users

        /// <summary>
        /// Creates an unsaved user for the project and stores it only when the dialog reports saved
        /// changes. On cancel or a null result the new object is dropped.
        /// </summary>
        private async Task NewUserAsync()
        {
            WebUser user = new WebUser(MainHost.Instance.Project);

            UserEditComponentResult result =
                await UserManagementComponentHelper.ShowUserEditComponent(this.Modal, user, "Benutzer anlegen");

            if (result?.SavedChanges != true)
            {
                return;
            }

            ((WebObjectBase) user).Store(StoreInformation.All);
            // Marks the session so that closing returns an Ok result.
            this.hasSavedChanges = true;

            // Passing the new user makes it the focused row. The member rows are rebuilt as well,
            // so they show the stored data.
            this.fillUsersList(user);
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Edits the first selected user through a clone. After a confirmed save, CopyFrom writes
        /// the clone back into the original before Store, so the stored object holds the edits;
        /// swapping these two steps would store the old values.
        /// </summary>
        private async Task EditSelectedUserAsync()
        {
            UserRow row = this.selectedUsers.FirstOrDefault();

            if (row == null)
            {
                return;
            }

            // Edit a copy, so that cancelling leaves the original untouched.
            WebUser original = row.User;
            WebUser copy = (WebUser) original.Clone(((WebEntityBase) original).WebProject, StoreInformation.All);

            UserEditComponentResult result =
                await UserManagementComponentHelper.ShowUserEditComponent(this.Modal, copy, "Benutzer bearbeiten");

            if (result?.SavedChanges != true)
            {
                return;
            }

            ((WebObjectBase) original).CopyFrom(copy, StoreInformation.All);
            ((WebObjectBase) original).Store(StoreInformation.All);
            this.hasSavedChanges = true;

            this.fillUsersList(original);
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        private async Task DeleteSelectedUsersAsync()
        {
            IReadOnlyList<UserRow> rows = this.selectedUsers;

            if (rows.Count <= 0)
            {
                return;
            }

            // Confirmation with custom button labels. The inner SetButtonText labels Yes and the
            // outer one labels No, and Button2 makes No the default.
            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                MessageBoxComponentInformationExtensions.SetButtonText(
                    MessageBoxComponentInformationExtensions.SetButtonText(
                        new MessageBoxComponentInformation
                        {
                            Text = Resources.Str_UIUserManagement_ConfirmDeleteUser,
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }, DialogResult.Yes, Resources.SR_DeleteUser), DialogResult.No, Resources.SR_Cancel));

            if (result.Result != DialogResult.Yes)
            {
                return;
            }

            // Tracks whether the current user was skipped, to warn once after the loop, and
            // whether anything was deleted, to decide on the refill.
            bool hasDeletedCurrent = false;
            bool hasAnythingDeleted = false;

            // Example: three selected users, one of them the logged-in user, lead to two deletes
            // and one warning. A null currentUser makes the check false, so no one is skipped.
            foreach (UserRow row in rows)
            {
                // We don't want to delete the current user. The current user is identified
                // by his account name, which is the WebUser's property SamName.
                if (this.currentUser?.SamName.EqualsNoCase(row.User.SamName) == true)
                {
                    hasDeletedCurrent = true;
                    continue;
                }

                ((WebObjectBase) row.User).Delete(StoreInformation.All);
                hasAnythingDeleted = true;
            }

            // The lists are rebuilt only if something was deleted. If the focused user was among
            // the deleted ones, focus falls back to the first row.
            if (hasAnythingDeleted)
            {
                this.hasSavedChanges = true;
                this.fillUsersList();
                this.fillGroupMembersList();
            }

            if (hasDeletedCurrent)
            {
                await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                    new MessageBoxComponentInformation
                    {
                        Text = Resources.Str_UIUserManagement_CannotRemoveCurrentUser,
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Warning
                    });
            }

            await this.InvokeAsync(this.StateHasChanged);
        }

        #endregion Users

        #region Groups

        /// <summary>
        /// Same create flow as NewUserAsync, for a group; the new group becomes focused, and its
        /// members are shown.
        /// </summary>
        private async Task NewGroupAsync()
        {
            WebUserGroup group = new WebUserGroup(MainHost.Instance.Project);

            UserGroupEditComponentResult result =
                await UserManagementComponentHelper.ShowUserGroupEditComponent(this.Modal, group, "Benutzergruppe anlegen");

            if (result?.SavedChanges != true)
            {
                return;
            }

            ((WebObjectBase) group).Store(StoreInformation.All);
            this.hasSavedChanges = true;

            this.fillGroupsList(group);
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Edits a clone of the first selected group. The clone is copied back and stored only on a
        /// confirmed save.
        /// </summary>
        private async Task EditSelectedGroupAsync()
        {
            GroupRow row = this.selectedGroups.FirstOrDefault();

            if (row == null)
            {
                return;
            }

            WebUserGroup original = row.Group;
            // Unlike the user clone, the group clone takes no project argument.
            WebUserGroup copy = (WebUserGroup) original.Clone(StoreInformation.All);

            UserGroupEditComponentResult result =
                await UserManagementComponentHelper.ShowUserGroupEditComponent(this.Modal, copy, "Benutzergruppe bearbeiten");

            if (result?.SavedChanges != true)
            {
                return;
            }

            ((WebObjectBase) original).CopyFrom(copy, StoreInformation.All);
            ((WebObjectBase) original).Store(StoreInformation.All);
            this.hasSavedChanges = true;

            this.fillGroupsList(original);
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Deletes groups only when none of the selected ones has users or permissions. The checks
        /// cover all selected groups together, so one non-empty group blocks the whole delete
        /// before any confirmation is asked.
        /// </summary>
        private async Task DeleteSelectedGroupsAsync()
        {
            IReadOnlyList<GroupRow> rows = this.selectedGroups;

            if (rows.Count <= 0)
            {
                return;
            }

            // Both checks run up front, but the user check is reported first, so a group with both
            // users and permissions shows only the users message.
            bool hasUsers = rows.Any(row => row.Group.HasUsers);
            bool hasPermissions = rows.Any(row => row.Group.HasPermissions);

            // Users must be removed from a group before the group can be deleted.
            if (hasUsers)
            {
                await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                    new MessageBoxComponentInformation
                    {
                        Text = Resources.Str_UIUserManagement_RemoveTheUsersFirstThenTryAgain,
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Warning
                    });
                return;
            }

            // Permissions must be removed before removing a group.
            if (hasPermissions)
            {
                await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                    new MessageBoxComponentInformation
                    {
                        Text = Resources.Str_UIUserManagement_RemoveThePermissionsFirstThenTryAgain,
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Warning
                    });
                return;
            }

            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                MessageBoxComponentInformationExtensions.SetButtonText(
                    MessageBoxComponentInformationExtensions.SetButtonText(
                        new MessageBoxComponentInformation
                        {
                            Text = Resources.Str_UIUserManagement_ConfirmDeleteUserGroup,
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }, DialogResult.Yes, Resources.SR_DeleteGroups), DialogResult.No, Resources.SR_Cancel));

            if (result.Result != DialogResult.Yes)
            {
                return;
            }

            // Each group is deleted with StoreInformation.All. The refill then moves focus to the
            // first remaining group, since the focused one is gone.
            foreach (GroupRow row in rows)
            {
                ((WebObjectBase) row.Group).Delete(StoreInformation.All);
            }

            this.hasSavedChanges = true;
            this.fillGroupsList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        #endregion Groups

        #region Group Members

        /// <summary>
        /// Opens a user picker for the selected groups and adds every picked user to every selected
        /// group. Example: two users and three groups give six AddToGroup calls.
        /// </summary>
        private async Task AddExistingUsersToGroupsAsync()
        {
            WebUserGroup[] groupsToUpdate = this.selectedGroups.Select(row => row.Group).ToArray();

            // Don't continue if no group has been selected - otherwise, we would not know
            // to what group the user(s) shall be entered.
            if (groupsToUpdate.Length == 0)
            {
                return;
            }

            UserSelectionComponentResult result =
                await UserManagementComponentHelper.ShowUserSelectionComponent(this.Modal, groupsToUpdate);

            // A null result makes the lifted comparison false, so a cancelled picker returns here
            // just as an empty pick does.
            if (!(result?.SelectedUsers.Count > 0))
            {
                return;
            }

            foreach (WebUser user in result.SelectedUsers)
            {
                foreach (WebUserGroup group in groupsToUpdate)
                {
                    user.AddToGroup(group);
                }
            }

            // Only the member list is rebuilt; the user and group lists keep their rows.
            this.hasSavedChanges = true;
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Same clone, copy-back and store flow as EditSelectedUserAsync, for a user picked in the
        /// member grid. The main user grid is then refilled with that user focused.
        /// </summary>
        private async Task EditSelectedGroupMemberAsync()
        {
            UserRow row = this.selectedGroupMembers.FirstOrDefault();

            if (row == null)
            {
                return;
            }

            WebUser original = row.User;
            WebUser copy = (WebUser) original.Clone(((WebEntityBase) original).WebProject, StoreInformation.All);

            UserEditComponentResult result =
                await UserManagementComponentHelper.ShowUserEditComponent(this.Modal, copy, "Benutzer bearbeiten");

            if (result?.SavedChanges != true)
            {
                return;
            }

            ((WebObjectBase) original).CopyFrom(copy, StoreInformation.All);
            ((WebObjectBase) original).Store(StoreInformation.All);
            this.hasSavedChanges = true;

            this.fillUsersList(original);
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Deletes the selected member users themselves, not only their membership, with the same
        /// confirmation text as the user grid. The logged-in user is skipped, and no warning is
        /// shown here.
        /// </summary>
        private async Task DeleteSelectedGroupMembersAsync()
        {
            IReadOnlyList<UserRow> rows = this.selectedGroupMembers;

            if (rows.Count <= 0)
            {
                return;
            }

            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                MessageBoxComponentInformationExtensions.SetButtonText(
                    MessageBoxComponentInformationExtensions.SetButtonText(
                        new MessageBoxComponentInformation
                        {
                            Text = Resources.Str_UIUserManagement_ConfirmDeleteUser,
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }, DialogResult.Yes, Resources.SR_DeleteUser), DialogResult.No, Resources.SR_Cancel));

            if (result.Result != DialogResult.Yes)
            {
                return;
            }

            foreach (UserRow row in rows)
            {
                // The current user is never deleted.
                if (this.currentUser?.SamName.EqualsNoCase(row.User.SamName) == true)
                {
                    continue;
                }

                ((WebObjectBase) row.User).Delete(StoreInformation.All);
            }

            this.hasSavedChanges = true;
            this.fillUsersList();
            this.fillGroupMembersList();
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Removes each selected member from each selected group after confirmation. The logged-in
        /// user is skipped in every group, and one warning is shown afterwards.
        /// </summary>
        private async Task RemoveSelectedUsersFromGroupsAsync()
        {
            IReadOnlyList<UserRow> memberRows = this.selectedGroupMembers;
            IReadOnlyList<GroupRow> groupRows = this.selectedGroups;

            if (memberRows.Count <= 0 || groupRows.Count <= 0)
            {
                return;
            }

            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                MessageBoxComponentInformationExtensions.SetButtonText(
                    MessageBoxComponentInformationExtensions.SetButtonText(
                        new MessageBoxComponentInformation
                        {
                            Text = Resources.Str_UIUserManagement_ConfirmRemoveUsersFromGroup,
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }, DialogResult.Yes, Resources.SR_RemoveUsers), DialogResult.No, Resources.SR_Cancel));

            if (result.Result != DialogResult.Yes)
            {
                return;
            }

            // Set if the current user is in the selection for any group. The warning follows the
            // member rebuild, so the grid is already current when it appears.
            bool hasCurrentUserInList = false;

            foreach (GroupRow groupRow in groupRows)
            {
                foreach (UserRow memberRow in memberRows)
                {
                    // The current user is not removed from any group.
                    if (this.currentUser?.SamName.EqualsNoCase(memberRow.User.SamName) == true)
                    {
                        hasCurrentUserInList = true;
                        continue;
                    }

                    // RemoveUser acts on the group object; the member rows are rebuilt afterwards
                    // from that group's Users.
                    groupRow.Group.RemoveUser(memberRow.User);
                }
            }

            this.hasSavedChanges = true;
            this.fillGroupMembersList();

            if (hasCurrentUserInList)
            {
                await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                    new MessageBoxComponentInformation
                    {
                        Text = Resources.Str_UIUserManagement_CannotRemoveCurrentUser,
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Warning
                    });
            }

            await this.InvokeAsync(this.StateHasChanged);
        }

        #endregion Group Members

        #region Import via LDAP

        /// <summary>
        /// Creates a configuration from the collection's factory. It is added and stored only after
        /// a confirmed save, so a cancelled dialog leaves the collection unchanged.
        /// </summary>
        private async Task NewLdapConfigurationAsync()
        {
            ActiveDirectoryImportConfiguration configuration = MainHost.Instance
                                                                       .Project
                                                                       .SettingsGeneral
                                                                       .ActiveDirectoryImportConfigurations
                                                                       .FactoryNewConfiguration();

            ActiveDirectoryImportConfigurationEditComponentResult result =
                await UserManagementComponentHelper.ShowActiveDirectoryImportConfigurationEditComponent(
                    this.Modal, configuration, "Active-Directory-Import-Konfiguration anlegen");

            if (result?.SavedChanges != true)
            {
                return;
            }

            // The new configuration is not yet part of the list, so it has to be added.
            configuration.OwningCollection.Add(configuration);
            // The configurations live in the general settings, so the whole settings object is
            // stored.
            configuration.OwningCollection.WebProject.SettingsGeneral.Store();
            this.hasSavedChanges = true;

            this.fillLdapConfigurations(configuration);
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Unlike users and groups, the dialog gets the live configuration rather than a copy. The
        /// settings are stored only when the dialog reports saved changes.
        /// </summary>
        private async Task EditSelectedLdapConfigurationAsync()
        {
            LdapConfigurationRow row = this.selectedLdapConfigurations.FirstOrDefault();

            if (row == null)
            {
                return;
            }

            ActiveDirectoryImportConfigurationEditComponentResult result =
                await UserManagementComponentHelper.ShowActiveDirectoryImportConfigurationEditComponent(
                    this.Modal, row.Configuration, "Active-Directory-Import-Konfiguration bearbeiten");

            if (result?.SavedChanges != true)
            {
                return;
            }

            row.Configuration.OwningCollection.WebProject.SettingsGeneral.Store();
            this.hasSavedChanges = true;

            this.fillLdapConfigurations(row.Configuration);
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Clones the single selected configuration and names it from the Resources.CopyOf format,
        /// with the old name as argument. It adds the clone to the same collection and stores the
        /// settings right away, without a confirmation.
        /// </summary>
        private void CloneSelectedLdapConfiguration(ToolbarItemClickEventArgs args)
        {
            LdapConfigurationRow row = this.selectedLdapConfigurations.FirstOrDefault();

            if (row == null)
            {
                return;
            }

            ActiveDirectoryImportConfiguration clone = (ActiveDirectoryImportConfiguration) row.Configuration.Clone();

            clone.Name = string.Format(Resources.CopyOf, clone.Name);

            // Add the clone to the list of configurations
            row.Configuration.OwningCollection.Add(clone);

            // Save everything
            clone.OwningCollection.WebProject.SettingsGeneral.Store();
            this.hasSavedChanges = true;

            // Focuses the clone by its UniqueID.
            this.fillLdapConfigurations(clone);
        }

        /// <summary>
        /// After confirmation, each selected configuration is deleted, and the settings are stored
        /// once for all of them.
        /// </summary>
        private async Task DeleteSelectedLdapConfigurationsAsync()
        {
            IReadOnlyList<LdapConfigurationRow> rows = this.selectedLdapConfigurations;

            if (rows.Count <= 0)
            {
                return;
            }

            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                MessageBoxComponentInformationExtensions.SetButtonText(
                    MessageBoxComponentInformationExtensions.SetButtonText(
                        new MessageBoxComponentInformation
                        {
                            Text = Resources.SR_UserManagementForm_buttonDeleteConfigurationClick_ConfirmDelete,
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }, DialogResult.Yes, Resources.SR_DeleteConfiguration), DialogResult.No, Resources.SR_Cancel));

            if (result.Result != DialogResult.Yes)
            {
                return;
            }

            foreach (LdapConfigurationRow row in rows)
            {
                row.Configuration.Delete();
            }

            // Save everything
            MainHost.Instance.Project.SettingsGeneral.Store();
            this.hasSavedChanges = true;

            this.fillLdapConfigurations();
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Runs the Active Directory import for the single selected configuration off the UI
        /// thread, while the dialog shows a busy state.
        /// </summary>
        private async Task ImportSelectedLdapConfigurationAsync()
        {
            LdapConfigurationRow row = this.selectedLdapConfigurations.FirstOrDefault();

            if (row == null)
            {
                return;
            }

            try
            {
                // Set and rendered before the work starts, which makes every can* property false
                // so no other action can start during the import.
                this.busy = true;
                this.busyText = "Benutzer und Gruppen werden importiert…";
                await this.InvokeAsync(this.StateHasChanged);

                // Task.Run keeps the long import off the renderer's thread, and the null
                // cancelable means it cannot be cancelled from here.
                await Task.Run(() => MainHost.Instance
                                             .Project
                                             .UserManager
                                             .ImportFromActiveDirectory(row.Configuration, (Cancelable) null, StoreInformation.All));

                this.hasSavedChanges = true;

                // Reread
                this.fillUsersList();
                // Groups are refilled after users, which also rebuilds the member list of the
                // focused group.
                this.fillGroupsList();

                await MessageBoxComponentHelper.ShowMessageBox(this.Modal, this.Swal,
                    new MessageBoxComponentInformation
                    {
                        Text = Resources.Str_UIUserManagement_SuccessfullyImported,
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OK,
                        Icon = MessageBoxIcon.Information
                    });
            }
            catch (Exception ex)
            {
                // Any failure in the import or the refill is handed to the host, and the success
                // message is then skipped.
                MainHost.Instance.NotifyAboutException(ex);
            }
            finally
            {
                // Reset in finally so the dialog is usable again even after a failure.
                this.busy = false;
                this.busyText = "Bitte warten…";
            }

            // This final render runs after the finally block and hides the busy state.
            await this.InvokeAsync(this.StateHasChanged);
        }

        /// <summary>
        /// Writes the two LDAP authentication fields back to the settings. Values are trimmed and
        /// null becomes empty; if both match the stored values ignoring case, nothing is stored.
        /// Example: " Server " against a stored "server" counts as unchanged, so edits that only
        /// change case are not saved.
        /// </summary>
        private void saveLdapSettings()
        {
            WebProjectSettingsGeneral settings = MainHost.Instance.Project.SettingsGeneral;

            string server = (this.ldapServer ?? string.Empty).Trim();
            string baseDn = (this.ldapBaseDn ?? string.Empty).Trim();

            if (settings.ActiveDirectoryUserAuthenticationLdapServer.EqualsNoCase(server) &&
                settings.ActiveDirectoryUserAuthenticationLdapBaseDn.EqualsNoCase(baseDn))
            {
                return;
            }

            settings.ActiveDirectoryUserAuthenticationLdapServer = server;
            settings.ActiveDirectoryUserAuthenticationLdapBaseDn = baseDn;

            // Save everything
            settings.Store();
            this.hasSavedChanges = true;
        }

        #endregion Import via LDAP

        #region Closing

        /// <summary>
        /// Saves the LDAP fields first, so a change there also yields an Ok result. didClose is set
        /// before the awaits, so a popup-closed event or a disposal during closing does not close
        /// again.
        /// </summary>
        private async Task CloseAsync()
        {
            this.saveLdapSettings();
            this.didClose = true;

            if (this.hasSavedChanges)
            {
                // The Ok result carries SavedChanges, so the caller knows data was stored.
                await this.BlazoredModal.CloseAsync(
                    ModalResult.Ok(new UserManagementComponentResult { SavedChanges = true }));
            }
            else
            {
                // Nothing was stored, so the modal is cancelled.
                await this.BlazoredModal.SafeCancelAsync();
            }
        }

        /// <summary>
        /// If the popup is closed any other way, this still runs the save and the modal close,
        /// once.
        /// </summary>
        private async Task OnPopupClosed()
        {
            if (!this.didClose)
            {
                await this.CloseAsync();
            }
        }

        /// <summary>
        /// Disposal without a prior close still saves the LDAP fields and closes the modal.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!this.didClose)
            {
                await this.CloseAsync();
            }
        }

        #endregion Closing

        #region Rows

        /// <summary>
        /// Grid row wrapper around a live WebUser. Its properties read through to the user on every
        /// access, so they show current data.
        /// </summary>
        private sealed class UserRow
        {
            public UserRow(WebUser user)
            {
                this.User = user;
            }

            public WebUser User { get; }

            /// <summary>
            /// Invariant culture keeps the key string independent of the UI culture.
            /// </summary>
            public string Key => this.User.ID.ToString(CultureInfo.InvariantCulture);

            public string Category => this.User.CategoryName;

            public string Name => this.User.NameIntelli;

            public string LoginName => this.User.SamName;

            public string EMail => this.User.EMail;
        }

        /// <summary>
        /// Grid row wrapper around a live WebUserGroup, with read-through properties like UserRow.
        /// </summary>
        private sealed class GroupRow
        {
            public GroupRow(WebUserGroup group)
            {
                this.Group = group;
            }

            public WebUserGroup Group { get; }

            public string Key => this.Group.ID.ToString(CultureInfo.InvariantCulture);

            public string Category => this.Group.CategoryName;

            public string Name => this.Group.Name;

            /// <summary>
            /// Shows the role's enum description rather than its raw name.
            /// </summary>
            public string Role => this.Group.Role.GetEnumDescription(true);
        }

        /// <summary>
        /// Grid row wrapper around a live import configuration.
        /// </summary>
        private sealed class LdapConfigurationRow
        {
            public LdapConfigurationRow(ActiveDirectoryImportConfiguration configuration)
            {
                this.Configuration = configuration;
            }

            public ActiveDirectoryImportConfiguration Configuration { get; }

            /// <summary>
            /// Format "D" gives the 32 digits with hyphens. Because the key comes from UniqueID, it
            /// stays the same across list rebuilds.
            /// </summary>
            public string Key => this.Configuration.UniqueID.ToString("D");

            public string Name => this.Configuration.Name;

            public string LdapServer => this.Configuration.LdapServer;

            public string LdapBaseDn => this.Configuration.LdapBaseDn;

            public string LoginDomainName => this.Configuration.LoginDomainName;
        }

        #endregion Rows
    }
}

#pragma warning restore CA1416
