using System.Drawing;
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

/// <summary>
/// Small busy indicator for light backgrounds (e.g. beside a search box): a quarter arc that turns
/// while the control is visible.
/// </summary>
public class MyLoadingLightSmallPictureBox : Control
{
    public const int FixedWidth = 16;
    public const int FixedHeight = 16;

    private const int StepDegrees = 30;

    private readonly System.Windows.Forms.Timer _timer = new() { Interval = 80 };
    private int _angle;

    public MyLoadingLightSmallPictureBox()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Transparent;
        Size = new Size(FixedWidth, FixedHeight);
        _timer.Tick += (_, _) =>
        {
            _angle = (_angle + StepDegrees) % 360;
            Invalidate();
        };
    }

    protected override Size DefaultSize => new(FixedWidth, FixedHeight);

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        // Turns only while shown.
        _timer.Enabled = Visible && !DesignModeHelper.IsDesignMode;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        var color = DesignModeHelper.IsDesignMode
            ? SystemColors.GrayText
            : ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.IconNormalColor;
        var rect = new Rectangle(2, 2, Width - 5, Height - 5);

        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using var track = new Pen(Color.FromArgb(48, color), 2f);
        using var arc = new Pen(color, 2f);
        e.Graphics.DrawEllipse(track, rect);
        e.Graphics.DrawArc(arc, rect, _angle, 90);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _timer.Dispose();
        }

        base.Dispose(disposing);
    }
}
