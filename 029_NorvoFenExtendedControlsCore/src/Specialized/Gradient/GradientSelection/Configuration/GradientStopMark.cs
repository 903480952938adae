/*
 * A gradient color stop with a free tag. Its position setter clamps to 0–100, so 120 stores 100
 * and -5 stores 0.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;

public sealed class GradientStopMark
{
    public Color Color { get; set; }

    float io;
    public float PercentagePosition
    {
        get
        {
            return io;
        }
        set
        {
            io = Math.Max(0, Math.Min(100, value));
        }
    }

    public object? Tag { get; set; }
}
