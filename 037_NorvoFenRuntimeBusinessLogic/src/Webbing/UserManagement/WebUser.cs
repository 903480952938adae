using System.Data;
using System.Text.RegularExpressions;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>
/// A user of a website project's protected areas (one row of [User]); logs in with SamName and
/// Password and belongs to user groups through [UserMembership].
/// </summary>
public partial class WebUser : WebEntityBase
{
    public const string UserTableName = @"User";

    private static readonly Regex ValidUserName = new(@"^[\p{L}\p{N}._@\-]+$", RegexOptions.Compiled);

    public WebUser(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => UserTableName;

    /// <summary>The login name.</summary>
    public string SamName { get; set; } = string.Empty;

    public string? DomainName { get; set; }

    public string? Name { get; set; }

    /// <summary>The name to show: the full name, else the login name.</summary>
    public string NameIntelli => string.IsNullOrWhiteSpace(Name) ? SamName : Name!;

    public string? EMail { get; set; }

    public string? Password { get; set; }

    public string CategoryName { get; set; } = WebUserManager.DefaultCategoryName;

    public bool IsActive { get; set; } = true;

    public bool IsActiveDirectoryUser { get; set; }

    public bool IsAdministrator { get; set; }

    public bool IsWebMaster { get; set; }

    public bool IsShopMaster { get; set; }

    /// <summary>The directory object (GUID) a user imported from Active Directory came from; Guid.Empty else.</summary>
    public Guid ImportSourceGuid { get; set; }

    /// <summary>True as long as the object was never stored.</summary>
    public bool IsEmpty => IsNew;

    /// <summary>The groups the user is a member of.</summary>
    public IReadOnlyList<WebUserGroup> Groups => WebProject.UserManager.GetUserGroupsOfUser(this);

    /// <summary>Login names hold letters, digits and . _ @ - only.</summary>
    public static bool IsValidUserName(string? userName) =>
        !string.IsNullOrWhiteSpace(userName) && ValidUserName.IsMatch(userName!);

    /// <summary>True for an active user whose password is the given one.</summary>
    public bool CanLogin(string? password) =>
        IsActive && !IsNew && string.Equals(Password ?? string.Empty, password ?? string.Empty, StringComparison.Ordinal);

    /// <summary>Makes the (stored) user a member of the group; nothing when it is one already.</summary>
    public void AddToGroup(WebUserGroup group) => WebProject.UserManager.AddMembership(this, group);

    public void RemoveFromGroup(WebUserGroup group) => WebProject.UserManager.RemoveMembership(this, group);

    protected override string? GetValidationError()
    {
        if (!IsValidUserName(SamName)) return $"Der Anmeldename „{SamName}“ ist ungültig.";
        var other = WebProject.UserManager.GetUserBySamName(SamName, UserRetrieveActiveMode.AllUsers);
        if (other != null && other.ID != ID) return $"Es gibt schon einen Benutzer mit dem Anmeldenamen „{SamName}“.";
        return null;
    }

    protected override void OnDeleting(StoreInformation storeInformation)
    {
        var querier = Querier;
        querier.ExecuteNonQuery("DELETE FROM [UserMembership] WHERE [UserID] = @UserID",
            querier.CreateParameterCollection(querier.CreateParameter("@UserID", ID)),
            new DataCacheInformation(WebUserManager.MembershipTableName));
    }

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        SamName = GetString(row, "SamName") ?? string.Empty;
        DomainName = GetString(row, "DomainName");
        Name = GetString(row, "Name");
        EMail = GetString(row, "EMail");
        Password = GetString(row, "Password");
        CategoryName = GetString(row, "CategoryName") ?? WebUserManager.DefaultCategoryName;
        IsActive = GetBool(row, "Active");
        IsActiveDirectoryUser = GetBool(row, "IsActiveDirectoryUser");
        IsAdministrator = GetBool(row, "IsAdministrator");
        IsWebMaster = GetBool(row, "IsWebMaster");
        IsShopMaster = GetBool(row, "IsShopMaster");
        ImportSourceGuid = Guid.TryParse(GetString(row, "ImportSourceGuid"), out var source) ? source : Guid.Empty;
    }

    protected override void WriteTo(DataRow row)
    {
        row["SamName"] = SamName;
        row["DomainName"] = ToDb(DomainName);
        row["Name"] = ToDb(Name);
        row["EMail"] = ToDb(EMail);
        row["Password"] = ToDb(Password);
        row["CategoryName"] = ToDb(CategoryName);
        row["Active"] = IsActive;
        row["IsActiveDirectoryUser"] = IsActiveDirectoryUser;
        row["IsAdministrator"] = IsAdministrator;
        row["IsWebMaster"] = IsWebMaster;
        row["IsShopMaster"] = IsShopMaster;
        row["ImportSourceGuid"] = ImportSourceGuid == Guid.Empty ? DBNull.Value : ImportSourceGuid.ToString(@"D");
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebUser)other;
        SamName = source.SamName;
        DomainName = source.DomainName;
        Name = source.Name;
        EMail = source.EMail;
        Password = source.Password;
        CategoryName = source.CategoryName;
        IsActive = source.IsActive;
        IsActiveDirectoryUser = source.IsActiveDirectoryUser;
        IsAdministrator = source.IsAdministrator;
        IsWebMaster = source.IsWebMaster;
        IsShopMaster = source.IsShopMaster;
        ImportSourceGuid = source.ImportSourceGuid;
    }

    public override string ToString() => $"{SamName} ({ID})";
}
