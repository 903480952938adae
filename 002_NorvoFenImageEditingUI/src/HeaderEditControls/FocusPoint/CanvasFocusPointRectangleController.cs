/*
 * Lets the user place one focus point on the canvas picture box by clicking or left-dragging, and
 * draws it as a full-size crosshair with a bullet and a percentage label. The point is stored in
 * picture-box pixels and kept inside the box. RealFocusPoint divides by the display-to-image scale
 * and RealFocusPointPercentage divides by the image size; the setters run the same chain backwards
 * through PositionFocusPoint. The constructor hooks the mouse, paint and scroll handlers, and
 * Detach and Attach remove and re-add them. RealPointChanged is raised from the paint handler, so
 * listeners learn of a move only once the box repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Crop;
using ZetaShortPaths;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.FocusPoint
{
    /// <summary>
    /// Holds no image data itself: each conversion reads the working-copy image size and the
    /// picture box size at the moment it runs, so the results follow zoom changes without extra
    /// bookkeeping.
    /// </summary>
    internal sealed class CanvasFocusPointRectangleController
    {
        private readonly ImageCanvasControl _canvasControl;

        /// <summary>
        /// Guards Attach and Detach so each handler is added at most once and is removed only when
        /// present.
        /// </summary>
        private bool _attached;

        public CanvasFocusPointRectangleController(ImageCanvasControl canvasControl)
        {
            _canvasControl = canvasControl;

            Attach();
        }

        /// <summary>
        /// Last real point that raised RealPointChanged. Because it starts at Empty, a point still
        /// at the image origin (0,0) on the first paint raises nothing.
        /// </summary>
        PointF _prevRealFocusPoint = PointF.Empty;

        public event EventHandler<RealPointChangedEventArgs> RealPointChanged;

        void checkHandleRealFocusPointChanged()
        {
            var current = RealFocusPoint; 

            // Compares in image pixels, while the event carries the percentage form of the same
            // point.
            if(_prevRealFocusPoint != current)
            {
                _prevRealFocusPoint = current;

                RealPointChanged?.Invoke(this, new RealPointChangedEventArgs(RealFocusPointPercentage));
            }
        }


        /// <summary>
        /// Null until the first mouse press or programmatic positioning. While it is null nothing
        /// is painted and the getter below reports (0,0).
        /// </summary>
        PointF? _focusPointOnScreen = null;

        PointF focusPointOnScreen
        {
            get
            {
                return _focusPointOnScreen ?? PointF.Empty;
            }
        }

        PointF RealFocusPoint
        {
            get
            {
                // Example: a 2000×1000 image shown in a 500×250 box gives factors of 0.25, so
                // screen point (100, 50) becomes real point (400, 200).
                var actualSize = _canvasControl.GetWorkingCopyImage().Size;
                var displaySize = _canvasControl.CanvasPictureBox.Size;

                float factorWidth = ((float)displaySize.Width / (float)actualSize.Width);
                float factorHeight = ((float)displaySize.Height / (float)actualSize.Height);

                var realPoint = new PointF(focusPointOnScreen.X / factorWidth, focusPointOnScreen.Y / factorHeight);

                return realPoint;
            }

            set
            {
                // Goes back to box pixels with truncation, so a read after a write can come back
                // lower. With factor 0.25, real X 403 becomes screen 100.75, is truncated to 100,
                // and reads back as 400.
                PositionFocusPoint(value, true);
            }
        }

        public PointF RealFocusPointPercentage
        {
            get
            {
                // Continuing the example, real point (400, 200) in a 2000×1000 image gives (20,
                // 20) percent.
                var realFocusPoint = RealFocusPoint;

                var actualSize = _canvasControl.GetWorkingCopyImage().Size;

                var percentageWidth = realFocusPoint.X / actualSize.Width;
                var percentageHeight = realFocusPoint.Y / actualSize.Height;

                return new PointF(percentageWidth * 100, percentageHeight * 100);
            }

            set
            {
                var actualSize = _canvasControl.GetWorkingCopyImage().Size;

                // Takes percent, where 50 means the middle. For example, (50, 50) becomes real
                // (1000, 500) and then, through the RealFocusPoint setter, screen (250, 125).
                var pw = value.X / 100;
                var ph = value.Y / 100;

                RealFocusPoint = new PointF(pw * actualSize.Width, ph * actualSize.Height);
            }
        }

        public void Attach()
        {
            if (!_attached)
            {
                _canvasControl.CanvasPictureBox.MouseDown += CanvasPictureBox_MouseDown;

                _canvasControl.CanvasPictureBox.MouseMove += CanvasPictureBox_MouseMove;

                _canvasControl.CanvasPictureBox.Paint += CanvasPictureBox_Paint;

                // The scroll handler only forces a repaint of the picture box.
                _canvasControl.CanvasPanel.Scroll += CanvasPanel_Scroll;

                _attached = true;
            }
        }

        /// <summary>
        /// Unhooks the same four handlers but keeps the stored point, so after Attach it is drawn
        /// again on the next repaint.
        /// </summary>
        public void Detach()
        {
            if (_attached)
            {
                _canvasControl.CanvasPictureBox.MouseDown -= CanvasPictureBox_MouseDown;

                _canvasControl.CanvasPictureBox.MouseMove -= CanvasPictureBox_MouseMove;

                _canvasControl.CanvasPictureBox.Paint -= CanvasPictureBox_Paint;

                _canvasControl.CanvasPanel.Scroll -= CanvasPanel_Scroll;

                _attached = false;
            }
        }

        private void CanvasPanel_Scroll(object sender, ScrollEventArgs e)
        {
            _canvasControl.CanvasPictureBox.Invalidate();
        }

        void changeMouseCursor()
        {
            _canvasControl.CanvasPictureBox.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// A press with any mouse button positions the point, while dragging below follows only the
        /// left button.
        /// </summary>
        private void CanvasPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            changeMouseCursor();

            adjustSelectionRectangle(e.Location);
            _canvasControl.CanvasPictureBox.Invalidate();
        }

        private void CanvasPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            var pointOnScreen = new PointF(e.X, e.Y);

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                changeMouseCursor();

                adjustSelectionRectangle(pointOnScreen);
                _canvasControl.CanvasPictureBox.Invalidate();
            }
        }

        void adjustSelectionRectangle(PointF fpOnScreen)
        {
            _focusPointOnScreen = fpOnScreen;

            // The first assignment stores the raw point and this line replaces it with the clamped
            // one.
            _focusPointOnScreen = limitResizeRectancle(_focusPointOnScreen.Value);
        }

        /// <summary>
        /// Clamps to 0..Width and 0..Height inclusive, so a drag outside the box pins the point to
        /// the nearest edge. For example, (-5, 900) in a 500×250 box becomes (0, 250).
        /// </summary>
        PointF limitResizeRectancle(PointF pos)
        {
            pos = new PointF(Math.Max(pos.X, 0), Math.Max(pos.Y, 0));

            pos = new PointF(Math.Min(pos.X, _canvasControl.CanvasPictureBox.Width),
                             Math.Min(pos.Y, _canvasControl.CanvasPictureBox.Height));

            return pos;
        }

        private void CanvasPictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (_focusPointOnScreen != null)
            {
                paintFullCrosshairLinesXAndY(e.Graphics);
                paintDimensionsText(e.Graphics);
            }
        }

        void paintDimensionsText(Graphics graphics)
        {
            var fp = focusPointOnScreen;

            using (var br = new SolidBrush(Color.FromArgb(220, Color.White)))
            using (var brb = new SolidBrush(Color.FromArgb(220, Color.Black)))
            {
                var rm = RealFocusPointPercentage;
                // Runs before the placement tests, so the event fires even when the label ends up
                // not being drawn.
                checkHandleRealFocusPointChanged();
                // Rounds to whole percent for display only; the event carries the unrounded
                // values.
                var text = $"{Math.Round(rm.X)} % / {Math.Round(rm.Y)} %";

                var font = ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogSmallControlFont;
                var size = graphics.MeasureString(text, font);

                float half = size.Height / 2;

                // The label sits down and to the right of the point, offset on both axes by half
                // its own height.
                float x = fp.X + half;
                float y = fp.Y + half;

                var controlSize = _canvasControl.CanvasPictureBox.Size;

                // Near the bottom or right edge the label flips above or to the left of the point,
                // each axis on its own.
                if (y + size.Height > controlSize.Height)
                {
                    y = fp.Y - half - size.Height;
                }

                if (x + size.Width > controlSize.Width)
                {
                    x = fp.X - half - size.Width;
                }

                // If a flip still leaves the label past the top or left edge, as when the box is
                // smaller than the label, nothing is drawn.
                if (y < 0 || x < 0)
                {
                    return;
                }

                // The black copy, drawn 1 px down-right, covers most of the white one, leaving a
                // light edge at the top left.
                graphics.DrawString(text, font, br, x, y);
                graphics.DrawString(text, font, brb, x + 1, y + 1);
            }
        }

        void paintFullCrosshairLinesXAndY(Graphics graphics)
        {
            ImageExceptionProtector.Protect(() =>
            {
                // One DPI-scaled pixel, used both as the pen width and as the offset of the gray
                // line.
                float multX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this._canvasControl, 1f);
                float multY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this._canvasControl, 1f);

                using (Pen p = new Pen(Color.FromArgb(200, Color.Gray), multX) { DashStyle = DashStyle.Solid })
                {
                    Pen pw = new Pen(Color.FromArgb(200, Color.White), multY) { DashStyle = DashStyle.Solid };

                    using (pw)
                    {
                        var fp = focusPointOnScreen;

                        // Horizontal white/gray line
                        graphics.DrawLine(p, 0, fp.Y + (multX / 1f), _canvasControl.CanvasPictureBox.Width, fp.Y + (multX / 1f));
                        // The gray line is drawn first, one scaled pixel lower, and the white line
                        // on top, so a gray edge shows beneath it. The vertical pair does the same
                        // to the right.
                        graphics.DrawLine(pw, 0, fp.Y, _canvasControl.CanvasPictureBox.Width, fp.Y);

                        // Vertical white/gray line
                        graphics.DrawLine(p, fp.X + (multX / 1f), 0, fp.X + (multX / 1f), _canvasControl.CanvasPictureBox.Height);
                        graphics.DrawLine(pw, fp.X, 0, fp.X, _canvasControl.CanvasPictureBox.Height);

                        var bullet = UIImageEditingResourcesHolder.Bullet;

                        var bulletWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this._canvasControl, bullet.Width);
                        var bulletHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this._canvasControl, bullet.Height);

                        // Offsets by the DPI-scaled bullet size to center it, but
                        // DrawImageUnscaled draws the bitmap at its own size.
                        graphics.DrawImageUnscaled(bullet, (int)(fp.X - bulletWidth / 2f), (int)(fp.Y - bulletHeight / 2f));
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Positions from percentages, reads the resulting real point back and positions again from
        /// it; the second pass truncates an already-truncated point once more.
        /// </summary>
        public void ExtendedPositionFocusPointPercentage(PointF pointPercentage)
        {
            this.RealFocusPointPercentage = pointPercentage;

            var point = RealFocusPoint;

            PositionFocusPoint(point, true);
        }

        /// <summary>
        /// With adjustFactor the point is taken as image pixels and scaled to whole box pixels;
        /// without it the point is stored as box pixels. Unlike mouse input it is not clamped, so
        /// percentages outside 0–100 place the point outside the box.
        /// </summary>
        void PositionFocusPoint(PointF point, bool adjustFactor)
        {
            if (adjustFactor)
            {
                var actualSize = _canvasControl.GetWorkingCopyImage().Size;
                var displaySize = _canvasControl.CanvasPictureBox.Size;

                float factorWidth = ((float)displaySize.Width / (float)actualSize.Width);
                float factorHeight = ((float)displaySize.Height / (float)actualSize.Height);

                point = new PointF((int)(point.X * factorWidth), (int)(point.Y * factorHeight));
            }

            _focusPointOnScreen = point;

            // The repaint is what raises RealPointChanged for programmatic moves as well.
            _canvasControl.CanvasPictureBox.Invalidate();
        }
    }
}
