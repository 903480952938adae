/*
 * Carries the modal's outcome: an OK flag, and selected items that default to an empty result.
 */
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;

#nullable enable

public sealed class GenericSelectionComponentResult
{
    public bool WasClosedWithOK { get; set; } = false;
    public GenericImageSelectionResult Result { get; set; } = new GenericImageSelectionResult();
}
