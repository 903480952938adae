namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

/// <summary>
/// Result of the image selection dialog.
/// </summary>
public sealed class GenericImageSelectionResult
{
    public GenericImageSelectionResultItem[]? Results { get; set; }

    /// <summary>
    /// Gives the first item, or null when Results is null or empty; with multi-selection the other
    /// items must be read from Results.
    /// </summary>
    public GenericImageSelectionResultItem? Result
        => Results != null && Results.Length > 0
                  ? Results[0]
                  : null;
    
    /// <summary>
    /// Ob die value keine value ist, sondern <see cref="WebProjects.Assets.ImageAsset"/>
    /// für die NO_IMAGE Seite steht.
    /// </summary>
    public bool NoImage { get; set; }
}
