/*
 * Edits an ActiveDirectoryImportConfiguration inside a Blazored modal, working on local copies of
 * its fields that are taken once from the parameter. After the first render, if server and base DN
 * are set, it reads all groups and users from the directory on a background thread and preselects
 * the rows whose Guid the configuration already stores. Saving writes the trimmed fields and the
 * current selections back into the same Configuration object and closes the modal with an Ok
 * result. Cancelling, closing the popup and disposing all cancel through CloseAsync, and didClose
 * keeps them from cancelling after a save or an earlier close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.DirectoryServices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using ActiveDirectory = NorvoFen.RuntimeBase.DirectoryServices.ActiveDirectory;

namespace NorvoFen.Main.UserManagement;

public sealed partial class ActiveDirectoryImportConfigurationEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Set on the first OnParametersSet so later parameter updates do not overwrite values the user
    /// has already edited.
    /// </summary>
    private bool initialized;
    private bool didClose;
    /// <summary>
    /// Also part of canFillLists, so a second directory read cannot start while one is running.
    /// </summary>
    private bool busy;
    /// <summary>
    /// Keeps the automatic load in OnAfterRenderAsync to a single attempt.
    /// </summary>
    private bool didInitialDirectoryFill;

    /// <summary>
    /// Null means no error is shown; cleared at the start of each load and save.
    /// </summary>
    private string errorText;
    private string busyText = "Active Directory wird gelesen…";

    private string name;
    private string ldapServer;
    private string ldapBaseDn;
    private string ldapUserName;
    private string ldapPassword;
    private string loginDomainName;

    private ActiveDirectoryImportMode groupImportMode;
    private ActiveDirectoryImportMode userImportMode;

    private bool deactivateNotFoundUsers;
    private bool disconnectUsersFromNonMemberGroups;
    private bool connectUsersWithGroups;

    private List<AdGroupRow> groupRows = new();
    private List<AdUserRow> userRows = new();

    /// <summary>
    /// Typed as object lists for the grids' selection binding; they stay null until a load
    /// succeeds, which SaveAndCloseAsync uses to keep the stored IDs.
    /// </summary>
    private IReadOnlyList<object> selectedGroupItems;
    private IReadOnlyList<object> selectedUserItems;

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; }

    [Parameter]
    public string Caption { get; set; } = "Active-Directory-Import-Konfiguration";

    [Parameter]
    public ActiveDirectoryImportConfiguration Configuration { get; set; }

    /// <summary>
    /// Only server and base DN are required; user name and password may be empty, and they reach
    /// the directory as empty strings.
    /// </summary>
    private bool canFillLists => !busy &&
                                 !string.IsNullOrWhiteSpace(ldapServer) &&
                                 !string.IsNullOrWhiteSpace(ldapBaseDn);

    /// <summary>
    /// Saving needs a name plus everything a load needs, so it is also blocked while busy.
    /// </summary>
    private bool canSave => !string.IsNullOrWhiteSpace(name) &&
                            canFillLists;

    /// <summary>
    /// In mode All the group grid only gets the is-disabled class; its selection is still kept and
    /// saved.
    /// </summary>
    private string groupGridCssClass => groupImportMode switch
                                        {
                                            ActiveDirectoryImportMode.All => "zp-ad-import-grid is-disabled",
                                            _ => "zp-ad-import-grid"
                                        };

    /// <summary>
    /// Same rule as the group grid, driven by the user import mode.
    /// </summary>
    private string userGridCssClass => userImportMode switch
                                       {
                                           ActiveDirectoryImportMode.All => "zp-ad-import-grid is-disabled",
                                           _ => "zp-ad-import-grid"
                                       };

    /// <summary>
    /// Copies the configuration into the editable fields; Configuration must be non-null here, or
    /// this throws.
    /// </summary>
    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        if (initialized)
            return;

        initialized = true;

        name = Configuration.Name;
        ldapServer = Configuration.LdapServer;
        ldapBaseDn = Configuration.LdapBaseDn;
        ldapUserName = Configuration.LdapUserName;
        ldapPassword = Configuration.LdapPassword;
        loginDomainName = Configuration.LoginDomainName;

        groupImportMode = Configuration.ImportGroupMode;
        userImportMode = Configuration.ImportUserMode;

        deactivateNotFoundUsers = Configuration.DeactivateNotFoundUsers;
        disconnectUsersFromNonMemberGroups = Configuration.DisconnectUsersFromNonMemberGroups;
        connectUsersWithGroups = Configuration.ConnectUsersWithGroups;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // If server or base DN are empty at first render, no automatic load happens, and the flag
        // stays unset.
        if (!firstRender || didInitialDirectoryFill || !canFillLists)
            return;

        didInitialDirectoryFill = true;
        await FillDirectoryListsAsync();
    }

    /// <summary>
    /// Reads groups and users, replaces both row lists and rebuilds both selections from the IDs
    /// stored in Configuration, not from what was selected in the grid before.
    /// </summary>
    private async Task FillDirectoryListsAsync()
    {
        if (!canFillLists)
            return;

        try
        {
            errorText = null;

            busy = true;
            busyText = "Active Directory wird gelesen…";
            // Renders once before the blocking directory calls so the busy text appears.
            await InvokeAsync(StateHasChanged);

            // Uses the unsaved field values, trimmed and with null turned into empty; the login
            // domain plays no part in reading.
            var configuration = new ActiveDirectoryConfiguration
                                {
                                    LdapServer = (ldapServer ?? string.Empty).Trim(),
                                    LdapBaseDN = (ldapBaseDn ?? string.Empty).Trim(),
                                    LdapUserName = (ldapUserName ?? string.Empty).Trim(),
                                    LdapPassword = (ldapPassword ?? string.Empty).Trim()
                                };

            // Runs the directory calls off the render thread; a null result from either call
            // becomes an empty list rather than an error.
            var (loadedGroupRows, loadedUserRows) = await Task.Run(() =>
                                                                   {
                                                                       var activeDirectory = new ActiveDirectory(configuration);

                                                                       var groupRowList = activeDirectory.GetGroupInfos()
                                                                              ?.Select(group => new AdGroupRow(group))
                                                                              .ToList() ??
                                                                          new List<AdGroupRow>();

                                                                       var userRowList = activeDirectory.GetUserInfos()
                                                                              ?.Select(user => new AdUserRow(user))
                                                                              .ToList() ??
                                                                          new List<AdUserRow>();

                                                                       return (groupRowList, userRowList);
                                                                   });

            groupRows = loadedGroupRows;
            userRows = loadedUserRows;

            // Example: stored group IDs {A, B} and the directory returns groups A and C, so only A
            // is selected, and a later save keeps only A.
            var selectedGroupIds = Configuration.SelectedGroupIDs.ToHashSet();
            var selectedUserIds = Configuration.SelectedUserIDs.ToHashSet();

            selectedGroupItems = groupRows
                                 .Where(row => selectedGroupIds.Contains(row.Group.Guid))
                                 .Cast<object>()
                                 .ToList();

            selectedUserItems = userRows
                                .Where(row => selectedUserIds.Contains(row.User.Guid))
                                .Cast<object>()
                                .ToList();
        }
        catch (Exception ex)
        {
            // On failure the previous rows and selections stay as they were, and only the message
            // is shown.
            errorText = ex.GetMessageIntelligent();
        }
        finally
        {
            // Runs on success and on failure, so the component is never left busy.
            busy = false;
            busyText = "Active Directory wird gelesen…";
        }

        // Final render after the finally block, so it shows either the new rows or the error.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Fills the connection fields from resource texts; name and password are left unchanged, and
    /// no directory read is started.
    /// </summary>
    private void InsertExampleValues()
    {
        ldapServer = Resources.MyServerNameOrIP;
        ldapBaseDn = Resources.MyDN;
        ldapUserName = Resources.MyDomainUser;
        loginDomainName = Resources.MyDomain;
    }

    /// <summary>
    /// Writes every field back into the shared Configuration object before closing, so the caller
    /// sees the changes through that object as well as through SavedChanges.
    /// </summary>
    private async Task SaveAndCloseAsync()
    {
        try
        {
            errorText = null;

            Configuration.Name = (name ?? string.Empty).Trim();
            Configuration.LdapServer = (ldapServer ?? string.Empty).Trim();
            Configuration.LdapBaseDn = (ldapBaseDn ?? string.Empty).Trim();
            Configuration.LdapUserName = (ldapUserName ?? string.Empty).Trim();
            Configuration.LdapPassword = (ldapPassword ?? string.Empty).Trim();
            Configuration.LoginDomainName = (loginDomainName ?? string.Empty).Trim();

            Configuration.ImportGroupMode = groupImportMode;
            Configuration.ImportUserMode = userImportMode;

            Configuration.DeactivateNotFoundUsers = deactivateNotFoundUsers;
            Configuration.DisconnectUsersFromNonMemberGroups = disconnectUsersFromNonMemberGroups;
            Configuration.ConnectUsersWithGroups = connectUsersWithGroups;

            // The selection replaces the stored IDs entirely. If the lists were never loaded,
            // selectedGroupItems is null and the stored group IDs are kept.
            if (selectedGroupItems != null)
            {
                Configuration.SelectedGroupIDs.Clear();
                Configuration.SelectedGroupIDs.AddRange(selectedGroupItems?
                                                               .OfType<AdGroupRow>()
                                                               .Select(row => row.Group.Guid) ??
                                                        Array.Empty<Guid>());
            }

            if (selectedUserItems != null)
            {
                Configuration.SelectedUserIDs.Clear();
                Configuration.SelectedUserIDs.AddRange(selectedUserItems?
                                                              .OfType<AdUserRow>()
                                                              .Select(row => row.User.Guid) ??
                                                       Array.Empty<Guid>());
            }

            // Set before closing so the popup-closed and dispose handlers fired by the close do
            // not also cancel the modal.
            didClose = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(new ActiveDirectoryImportConfigurationEditComponentResult
                                                          {
                                                              SavedChanges = true
                                                          }));
        }
        catch (Exception ex)
        {
            // The modal stays open, but fields already written into Configuration before the
            // failure stay written.
            errorText = ex.GetMessageIntelligent();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Cancels the modal and marks it closed, so later popup-closed or dispose calls do nothing.
    /// </summary>
    private async Task CloseAsync()
    {
        didClose = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Handles closing from the popup itself (for example its close button) the same way as Cancel,
    /// unless a save or cancel already closed it.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didClose)
            await CloseAsync();
    }

    /// <summary>
    /// Cancels the modal if the component goes away while it is still open.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didClose)
            await CloseAsync();
    }

    /// <summary>
    /// Grid row for one directory group, exposing the fields the grid binds to; Key is the group
    /// Guid in "D" format, e.g. 32 hex digits split by hyphens.
    /// </summary>
    private sealed class AdGroupRow
    {
        public AdGroupRow(ADGroupInfo group)
        {
            Group = group;
        }

        public ADGroupInfo Group { get; }

        public string Key => Group.Guid.ToString("D");
        public string Name => Group.Name;
        public string SamName => Group.SamName;
        public string Description => Group.Description;
    }

    /// <summary>
    /// Grid row for one directory user, built like AdGroupRow and adding the e-mail address; Key is
    /// the user Guid in "D" format.
    /// </summary>
    private sealed class AdUserRow
    {
        public AdUserRow(ADUserInfo user)
        {
            User = user;
        }

        public ADUserInfo User { get; }

        public string Key => User.Guid.ToString("D");
        public string Name => User.Name;
        public string SamName => User.SamName;
        public string EMail => User.EMail;
        public string Description => User.Description;
    }
}
