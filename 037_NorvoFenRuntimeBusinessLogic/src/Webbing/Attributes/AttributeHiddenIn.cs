namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>
/// Where the attribute lists leave out an attribute whose template attribute (of the same name) carries
/// the flag: in the project's list, in a project folder's list or in a page's list. The list of the
/// project window and the list of the Blazor window name the same flags differently.
/// </summary>
[Flags]
public enum AttributeHiddenIn
{
    None = 0,
    Nowhere = None,

    /// <summary>The list of the project's (global) attributes.</summary>
    FullProject = 1,
    Attributes_Project = FullProject,

    /// <summary>The list of a project folder's attributes.</summary>
    Folder = 2,
    Attributes_Folder = Folder,

    /// <summary>The list of a page's attributes.</summary>
    Element_Page_Widget = 4,
    Attributes_Html = Element_Page_Widget,

    Everywhere = FullProject | Folder | Element_Page_Widget,
}
