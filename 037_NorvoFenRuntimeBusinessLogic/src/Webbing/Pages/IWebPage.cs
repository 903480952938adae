using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// What the editor's page tree reads of a page: the full <see cref="WebPage"/> or the tree's
/// <see cref="VisualPageInfo"/> of it.
/// </summary>
public interface IWebPage
{
    int ID { get; }

    string Name { get; }

    PageType Type { get; }

    WebProject WebProject { get; }

    int ProjectFolderID { get; }

    int ParentID { get; }

    int OrderPosition { get; set; }

    bool IsVisible { get; }

    bool HasUrl { get; }

    bool IsActive { get; }

    DateTime ActiveBegin { get; }

    DateTime ActiveEnd { get; }
}
