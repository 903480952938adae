/*
 * Replaces the configurable zoom range with fixed rules and adds helpers that size the on-screen
 * view, fit the image into the crop and center it. The maximum is always 1 and the minimum is
 * derived from the image and crop sizes. ZoomToFit's result therefore passes through the zoom
 * setter's limits before CenterImage sets an offset that the offset setter clamps again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    public class ZoomPanCanvasBase07Convenience : ZoomPanCanvasBase06Export
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override float MaximumImageZoomFactor
        {
            get => DefaultMaximumImageZoomFactor;

            // The assigned value is ignored, but the base setter still runs so it stores the fixed
            // value and raises its change notification.
            set => base.MaximumImageZoomFactor = DefaultMaximumImageZoomFactor;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override float MinimumImageZoomFactor
        {
            get => calculateMinimumZoomFactor();

            // The assigned value is ignored in the same way, and the computed minimum is stored
            // instead.
            set => base.MinimumImageZoomFactor = calculateMinimumZoomFactor();
        }

        public void SetAutomaticOnScreenZoomFactor()
        {
            // The crop should fit into 90 percent of the client area on screen.
            var availableSpace = new Size((int) (ClientSize.Width * 0.9f), (int) (ClientSize.Height * 0.9f));
            var realSize = InMemoryCropSize;

            // A crop smaller than that space on both axes is shown at its real size.
            if (realSize.Width < availableSpace.Width && realSize.Height < availableSpace.Height)
            {
                OnScreenZoomFactor = 1;
                return;
            }

            // Otherwise the smaller ratio is used so both axes fit. Example: a 1000x800 client
            // gives 900x720, and a 1800x600 crop yields 0.5 and 1.2, so the factor is 0.5.
            float horizontalFactor = availableSpace.Width / (float) realSize.Width;
            float verticalFactor = availableSpace.Height / (float) realSize.Height;

            OnScreenZoomFactor = Math.Min(horizontalFactor, verticalFactor);
        }


        public void ZoomToFit(bool shouldFullyFill = true)
        {
            if (InMemoryContentImage == null)
            {
                return;
            }

            float zoomOne = InMemoryCropSize.Width / (float) InMemoryContentImage.Width;
            float zoomTwo = InMemoryCropSize.Height / (float) InMemoryContentImage.Height;

            // Example: crop 400x300 and image 800x400 give 0.5 and 0.75. With shouldFullyFill the
            // larger ratio 0.75 makes the image 600x300, which covers the crop; otherwise 0.5
            // makes it 400x200, which fits inside. The setter then applies the limits.
            if (zoomOne < zoomTwo)
            {
                if (shouldFullyFill)
                {
                    InMemoryImageZoomFactor = InMemoryCropSize.Height / (float) InMemoryContentImage.Height;
                }
                else
                {
                    InMemoryImageZoomFactor = InMemoryCropSize.Width / (float) InMemoryContentImage.Width;
                }
            }
            else
            {
                if (shouldFullyFill)
                {
                    InMemoryImageZoomFactor = InMemoryCropSize.Width / (float) InMemoryContentImage.Width;
                }
                else
                {
                    InMemoryImageZoomFactor = InMemoryCropSize.Height / (float) InMemoryContentImage.Height;
                }
            }

            CenterImage();
        }

        public virtual void CenterImage()
        {
            // Integer division truncates toward zero. The offset is negative when the content is
            // larger than the crop; for example, crop 400 and content 600 give -100.
            int horizontalOffset = (InMemoryCropSize.Width - InMemoryContentImageSize.Width) / 2;
            int verticalOffset = (InMemoryCropSize.Height - InMemoryContentImageSize.Height) / 2;

            InMemoryImageToCropRectOffset = new Point(horizontalOffset, verticalOffset);
        }

        // Calculated zoom factor that usually "suppresses" the original absolute ZoomFactor.
        private float calculateMinimumZoomFactor()
        {
            if (InMemoryContentImage == null)
            {
                return DefaultMinimumImageZoomFactor;
            }

            // An image that already fits in the crop gets a minimum of 1, which together with the
            // maximum of 1 pins the zoom at 1.
            if (InMemoryContentImage.Width <= InMemoryCropSize.Width && InMemoryContentImage.Height <= InMemoryCropSize.Height)
            {
                return 1;
            }

            float horizontalZoom = InMemoryCropSize.Width / (float) InMemoryContentImage.Width;
            float verticalZoom = InMemoryCropSize.Height / (float) InMemoryContentImage.Height;

            float bestZoom = Math.Min(horizontalZoom, verticalZoom);

            // Example: crop 400x300 and image 800x400 give a best zoom of 0.5 and a result of 0.1,
            // so the default minimum applies unless fitting needs a smaller zoom.
            return Math.Min(DefaultMinimumImageZoomFactor, bestZoom);
        }

    }
}
