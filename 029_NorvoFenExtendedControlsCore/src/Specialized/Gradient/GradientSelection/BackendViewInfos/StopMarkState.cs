namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;

/// <summary>
/// Mouse state of a gradient stop mark.
/// </summary>
public enum StopMarkState
{
    None,
    Hover,
    Pressed
}
