namespace NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

/// <summary>User groups as a query returns them, in their order, or as a dialog collects them.</summary>
public class WebUserGroupCollection : List<WebUserGroup>
{
    public WebUserGroupCollection()
    {
    }

    public WebUserGroupCollection(IEnumerable<WebUserGroup> items) : base(items)
    {
    }
}
