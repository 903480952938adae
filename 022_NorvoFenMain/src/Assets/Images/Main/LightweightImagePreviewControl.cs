/*
 * A plain PictureBox that shows an image with the same rule: centered if it is smaller in both
 * dimensions, zoomed otherwise. Failures are only logged, with no error display. The size mode is
 * chosen once per DisplayImage and is not re-evaluated when the control is resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Assets.Images.Main;

public class LightweightImagePreviewControl : PictureBox
{
    #region Public-section
    #region Methods
    public void DisplayImage(Image? image)
    {
        if (image == null)
        {
            // Null hides the control. A later non-null image makes it visible again.
            Visible = false;
            return;
        }

        try
        {
            Image = image;
            Visible = true;
            updateImageSizeMode();
        }
        catch (Exception x)
        {
            // The exception is swallowed, so the control may already be visible and showing the
            // new image with its previous size mode.
            LogAndTraceHelper.LogError(x, "Error during displaying in-memory image.");
        }
    }
    #endregion
    #endregion
    #region Non-Public-section
    #region Methods
    private void updateImageSizeMode()
    {
        var image = Image;
        if (image == null)
        {
            return;
        }

        // Example: a 40x40 image in a 100x50 control is centered; in a 100x40 control it is
        // zoomed.
        if (image.Width < Width && image.Height < Height)
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
        }
        else
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }
    }
    #endregion
    #endregion
}
