using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.AngleSelection;

/// <summary>
/// Plain settings holder with no defaults: colours start as Color.Empty and sizes as zero until
/// assigned.
/// </summary>
public class MyAngleSelectorDimensions
{
    /// <summary>
    /// Each drawn part has one colour per state: normal, pressed and hover.
    /// </summary>
    public Color InnerColorNormal { get; set; }
    public Color InnerColorPressed { get; set; }
    public Color InnerColorHover { get; set; }

    public Color CircleColorNormal { get; set; }
    public Color CircleColorPressed { get; set; }
    public Color CircleColorHover { get; set; }

    public Color CenterColorNormal { get; set; }
    public Color CenterColorPressed { get; set; }
    public Color CenterColorHover { get; set; }

    public Color AngleLineColorNormal { get; set; }
    public Color AngleLineColorPressed { get; set; }
    public Color AngleLineColorHover { get; set; }

    /// <summary>
    /// The inner size.
    /// </summary>
    public int InnerSize { get; set; }

    /// <summary>
    /// The circle size.
    /// </summary>
    public float CircleSize { get; set; }

    /// <summary>
    /// This is the size of the line depicting the angle.
    /// </summary>
    public float AngleLineSize { get; set; }
}
