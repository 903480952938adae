namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

/// <summary>
/// Raised when a tab wants to close the dialog with OK and the given selection.
/// </summary>
public sealed class WantCloseWithOkEventArgs
{
    /// <summary>
    /// Der Tab, wo es weiter gehen soll (in der Regel OK).
    /// </summary>
    public required GenericImageSelectionTab SelectedTab { get; init; }

    public required ExtendedGenericImageSelectionResultItem[] SelectedItems { get; init; }
}
