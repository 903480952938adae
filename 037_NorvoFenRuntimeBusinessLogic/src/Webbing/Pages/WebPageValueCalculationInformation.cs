namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>The page whose derived values (file name, address, title) <see cref="WebPageValueCalculationController"/> calculates.</summary>
public sealed class WebPageValueCalculationInformation
{
    public WebPageValueCalculationContext CalculationContext { get; set; }

    /// <summary>The page as edited (its unsaved values count).</summary>
    public WebPage? ElementToEdit { get; set; }
}
