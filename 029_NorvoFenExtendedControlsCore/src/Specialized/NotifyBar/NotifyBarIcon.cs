namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;

/// <summary>
/// Symbol shown at the left of a notify bar.
/// </summary>
public enum NotifyBarIcon
{
    Question
}
