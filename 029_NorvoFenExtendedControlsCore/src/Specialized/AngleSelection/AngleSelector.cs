using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NorvoFen.ExtendedControls.Core.Specialized.AngleSelection;

/// <summary>
/// Picks an angle (degrees, as CSS gradients count them: 0 points up, 90 to the right) on a
/// round dial: a click or a drag points the dial's line at the mouse. Colours and sizes come from
/// <see cref="Dimensions"/>, per state (normal, under the mouse, pressed).
/// </summary>
public class AngleSelector : Control
{
    private int _angle;
    private bool _hover;
    private bool _pressed;

    public delegate void AngleChangedDelegate();

    /// <summary>Raised when the angle changed (by the mouse or by setting <see cref="Angle"/>).</summary>
    public event AngleChangedDelegate AngleChanged;

    public AngleSelector()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                 ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MyAngleSelectorDimensions Dimensions { get; set; } = new();

    /// <summary>The angle, 0 to 359.</summary>
    [DefaultValue(0)]
    public int Angle
    {
        get => _angle;
        set
        {
            var angle = ((value % 360) + 360) % 360;
            if (angle == _angle) return;
            _angle = angle;
            Invalidate();
            AngleChanged?.Invoke();
        }
    }

    /// <summary>The angle from the centre to the point, rounded to whole degrees.</summary>
    public static int AngleFromPoint(Point center, Point point)
    {
        var degrees = Math.Atan2(point.X - center.X, center.Y - point.Y) * 180 / Math.PI;
        return ((int)Math.Round(degrees) + 360) % 360;
    }

    private Rectangle dialBounds()
    {
        var size = Math.Max(0, Math.Min(ClientSize.Width, ClientSize.Height) - 2);
        return new Rectangle((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);
    }

    private Point center()
    {
        var bounds = dialBounds();
        return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
    }

    private Color stateColor(Color normal, Color hover, Color pressed) => _pressed ? pressed : _hover ? hover : normal;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var d = Dimensions ?? new MyAngleSelectorDimensions();
        var bounds = dialBounds();
        if (bounds.Width <= 0) return;

        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        var inner = Rectangle.Inflate(bounds, -d.InnerSize, -d.InnerSize);
        using (var brush = new SolidBrush(stateColor(d.InnerColorNormal, d.InnerColorHover, d.InnerColorPressed)))
        {
            e.Graphics.FillEllipse(brush, inner);
        }

        using (var pen = new Pen(stateColor(d.CircleColorNormal, d.CircleColorHover, d.CircleColorPressed), Math.Max(1f, d.CircleSize)))
        {
            e.Graphics.DrawEllipse(pen, bounds);
        }

        var c = center();
        var radians = _angle * Math.PI / 180;
        var radius = inner.Width / 2f;
        var end = new PointF(c.X + (float)(Math.Sin(radians) * radius), c.Y - (float)(Math.Cos(radians) * radius));
        using (var pen = new Pen(stateColor(d.AngleLineColorNormal, d.AngleLineColorHover, d.AngleLineColorPressed), Math.Max(1f, d.AngleLineSize)))
        {
            e.Graphics.DrawLine(pen, c, end);
        }

        var dot = Math.Max(3f, d.AngleLineSize * 3);
        using (var brush = new SolidBrush(stateColor(d.CenterColorNormal, d.CenterColorHover, d.CenterColorPressed)))
        {
            e.Graphics.FillEllipse(brush, c.X - dot / 2, c.Y - dot / 2, dot, dot);
        }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        _hover = true;
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        _hover = false;
        Invalidate();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left) return;
        _pressed = true;
        Angle = AngleFromPoint(center(), e.Location);
        Invalidate();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (_pressed) Angle = AngleFromPoint(center(), e.Location);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        _pressed = false;
        Invalidate();
    }
}
