namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>Where an attribute holds: for the whole project (global) or on one page.</summary>
public enum AttributeMode
{
    Project = 0,
    ProjectOrGlobal = Project,
    ProjectMode = Project,
    General = Project,
    StandAlone = Project,
    /// <summary>The attribute dialog's mode for the whole project (categories of all attributes).</summary>
    ComplexelLy = Project,

    Page = 1,
    PageMode = Page,
    Site = Page,
    Specific = Page,
    WebPageAttribute = Page,
    /// <summary>On a page, handed down to its sub-pages.</summary>
    Entail = Page,
}
