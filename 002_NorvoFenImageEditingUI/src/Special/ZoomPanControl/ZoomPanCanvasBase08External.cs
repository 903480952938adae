/*
 * Links the canvas to an external zoom track bar and to width and height text edits. Zoom factors
 * map to integer track positions through TrackFactor. Changing the zoom in code moves the track
 * bar, and moving the track bar sets the zoom; the guard flag stops the two from feeding each
 * other. Valid numbers typed into the edits are passed on as a new crop size through
 * ApplyNewInMemoryCropSize.
 */
using System;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    public class ZoomPanCanvasBase08External : ZoomPanCanvasBase07Convenience
    {
        /// <summary>
        /// Scale between zoom factor and track position: zoom 0.25 is position 2500, and zoom 1 is
        /// 10000.
        /// </summary>
        private const float TrackFactor = 10000;

        /// <summary>
        /// True while updateTrackBar writes the track value, so the ValueChanged event this raises
        /// does not write the zoom back.
        /// </summary>
        private bool _isInsideUpdateTrackBar;

        private MyZoomTrackBarControl _trackBar;
        private MyTextEdit _widthControl;
        private MyTextEdit _heightControl;

        private const int minWidth = 10;
        private const int minHeight = 10;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override float InMemoryImageZoomFactor
        {
            get => base.InMemoryImageZoomFactor;

            set
            {
                base.InMemoryImageZoomFactor = value;
                // Runs after the base setter, so the track bar shows the limited value from the
                // getter rather than the raw one.
                updateTrackBar();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override float MinimumImageZoomFactor
        {
            get => base.MinimumImageZoomFactor;

            set
            {
                base.MinimumImageZoomFactor = value;
                // The range is recalculated after each change because the base setters in this
                // chain store computed values rather than the value passed.
                recalculateTrackBar();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override float MaximumImageZoomFactor
        {
            get => base.MaximumImageZoomFactor;

            set
            {
                base.MaximumImageZoomFactor = value;
                recalculateTrackBar();
            }
        }

        public void ConnectTrackBar(MyZoomTrackBarControl trackBar, MyTextEdit widthControl, MyTextEdit heightControl)
        {
            // The fields are stored before the null checks, so a null track bar stops
            // recalculateTrackBar and updateTrackBar from touching any control.
            _trackBar = trackBar;
            _widthControl = widthControl;
            _heightControl = heightControl;

            if (trackBar != null)
            {
                trackBar.ValueChanged += trackBar_ValueChanged;

                // Range first, then value, so the current zoom is written into a track bar that
                // already spans it.
                recalculateTrackBar();
                updateTrackBar();
            }

            if (widthControl != null)
            {
                widthControl.TextChanged += widthControl_EditValueChanged;
            }

            if (heightControl != null)
            {
                heightControl.TextChanged += heightControl_EditValueChanged;
            }
        }

        private void widthControl_EditValueChanged(object sender, EventArgs e)
        {
            string sVal = ((MyTextEdit) sender)?.Text;
            if (int.TryParse(sVal, out int val))
            {
                // In C#, a comparison with the width of a null image is false, so typed values are
                // ignored when there is no content image. Values below 10 are ignored too.
                if (val >= minWidth && val <= InMemoryContentImage?.Width)
                {
                    ApplyNewInMemoryCropSize(val, InMemoryCropSize.Height);
                }
            }
        }

        private void heightControl_EditValueChanged(object sender, EventArgs e)
        {
            string sVal = ((MyTextEdit) sender)?.Text;
            if (int.TryParse(sVal, out int val))
            {
                if (val >= minHeight && val <= InMemoryContentImage?.Height)
                {
                    ApplyNewInMemoryCropSize(InMemoryCropSize.Width, val);
                }
            }
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            if (!_isInsideUpdateTrackBar)
            {
                // A missing track bar gives 0, which the zoom setter passes through
                // EnsureInsideLimits. Invalidate repaints with the new zoom.
                InMemoryImageZoomFactor = (_trackBar?.Value ?? 0) / TrackFactor;
                Invalidate();
            }
        }

        private void recalculateTrackBar()
        {
            if (_trackBar != null)
            {
                // Rounded to the nearest position rather than truncated by the cast.
                _trackBar.Properties.Minimum = (int) Math.Round(MinimumImageZoomFactor * TrackFactor);
                _trackBar.Properties.Maximum = (int) Math.Round(MaximumImageZoomFactor * TrackFactor);
            }
        }

        private void updateTrackBar()
        {
            if (_trackBar != null)
            {
                if (!_isInsideUpdateTrackBar)
                {
                    // The flag is raised only around the assignment, so the ValueChanged event
                    // fired by it is ignored.
                    _isInsideUpdateTrackBar = true;
                    _trackBar.Value = (int) Math.Round(InMemoryImageZoomFactor * TrackFactor);
                    _isInsideUpdateTrackBar = false;
                }
            }
        }
    }
}
