/*
 * Holds the colors and font for a wizard header as plain settable values.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

public sealed class MyWizardAppearanceInfos
{
    public Color HeaderBackColor { get; set; }
    public Color HeaderForeColor { get; set; }
    public Font HeaderFont { get; set; }
}
