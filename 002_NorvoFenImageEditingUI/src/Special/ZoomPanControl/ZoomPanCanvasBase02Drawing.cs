/*
 * Paints the canvas in layers: a checkerboard background, then the image placed and scaled by the
 * shared dimension properties, then a translucent dark frame over everything outside the crop
 * window, then a grey outline around that window. In design mode the background is hot pink and
 * only a dashed border is drawn. Double buffering and user painting are switched on because every
 * Invalidate and every resize repaints the whole client area.
 */
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

public class ZoomPanCanvasBase02Drawing : ZoomPanCanvasBase01Dimensions
{
    public ZoomPanCanvasBase02Drawing()
    {
        if (!this.DesignMode)
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // ResizeRedraw repaints the full client area on every resize, which the centred layout
            // needs because the crop window moves when the control changes size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();

            this.Enabled = true;
            this.Visible = true;
            this.TabStop = false;
        }
    }

    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
        if (DesignModeHelper.IsDesignMode)
        {
            using var b = new SolidBrush(Color.HotPink);
            pevent.Graphics.FillRectangle(b, pevent.ClipRectangle);
        }
        else
        {
            using var chb = new TextureBrush(ZoomPanResources.checkerboard);
            pevent.Graphics.FillRectangle(chb, pevent.ClipRectangle);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (DesignModeHelper.IsDesignMode)
        {
            using var hb = new HatchBrush(HatchStyle.DashedVertical, SystemColors.ControlDark);
            using var p = new Pen(hb);
            var r = this.ClientRectangle;
            r.Inflate(-1, -1);
            e.Graphics.DrawRectangle(p, r);

            return;
        }

        var g = e.Graphics;

        // The crop window is centred, and its on-screen size is the crop size times
        // OnScreenZoomFactor. For example, a client of 800x600, a crop of 400x300 and a factor of
        // 1.5 give a 600x450 window at (100, 75).
        var imageContainerOffsetX = (this.ClientRectangle.Width - this.InMemoryCropSize.Width * this.OnScreenZoomFactor) / 2f;
        var imageContainerOffsetY = (this.ClientRectangle.Height - this.InMemoryCropSize.Height * this.OnScreenZoomFactor) / 2f;

        var cropWindow = new RectangleF(
            x: imageContainerOffsetX, y: imageContainerOffsetY,
            width: (this.InMemoryCropSize.Width) * this.OnScreenZoomFactor,
            height: (this.InMemoryCropSize.Height) * this.OnScreenZoomFactor);

        var concreteImage = this.InMemoryContentImage;
        if (concreteImage is not null)
        {
            // The image's top-left corner sits at the crop window's corner plus the offset scaled
            // to the screen, and its size applies both zoom factors. Continuing the example, an
            // offset of (-20, 10) with in-memory factor 0.5 on a 1000x800 image draws it at (70,
            // 90) with a size of 750x600.
            g.DrawImage(concreteImage,
                new RectangleF(
                    x: cropWindow.Left + this.InMemoryImageToCropRectOffset.X * this.OnScreenZoomFactor,
                    y: cropWindow.Top + this.InMemoryImageToCropRectOffset.Y * this.OnScreenZoomFactor,
                    width: concreteImage.Width * this.InMemoryImageZoomFactor * this.OnScreenZoomFactor,
                    height: concreteImage.Height * this.InMemoryImageZoomFactor * this.OnScreenZoomFactor),
                new Rectangle(Point.Empty, concreteImage.Size), GraphicsUnit.Pixel);
        }
        
        // These four strips cover the client area outside the crop window. The top and bottom
        // strips span the full width, while the left and right strips span only the window's
        // height, so no strips overlap and each pixel is darkened once.
        var rectTop = new RectangleF(0, 0, this.ClientSize.Width, cropWindow.Top);
        var rectLeft = new RectangleF(0, cropWindow.Top, cropWindow.Left, cropWindow.Height);
        var rectRight = new RectangleF(cropWindow.Right, cropWindow.Top, this.ClientSize.Width - cropWindow.Right, cropWindow.Height);
        var rectBottom = new RectangleF(0, cropWindow.Bottom, this.ClientSize.Width, this.ClientSize.Height - cropWindow.Bottom);

        using (var br = new SolidBrush(Color.FromArgb(128, 0, 0, 0)))
        {
            g.FillRectangle(br, rectTop);
            g.FillRectangle(br, rectLeft);
            g.FillRectangle(br, rectRight);
            g.FillRectangle(br, rectBottom);
        }

        using (var p = new Pen(Color.FromArgb(200, Color.Gray), 2f))
        {
            p.DashStyle = DashStyle.Solid;
            g.DrawRectangle(p, Rectangle.Round(cropWindow));
        }
    }
}
