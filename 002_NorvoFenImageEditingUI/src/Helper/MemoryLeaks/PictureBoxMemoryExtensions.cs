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
                // The previous image is disposed unless it is the new one, so it must not be shared with other
                // users.
                if (!ReferenceEquals(pictureBox.Image, image))
                    pictureBox.Image?.Dispose();

                pictureBox.Image = image;
            }
        }
    }
}
