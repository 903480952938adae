using System.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBase.DirectoryServices;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>
/// The users, user groups, memberships ([UserMembership]) and page permissions
/// ([PagePermission]) of a website project.
/// </summary>
public partial class WebUserManager
{
    public const string DefaultCategoryName = @"Standard";
    public const string MembershipTableName = @"UserMembership";

    public WebUserManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    private IDataQuerier querier => WebProject.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");

    private List<T> read<T>(string sql, Func<T> factory, string table, params (string Name, object Value)[] parameters) where T : WebObjectBase
    {
        var q = querier;
        var result = q.ExecuteTable(sql,
            q.CreateParameterCollection(parameters.Select(p => q.CreateParameter(p.Name, p.Value)).ToArray()),
            new DataCacheInformation(table));
        var list = new List<T>();
        foreach (DataRow row in result.Rows)
        {
            var item = factory();
            item.LoadFrom(row);
            list.Add(item);
        }

        return list;
    }

    public List<WebUser> GetAllUsers(UserRetrieveActiveMode activeMode) =>
        read(activeMode == UserRetrieveActiveMode.OnlyActive
                ? "SELECT * FROM [User] WHERE [Active] = 1 ORDER BY [SamName]"
                : "SELECT * FROM [User] ORDER BY [SamName]",
            () => new WebUser(WebProject), WebUser.UserTableName);

    public WebUser? GetUserByID(int userID) =>
        read("SELECT * FROM [User] WHERE [ID] = @ID", () => new WebUser(WebProject), WebUser.UserTableName, ("@ID", userID)).FirstOrDefault();

    /// <summary>The user with this login name (case-insensitive); null when there is none.</summary>
    public WebUser? GetUserBySamName(string? samName, UserRetrieveActiveMode activeMode = UserRetrieveActiveMode.AllUsers)
    {
        if (string.IsNullOrWhiteSpace(samName)) return null;
        return GetAllUsers(activeMode).FirstOrDefault(u => string.Equals(u.SamName, samName!.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    public WebUserGroupCollection GetAllUserGroups() =>
        new(read("SELECT * FROM [UserGroup] ORDER BY [Name]", () => new WebUserGroup(WebProject), WebUserGroup.UserGroupTableName));

    public WebUserGroup? GetUserGroupByID(int userGroupID) =>
        read("SELECT * FROM [UserGroup] WHERE [ID] = @ID", () => new WebUserGroup(WebProject), WebUserGroup.UserGroupTableName, ("@ID", userGroupID)).FirstOrDefault();

    public List<string> GetAllDistinctUserCategoryNames() =>
        GetAllUsers(UserRetrieveActiveMode.AllUsers).Select(u => u.CategoryName).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n).ToList();

    public List<string> GetAllDistinctUserGroupCategoryNames() =>
        GetAllUserGroups().Select(g => g.CategoryName).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n).ToList();

    internal List<WebUserGroup> GetUserGroupsOfUser(WebUser user) =>
        user.IsNew
            ? new List<WebUserGroup>()
            : read("SELECT [UserGroup].* FROM [UserGroup] INNER JOIN [UserMembership] ON [UserMembership].[UserGroupID] = [UserGroup].[ID] WHERE [UserMembership].[UserID] = @UserID ORDER BY [UserGroup].[Name]",
                () => new WebUserGroup(WebProject), MembershipTableName, ("@UserID", user.ID));

    internal List<WebUser> GetUsersOfUserGroup(WebUserGroup group) =>
        group.IsNew
            ? new List<WebUser>()
            : read("SELECT [User].* FROM [User] INNER JOIN [UserMembership] ON [UserMembership].[UserID] = [User].[ID] WHERE [UserMembership].[UserGroupID] = @UserGroupID ORDER BY [User].[SamName]",
                () => new WebUser(WebProject), MembershipTableName, ("@UserGroupID", group.ID));

    internal void AddMembership(WebUser user, WebUserGroup group)
    {
        WebProject.CheckThrowCanStoreContent();
        if (user.IsNew || group.IsNew) throw new InvalidOperationException("Benutzer und Benutzergruppe müssen gespeichert sein, bevor eine Mitgliedschaft entsteht.");
        if (GetUserGroupsOfUser(user).Any(g => g.ID == group.ID)) return;

        var q = querier;
        q.ExecuteNonQuery("INSERT INTO [UserMembership] ([UserID], [UserGroupID]) VALUES (@UserID, @UserGroupID)",
            q.CreateParameterCollection(q.CreateParameter("@UserID", user.ID), q.CreateParameter("@UserGroupID", group.ID)),
            new DataCacheInformation(MembershipTableName));
    }

    internal void RemoveMembership(WebUser user, WebUserGroup group)
    {
        WebProject.CheckThrowCanStoreContent();
        if (user.IsNew || group.IsNew) return;
        var q = querier;
        q.ExecuteNonQuery("DELETE FROM [UserMembership] WHERE [UserID] = @UserID AND [UserGroupID] = @UserGroupID",
            q.CreateParameterCollection(q.CreateParameter("@UserID", user.ID), q.CreateParameter("@UserGroupID", group.ID)),
            new DataCacheInformation(MembershipTableName));
    }

    internal List<WebPagePermission> GetPagePermissions(WebPage page) =>
        page.IsNew
            ? new List<WebPagePermission>()
            : read("SELECT * FROM [PagePermission] WHERE [PageID] = @PageID ORDER BY [ID]",
                () => new WebPagePermission(page), WebPagePermission.PermissionTableName, ("@PageID", page.ID));

    internal List<WebPagePermission> GetPermissionsOfUserGroup(WebUserGroup group)
    {
        if (group.IsNew) return new List<WebPagePermission>();
        var permissions = new List<WebPagePermission>();
        var table = querier.ExecuteTable("SELECT [PageID] FROM [PagePermission] WHERE [UserGroupID] = @UserGroupID",
            querier.CreateParameterCollection(querier.CreateParameter("@UserGroupID", group.ID)),
            new DataCacheInformation(WebPagePermission.PermissionTableName));
        foreach (var pageID in table.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).Distinct())
        {
            var page = WebProject.PageManager.GetPageByID(pageID);
            if (page != null) permissions.AddRange(GetPagePermissions(page).Where(p => p.UserGroupID == group.ID));
        }

        return permissions;
    }

    /// <summary>
    /// Reads the groups and users of the directory that the configuration names and brings them
    /// into the project: a group or user of that name is updated (else added) and marked as coming
    /// from the directory; directory users that the directory no longer holds are deactivated.
    /// </summary>
    public void ImportFromActiveDirectory(ActiveDirectoryImportConfiguration configuration, Cancelable? cancelable, StoreInformation storeInformation, bool applyTransformations = false)
    {
        if (configuration == null) throw new ArgumentNullException(nameof(configuration));
        WebProject.CheckThrowCanStoreContent();

        var directory = new ActiveDirectory(new ActiveDirectoryConfiguration
        {
            LdapServer = configuration.LdapServer,
            LdapBaseDN = configuration.LdapBaseDn,
            LdapUserName = configuration.LdapUserName,
            LdapPassword = configuration.LdapPassword,
        });

        var groups = GetAllUserGroups();
        var importedGroupsByDn = new Dictionary<string, WebUserGroup>(StringComparer.OrdinalIgnoreCase);
        foreach (var info in directory.GetGroupInfos())
        {
            cancelable?.CheckThrowCancel();
            var name = string.IsNullOrWhiteSpace(info.Name) ? info.SamName : info.Name;
            if (string.IsNullOrWhiteSpace(name)) continue;
            if (!ActiveDirectoryImportConfiguration.IsTaken(configuration.ImportGroupMode, configuration.SelectedGroupIDs, info.Guid)) continue;
            var group = groups.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)) ?? new WebUserGroup(WebProject);
            group.Name = name;
            group.IsActiveDirectoryGroup = true;
            group.ImportSourceGuid = info.Guid;
            group.IsActive = true;
            group.Store(storeInformation);
            if (!string.IsNullOrEmpty(info.DistinguishedName)) importedGroupsByDn[info.DistinguishedName] = group;
        }

        var found = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var info in directory.GetUserInfos())
        {
            cancelable?.CheckThrowCancel();
            if (!WebUser.IsValidUserName(info.SamName)) continue;
            found.Add(info.SamName);
            if (!ActiveDirectoryImportConfiguration.IsTaken(configuration.ImportUserMode, configuration.SelectedUserIDs, info.Guid)) continue;
            var user = GetUserBySamName(info.SamName) ?? new WebUser(WebProject) { SamName = info.SamName };
            user.Name = applyTransformations ? info.Name?.Trim() : info.Name;
            user.EMail = applyTransformations ? info.EMail?.Trim().ToLowerInvariant() : info.EMail;
            user.DomainName = configuration.LoginDomainName;
            user.IsActiveDirectoryUser = true;
            user.ImportSourceGuid = info.Guid;
            user.IsActive = true;
            user.Store(storeInformation);

            var memberGroups = info.MemberOf.Where(importedGroupsByDn.ContainsKey).Select(dn => importedGroupsByDn[dn]).ToList();
            var currentGroups = GetUserGroupsOfUser(user);
            if (configuration.ConnectUsersWithGroups)
            {
                foreach (var group in memberGroups.Where(g => currentGroups.All(c => c.ID != g.ID))) AddMembership(user, group);
            }

            if (configuration.DisconnectUsersFromNonMemberGroups)
            {
                foreach (var group in currentGroups.Where(c => importedGroupsByDn.Values.Any(g => g.ID == c.ID) && memberGroups.All(g => g.ID != c.ID)))
                {
                    RemoveMembership(user, group);
                }
            }
        }

        if (!configuration.DeactivateNotFoundUsers) return;
        foreach (var user in GetAllUsers(UserRetrieveActiveMode.AllUsers).Where(u => u.IsActiveDirectoryUser && u.IsActive && !found.Contains(u.SamName)))
        {
            user.IsActive = false;
            user.Store(storeInformation);
        }
    }
}
