/*
 * Event data naming the tab and selected items for a UI refresh; both must be set when the object
 * is created.
 */
namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

public sealed class NeedUpdateUiEventArgs
{
    public required GenericImageSelectionTab SelectedTab { get; init; }

    public required ExtendedGenericImageSelectionResultItem[] SelectedItems { get; init; }
}
