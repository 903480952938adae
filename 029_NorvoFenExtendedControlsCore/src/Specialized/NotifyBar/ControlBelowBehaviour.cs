namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;

/// <summary>
/// What happens to the control below when a notify bar is shown above it.
/// </summary>
public enum ControlBelowBehaviour
{
    Move,
    Resize,
    DockOutside
}
