using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

/// <summary>
/// Large busy indicator for light backgrounds (e.g. while a wizard page loads): the turning arc of
/// <see cref="MyLoadingLightSmallPictureBox"/>, drawn at a larger size.
/// </summary>
public class MyLoadingLightBigPictureBox : MyLoadingLightSmallPictureBox
{
    public new const int FixedWidth = 48;
    public new const int FixedHeight = 48;

    public MyLoadingLightBigPictureBox()
    {
        Size = new Size(FixedWidth, FixedHeight);
    }

    protected override Size DefaultSize => new(FixedWidth, FixedHeight);
}
