namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>Where an attribute holds: for the whole project (global) or on one page.</summary>
public enum AttributeMode
{
    Project = 0,
    ProjectOrGlobal = Project,
    ProjectMode = Project,
    General = Project,

    Page = 1,
    PageMode = Page,
    Site = Page,
    Specific = Page,
    WebPageAttribute = Page,
}
