using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// What the members of one user group may do on one page (one row of [PagePermission]). A page
/// with a read permission is protected: only members of the groups that hold it may read it.
/// With Entail the permission holds for the page's sub-pages too.
/// </summary>
public class WebPagePermission : WebEntityBase
{
    public const string PermissionTableName = @"PagePermission";

    private WebPage? _page;

    public WebPagePermission(WebPage page) : base(page?.WebProject ?? throw new ArgumentNullException(nameof(page)))
    {
        _page = page;
        PageID = page.ID;
    }

    protected override string TableName => PermissionTableName;

    public int PageID { get; set; }

    public WebPage? Page => _page != null && _page.ID == PageID ? _page : _page = WebProject.PageManager.GetPageByID(PageID);

    public int UserGroupID { get; set; }

    public WebUserGroup? UserGroup
    {
        get => WebProject.UserManager.GetUserGroupByID(UserGroupID);
        set => UserGroupID = value?.ID ?? 0;
    }

    public string? UserGroupName => UserGroup?.Name;

    public UserPagePermission Permissions { get; set; }

    public bool Entail { get; set; }

    public bool IsEmpty => Permissions == UserPagePermission.NoPermission;

    public bool CanRead
    {
        get => has(UserPagePermission.ReadPage);
        set => set(UserPagePermission.ReadPage, value);
    }

    public bool CanEditPage
    {
        get => has(UserPagePermission.CanEditPage);
        set => set(UserPagePermission.CanEditPage, value);
    }

    public bool CanEditPageItems
    {
        get => has(UserPagePermission.CanEditArticles);
        set => set(UserPagePermission.CanEditArticles, value);
    }

    public bool CanAddSubPages
    {
        get => has(UserPagePermission.CanAddSubPages);
        set => set(UserPagePermission.CanAddSubPages, value);
    }

    public bool IsAudience
    {
        get => has(UserPagePermission.IsAudience);
        set => set(UserPagePermission.IsAudience, value);
    }

    private bool has(UserPagePermission flag) => (Permissions & flag) == flag;

    private void set(UserPagePermission flag, bool value) =>
        Permissions = value ? Permissions | flag : Permissions & ~flag;

    protected override string? GetValidationError()
    {
        if (PageID <= 0 || WebProject.PageManager.GetPageByID(PageID) == null) return $"Die Seite mit ID {PageID} besteht nicht.";
        if (UserGroupID <= 0 || WebProject.UserManager.GetUserGroupByID(UserGroupID) == null) return $"Die Benutzergruppe mit ID {UserGroupID} besteht nicht.";
        return null;
    }

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        PageID = GetInt(row, "PageID");
        UserGroupID = GetInt(row, "UserGroupID");
        Permissions = (UserPagePermission)GetInt(row, "Permissions");
        Entail = GetBool(row, "Entail");
    }

    protected override void WriteTo(DataRow row)
    {
        row["PageID"] = PageID;
        row["UserGroupID"] = UserGroupID;
        row["Permissions"] = (int)Permissions;
        row["Entail"] = Entail;
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebPagePermission)other;
        PageID = source.PageID;
        _page = source._page;
        UserGroupID = source.UserGroupID;
        Permissions = source.Permissions;
        Entail = source.Entail;
    }
}
