using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>
/// A group of users (one row of [UserGroup]); page permissions are given to groups. A group that
/// still has members or permissions is not deleted.
/// </summary>
public class WebUserGroup : WebEntityBase
{
    public const string UserGroupTableName = @"UserGroup";

    public WebUserGroup(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => UserGroupTableName;

    public string Name { get; set; } = string.Empty;

    private string _categoryName = WebUserManager.DefaultCategoryName;

    public string CategoryName
    {
        get => _categoryName;
        set => _categoryName = value ?? string.Empty;
    }

    public UserRole Role { get; set; }

    public bool IsActive { get; set; } = true;

    public bool IsActiveDirectoryGroup { get; set; }

    /// <summary>The directory object (GUID) a group imported from Active Directory came from; Guid.Empty else.</summary>
    public Guid ImportSourceGuid { get; set; }

    /// <summary>True as long as the object was never stored.</summary>
    public bool IsEmpty => IsNew;

    public List<WebUser> Users => WebProject.UserManager.GetUsersOfUserGroup(this);

    public bool HasUsers => Users.Count > 0;

    public bool HasPermissions => WebProject.UserManager.GetPermissionsOfUserGroup(this).Count > 0;

    public void RemoveUser(WebUser user) => WebProject.UserManager.RemoveMembership(user, this);

    protected override string? GetValidationError()
    {
        if (string.IsNullOrWhiteSpace(Name)) return "Der Name der Benutzergruppe darf nicht leer sein.";
        var other = WebProject.UserManager.GetAllUserGroups()
            .FirstOrDefault(g => g.ID != ID && string.Equals(g.Name, Name, StringComparison.OrdinalIgnoreCase));
        if (other != null) return $"Es gibt schon eine Benutzergruppe „{Name}“.";
        return null;
    }

    public override void Delete(StoreInformation storeInformation)
    {
        if (HasUsers) throw new InvalidOperationException($"Die Benutzergruppe „{Name}“ enthält noch Benutzer.");
        if (HasPermissions) throw new InvalidOperationException($"Die Benutzergruppe „{Name}“ hat noch Seitenberechtigungen.");
        base.Delete(storeInformation);
    }

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        Name = GetString(row, "Name") ?? string.Empty;
        CategoryName = GetString(row, "CategoryName") ?? WebUserManager.DefaultCategoryName;
        Role = (UserRole)GetInt(row, "Role");
        IsActive = GetBool(row, "Active");
        IsActiveDirectoryGroup = GetBool(row, "IsActiveDirectoryGroup");
        ImportSourceGuid = Guid.TryParse(GetString(row, "ImportSourceGuid"), out var source) ? source : Guid.Empty;
    }

    protected override void WriteTo(DataRow row)
    {
        row["Name"] = Name;
        row["CategoryName"] = ToDb(CategoryName);
        row["Role"] = (int)Role;
        row["Active"] = IsActive;
        row["IsActiveDirectoryGroup"] = IsActiveDirectoryGroup;
        row["ImportSourceGuid"] = ImportSourceGuid == Guid.Empty ? DBNull.Value : ImportSourceGuid.ToString(@"D");
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebUserGroup)other;
        Name = source.Name;
        CategoryName = source.CategoryName;
        Role = source.Role;
        IsActive = source.IsActive;
        IsActiveDirectoryGroup = source.IsActiveDirectoryGroup;
        ImportSourceGuid = source.ImportSourceGuid;
    }

    public override string ToString() => $"{Name} ({ID})";
}
