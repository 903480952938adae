using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Exceptions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Core;

/// <summary>
/// Checks what the logged-in user (<c>SettingsGeneral.CurrentUser</c>) may do in the project
/// (<c>project.AccessControlCentral</c>). Without user management or without a logged-in user, and
/// for administrators and web masters, everything is allowed. Otherwise a page (or the page of page
/// content) is changed only when one of the user's groups holds the matching page permission
/// (<see cref="WebPage.CumulatedEffectivePermissions"/>); objects outside the page tree (assets)
/// carry no permissions and are allowed.
/// </summary>
public class WebAccessControlCentral
{
    private int _runningOperations;

    public WebAccessControlCentral(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>The operations granted by <c>Check</c> whose tickets are not disposed yet.</summary>
    public int RunningOperations => Volatile.Read(ref _runningOperations);

    public bool Can(AccessOperation operation, object? target) => GetDenialReason(operation, target) == null;

    public bool Can(PageAccessOperation operation, WebPage? page) => GetDenialReason(operation, page) == null;

    /// <summary>Grants the operation (dispose the ticket when done) or throws <see cref="WebAccessControlException"/>.</summary>
    public WebAccessControlTicket Check(AccessOperation operation, object? target)
    {
        var reason = GetDenialReason(operation, target);
        if (reason != null) throw new WebAccessControlException(reason);
        return grant(operation.ToString(), target);
    }

    /// <summary>Grants the operation on the page (dispose the ticket when done) or throws <see cref="WebAccessControlException"/>.</summary>
    public WebAccessControlTicket Check(PageAccessOperation operation, WebPage? page)
    {
        var reason = GetDenialReason(operation, page);
        if (reason != null) throw new WebAccessControlException(reason);
        return grant(operation.ToString(), page);
    }

    /// <summary>Why the operation is refused; null when it is allowed.</summary>
    public string? GetDenialReason(AccessOperation operation, object? target)
    {
        var page = target switch
        {
            WebPage p => p,
            PageContentEntityBase content => content.Page,
            _ => null,
        };
        if (page == null) return null;

        // Making something below a page is adding a sub-page; editing or deleting content on a page is
        // editing its articles; the page itself needs the right to edit the page.
        var pageOperation = operation == AccessOperation.Create
            ? PageAccessOperation.AddSubPages
            : target is WebPage ? PageAccessOperation.EditPage : PageAccessOperation.EditArticle;
        return GetDenialReason(pageOperation, page);
    }

    public string? GetDenialReason(PageAccessOperation operation, WebPage? page)
    {
        var user = RestrictedUser;
        if (user == null || page == null) return null;

        var needed = operation switch
        {
            PageAccessOperation.Read => UserPagePermission.ReadPage,
            PageAccessOperation.EditPage => UserPagePermission.CanEditPage,
            PageAccessOperation.EditArticle => UserPagePermission.CanEditArticles,
            _ => UserPagePermission.CanAddSubPages,
        };
        var groupIDs = new HashSet<int>(user.Groups.Select(g => g.ID));
        if (page.CumulatedEffectivePermissions.Any(p => groupIDs.Contains(p.UserGroupID) && (p.Permissions & needed) == needed))
        {
            return null;
        }

        return operation switch
        {
            PageAccessOperation.Read => $"Der Benutzer „{user.NameIntelli}“ darf die Seite „{page.Name}“ nicht lesen.",
            PageAccessOperation.EditPage => $"Der Benutzer „{user.NameIntelli}“ darf die Seite „{page.Name}“ nicht bearbeiten.",
            PageAccessOperation.EditArticle => $"Der Benutzer „{user.NameIntelli}“ darf die Inhalte der Seite „{page.Name}“ nicht bearbeiten.",
            _ => $"Der Benutzer „{user.NameIntelli}“ darf unter der Seite „{page.Name}“ keine Seiten hinzufügen.",
        };
    }

    /// <summary>The logged-in user when the page permissions limit him; null when everything is allowed.</summary>
    private WebUser? RestrictedUser
    {
        get
        {
            if (!WebProject.IsLoaded || WebProject.SettingsGeneral.UserManagementDisabled) return null;
            var user = WebProject.SettingsGeneral.CurrentUser;
            if (user == null || user.HasRole(UserRole.Administrator) || user.HasRole(UserRole.WebMaster)) return null;
            return user;
        }
    }

    private WebAccessControlTicket grant(string operation, object? target)
    {
        Interlocked.Increment(ref _runningOperations);
        return new WebAccessControlTicket(this, operation, target);
    }

    internal void Release(WebAccessControlTicket ticket) => Interlocked.Decrement(ref _runningOperations);
}
