namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Where a page value is calculated: in a page's properties dialog, while editing it, or for the search result preview.</summary>
public enum WebPageValueCalculationContext
{
    PageProperty,
    Editing,
    GetGoogleUrl
}
