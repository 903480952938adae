/*
 * Bundles the usual setup of the canvas into one call. It sets the crop size, loads or assigns the
 * content image, sizes the on-screen view, fits and centers the image, then connects the optional
 * track bar and size edits. The crop size comes first because every later step measures against
 * it.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    public class ZoomPanCanvasBase10Comfort : ZoomPanCanvasBase09FileSystem
    {
        public Size ComfortableLoadInMemoryContentImage(string filePath, int cropWidth, int cropHeight, MyZoomTrackBarControl trackBar = null,
            MyTextEdit widthControl = null, MyTextEdit heightControl = null)
        {
            return ComfortableLoadInMemoryContentImage(filePath, new Size(cropWidth, cropHeight), trackBar, widthControl, heightControl);
        }

        public Size ComfortableLoadInMemoryContentImage(string filePath, Size cropSize, MyZoomTrackBarControl trackBar = null,
            MyTextEdit widthControl = null, MyTextEdit heightControl = null)
        {
            // Set before the image so that the zoom limits and fitting below use the new crop.
            InMemoryCropSize = cropSize;

            LoadInMemoryContentImage(filePath);

            SetAutomaticOnScreenZoomFactor();
            ZoomToFit();
            // ZoomToFit returns early without an image, so centering is also called here directly.
            CenterImage();

            // Connected last so that the track bar range and position come from the zoom limits of
            // the new image.
            ConnectTrackBar(trackBar, widthControl, heightControl);

            // The loaded image's size, or an empty Size when no image is set.
            return InMemoryContentImage?.Size ?? new Size();
        }

        public void ComfortableSetInMemoryContentImage(Image inMemoryContentImage, int cropWidth, int cropHeight, MyZoomTrackBarControl trackBar = null,
            MyTextEdit widthControl = null, MyTextEdit heightControl = null)
        {
            ComfortableSetInMemoryContentImage(inMemoryContentImage, new Size(cropWidth, cropHeight), trackBar, widthControl, heightControl);
        }

        public void ComfortableSetInMemoryContentImage(Image inMemoryContentImage, Size cropSize, MyZoomTrackBarControl trackBar = null,
            MyTextEdit widthControl = null, MyTextEdit heightControl = null)
        {
            InMemoryCropSize = cropSize;
            // Assigned after the crop size, matching the file-loading overload.
            InMemoryContentImage = inMemoryContentImage;

            SetAutomaticOnScreenZoomFactor();
            ZoomToFit();
            CenterImage();

            ConnectTrackBar(trackBar, widthControl, heightControl);
        }
    }
}
