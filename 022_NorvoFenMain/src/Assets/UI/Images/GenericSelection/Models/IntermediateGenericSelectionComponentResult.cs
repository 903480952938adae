namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

/// <summary>
/// Intermediate result of a selection tab, saying which tab to go to next and what was selected.
/// </summary>
public sealed class IntermediateGenericSelectionComponentResult
{
    /// <summary>
    /// Der Tab, wo es weiter gehen soll (in der Regel OK).
    /// </summary>
    public GenericImageSelectionTab? SelectedTab { get; set; }

    public ExtendedGenericImageSelectionResultItem[]? SelectedItems { get; set; }
}
