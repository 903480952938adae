using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.Custom;

/// <summary>
/// A border host that paints the focus/hover border colour itself instead of taking it as its
/// BackColor; <see cref="FocusAndHoverBorderEnabler"/> calls it.
/// </summary>
public interface ISetBackColor
{
    void DoSetBackColor(Color c);
}
