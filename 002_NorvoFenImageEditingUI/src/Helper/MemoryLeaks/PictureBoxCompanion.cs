/*
 * Tracks whether the image shown in a PictureBox is owned here, and disposes an owned image when
 * it is replaced or when the control's window handle is destroyed without being recreated.
 * SetImage records an ownership flag with each new image, and both the HandleDestroyed handler and
 * the next SetImage consult it. GetImage hands out a clone, so the displayed image stays with the
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.MemoryLeaks;

namespace NorvoFen.ImageEditing.UI.Helper.MemoryLeaks
{
    public class PictureBoxCompanion
    {
        // == Fields section ==================================================

        private readonly PictureBox _pictureBox;
        /// <summary>
        /// True when the image now in the PictureBox must be disposed by this helper. Images set
        /// without ownership are left to whoever supplied them.
        /// </summary>
        private bool _prevHasOwnership;

        // == Init section ====================================================

        public PictureBoxCompanion(PictureBox pictureBox)
        {
            _pictureBox = pictureBox;
            _pictureBox.HandleDestroyed += _pictureBox_HandleDestroyed;
        }

        /// <summary>
        /// When the window goes away, an owned image is detached from the Image property and
        /// disposed.
        /// </summary>
        private void _pictureBox_HandleDestroyed(object sender, EventArgs e)
        {
            // A handle that is only recreated keeps its image.
            if (_pictureBox.Image != null && !_pictureBox.RecreatingHandle)
            {
                if (_prevHasOwnership)
                {
                    var tmp = _pictureBox.Image;

                    // The Image property is cleared before disposal so the control never holds a
                    // disposed image.
                    _pictureBox.Image = null;
                    _prevHasOwnership = false;

                    tmp.Dispose();
                }
            }
        }

        // == Functions section ===============================================

        public void SetImage(ImageBundle bundle)
        {
            if (bundle?.Image == null)
            {
                SetImage(null, false);
            }
            else
            {
                // Ownership follows whatever CheckReleaseOwnership reports for the bundle.
                SetImage(bundle.Image, bundle.CheckReleaseOwnership());
            }
        }

        public void SetImage(Image image, bool takeOwnership)
        {
            if (_pictureBox.Image != null)
            {
                if (_prevHasOwnership)
                {
                    var tmp = _pictureBox.Image;

                    _pictureBox.Image = null;
                    _prevHasOwnership = false;

                    tmp.Dispose();
                }
            }

            // 1. setzen
            _pictureBox.Image = image;
            _prevHasOwnership = takeOwnership;
        }

        public ImageBundle GetImage()
        {
            if (_pictureBox.Image == null)
            {
                return null;
            }

            // A clone, so the caller can dispose its copy without touching the displayed image.
            return new ImageBundle((Image) _pictureBox.Image.Clone(), true);
        }
    }
}
