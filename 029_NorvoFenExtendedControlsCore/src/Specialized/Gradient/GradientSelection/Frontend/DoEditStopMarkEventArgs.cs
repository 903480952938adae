/*
 * Hands the stop mark to an edit handler. Setting Handled makes the control take the mark back and
 * repaint even if nothing changed.
 */
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;

public class DoEditStopMarkEventArgs : EventArgs
{
    public GradientStopMark StopMark { get; private set; }

    public bool Handled { get; set; }

    public DoEditStopMarkEventArgs(GradientStopMark stopMark)
    {
        StopMark = stopMark;
    }
}
