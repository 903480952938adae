using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// A panel which paints a thin border around it in the skin's border colour; its background is
/// its own BackColor (the callers set it, and a padding of one pixel keeps the content inside the
/// border).
/// </summary>
public class MyThinBorderPanel : Panel, ISupportInitialize
{
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public MyThinBorderPanel()
    {
        if (DesignModeHelper.IsDesignMode == false)
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }
    }

    protected override Padding DefaultMargin => new(0, 0, 0, 0);

    /// <inheritdoc />
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        var p = ProducerSkinManager.Instance.GetUntranslatedPen(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor, 1);
        var rect = this.ClientRectangle;
        e.Graphics.DrawRectangle(p, new Rectangle(rect.Location, new Size(rect.Width - 1, rect.Height - 1)));
    }

    /// <inheritdoc />
    public void BeginInit()
    {
    }

    /// <inheritdoc />
    public void EndInit()
    {
    }
}
