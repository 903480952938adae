/*
 * Constrains the zoom factor to a minimum and maximum, and keeps the image-to-crop offset within
 * pan limits derived from the content image and crop sizes. The zoom setter clamps and stores the
 * value, then reassigns the current offset so the offset setter re-clamps it against limits
 * recomputed from the current sizes. The zoom getter clamps again, so a stored value read after
 * the range changes is passed through the current limits.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    public class ZoomPanCanvasBase05Limits : ZoomPanCanvasBase04Zooming
    {
        public const float DefaultMinimumImageZoomFactor = 0.1f;
        public const float DefaultMaximumImageZoomFactor = 1;

        private float _maximumImageZoomFactor = DefaultMaximumImageZoomFactor;

        private float _minimumImageZoomFactor = DefaultMinimumImageZoomFactor;

        /// <summary>
        /// Per-axis pan limits, refreshed by calculatePanLimits right before each clamped offset
        /// assignment; they are only meaningful after that call.
        /// </summary>
        private int _inMemoryPanLimitXMaximum;
        private int _inMemoryPanLimitXMinimum;
        private int _inMemoryPanLimitYMaximum;
        private int _inMemoryPanLimitYMinimum;

        // == Independent properties section ==================================

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual float MaximumImageZoomFactor
        {
            get => _maximumImageZoomFactor;
            set
            {
                _maximumImageZoomFactor = value;
                OnPropertyChanged("MaximumImageZoomFactor");
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual float MinimumImageZoomFactor
        {
            get => _minimumImageZoomFactor;
            set
            {
                _minimumImageZoomFactor = value;
                OnPropertyChanged("MinimumImageZoomFactor");
            }
        }

        // == Dependent properties section ===================================

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override float InMemoryImageZoomFactor
        {
            // Clamped on read as well, so a stored zoom is passed through the current limits.
            get => base.InMemoryImageZoomFactor.EnsureInsideLimits(MinimumImageZoomFactor, MaximumImageZoomFactor);

            set
            {
                base.InMemoryImageZoomFactor = value.EnsureInsideLimits(MinimumImageZoomFactor, MaximumImageZoomFactor);

                // Wichtig: wenn der ImageToCropRectOffset gesetzt wurde, kann Dependent gesetzt werden
                InMemoryImageToCropRectOffset = InMemoryImageToCropRectOffset;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Point InMemoryImageToCropRectOffset
        {
            get => base.InMemoryImageToCropRectOffset;

            set
            {
                // Without a content image there are no sizes to limit against, so the offset is
                // stored as given.
                if (InMemoryContentImage == null)
                {
                    base.InMemoryImageToCropRectOffset = value;
                    return;
                }

                calculatePanLimits();

                // Each axis is passed through EnsureInsideLimits separately with the pair just
                // computed.
                base.InMemoryImageToCropRectOffset = new Point(value.X.EnsureInsideLimits(_inMemoryPanLimitXMinimum, _inMemoryPanLimitXMaximum),
                    value.Y.EnsureInsideLimits(_inMemoryPanLimitYMinimum, _inMemoryPanLimitYMaximum));
            }
        }

        // == Other functions section ===================================

        private void calculatePanLimits()
        {
            // An axis counts as wide or high only when the content is strictly larger than the
            // crop. Equal sizes give a pan range of zero, and both limits of that axis become 0.
            bool wideImage = (InMemoryContentImageSize.Width) > InMemoryCropSize.Width;
            bool highImage = (InMemoryContentImageSize.Height) > InMemoryCropSize.Height;

            // Crop minus content, negative when the content is larger. Example: content 800 wide
            // and crop 500 give -300, so the X limits are 0 and -300. Content 300 and crop 500
            // give 200, so the X limits are 200 and 0.
            int optionalPanRangeX = InMemoryCropSize.Width - InMemoryContentImageSize.Width;
            int optionalPanRangeY = InMemoryCropSize.Height - InMemoryContentImageSize.Height;

            if (wideImage)
            {
                _inMemoryPanLimitXMinimum = 0;
                _inMemoryPanLimitXMaximum = optionalPanRangeX;
            }
            else
            {
                _inMemoryPanLimitXMinimum = optionalPanRangeX;
                _inMemoryPanLimitXMaximum = 0;
            }

            if (highImage)
            {
                _inMemoryPanLimitYMinimum = 0;
                _inMemoryPanLimitYMaximum = optionalPanRangeY;
            }
            else
            {
                _inMemoryPanLimitYMinimum = optionalPanRangeY;
                _inMemoryPanLimitYMaximum = 0;
            }
        }
    }
}
