using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;


namespace NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;

/// <summary>
/// Represents the skin appearance colors of a 4-padding control.
/// </summary>
public sealed class MyPadding4AppearanceInfos
{
    /// <summary>
    /// The colours come in normal/hover pairs. None has a default, so an unset one stays
    /// Color.Empty.
    /// </summary>
    public Color DeleteColorNormal { get; set; }

    public Color DeleteColorHover { get; set; }

    public Color ExpandCollapseColorNormal { get; set; }

    public Color ExpandCollapseColorHover { get; set; }
}
