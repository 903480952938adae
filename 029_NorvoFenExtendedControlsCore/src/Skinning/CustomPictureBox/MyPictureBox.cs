/*
 * A PictureBox whose default margin is zero on every side.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

public class MyPictureBox : PictureBox
{
    protected override Padding DefaultMargin => new(0, 0, 0, 0);
}
