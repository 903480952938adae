namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;

/// <summary>
/// A skinned label; a grayed label paints its text in the skin's grayed text colour.
/// </summary>
public interface IMyLabelControl
{
    bool IsGrayed { get; }
}
