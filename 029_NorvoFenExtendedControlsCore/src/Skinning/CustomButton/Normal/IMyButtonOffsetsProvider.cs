using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;

/// <summary>
/// A button that shifts its image and caption by fixed offsets when painted.
/// </summary>
public interface IMyButtonOffsetsProvider
{
    Point InternalImageOffset { get; }

    Point InternalCaptionOffset { get; }
}
