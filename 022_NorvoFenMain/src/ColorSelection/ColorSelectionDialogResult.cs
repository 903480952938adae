/*
 * Holds whether the dialog closed with OK and the color selected, if any.
 */
using System.Drawing;

namespace NorvoFen.Main.ColorSelection;

internal sealed class ColorSelectionDialogResult
{
    public bool ClosedWithOK { get; set; }
    public Color? SelectedColor { get; set; }
}
