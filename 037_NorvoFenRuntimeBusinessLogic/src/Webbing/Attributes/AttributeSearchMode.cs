namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>Where an attribute of a page is looked for.</summary>
public enum AttributeSearchMode
{
    /// <summary>On the page itself only.</summary>
    Page_Attribute,

    /// <summary>On the page, else on the nearest ancestor that hands it down (Entail).</summary>
    FirstParent,
}
