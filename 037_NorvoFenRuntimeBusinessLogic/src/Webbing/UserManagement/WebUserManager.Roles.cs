using NorvoFen.Data.Caching;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

public partial class WebUserManager
{
    /// <summary>The users that have the role (<see cref="WebUser.HasRole"/>), by login name.</summary>
    public List<WebUser> GetUsersByRole(UserRole role, UserRetrieveActiveMode activeMode) =>
        GetAllUsers(activeMode).Where(u => u.HasRole(role)).ToList();

    public int GetAllUserGroupCount()
    {
        var value = querier.ExecuteValue("SELECT COUNT(*) FROM [UserGroup]", new DataCacheInformation(WebUserGroup.UserGroupTableName));
        return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
    }
}
