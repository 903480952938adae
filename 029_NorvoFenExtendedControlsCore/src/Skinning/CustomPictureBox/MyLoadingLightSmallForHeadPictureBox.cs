using System.ComponentModel;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox
{
    /// <summary>
    /// The small busy indicator as placed in a header by the designer (which brackets it with
    /// BeginInit/EndInit like a picture box).
    /// </summary>
    public class MyLoadingLightSmallForHeadPictureBox : MyLoadingLightSmallPictureBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
