namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>The role that a user group gives its members in the editor.</summary>
public enum UserRole
{
    None = 0,
    Administrator = 1,
    Admin = Administrator,
    WebMaster = 2,
    ShopMaster = 3,
    Shop = ShopMaster,
    Editor = 4,
}

/// <summary>Which users a query returns by their active flag.</summary>
public enum UserRetrieveActiveMode
{
    AllUsers = 0,
    IncludeInactive = AllUsers,
    OnlyActive = 1,
    Active = OnlyActive,
    All = AllUsers,
    Default = AllUsers,
    TrueOnly = OnlyActive,
}
