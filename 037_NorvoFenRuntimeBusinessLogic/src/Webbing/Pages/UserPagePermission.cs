namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>What the members of a user group may do on a page (column Permissions).</summary>
[Flags]
public enum UserPagePermission
{
    NoPermission = 0,
    ReadPage = 1,
    CanEditPage = 2,
    CanEditArticles = 4,
    CanAddSubPages = 8,
    IsAudience = 16,
}
