using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ImageEditing.UI.Helper.MemoryLeaks
{
    public static class PictureBoxMemoryExtensions
    {
        public static void SafeSetImage(this PictureBox pictureBox, Image image)
        {
            if (pictureBox != null)
            {
                // The previous image is always disposed, so it must not be shared with other
                // users.
                pictureBox.Image?.Dispose();

                pictureBox.Image = image;
            }
        }
    }
}
