/*
 * A panel that paints its own background and a one-pixel frame in skin colors. Outside the
 * designer, the constructor turns on double-buffered user painting. OnPaintBackground then clears
 * to a color chosen by IsFormMainWindow on every paint, and OnPaint draws the frame in the skin's
 * thin border color. Children are inset by a default padding of 16.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// A panel which always paints a colored thin non-transparent border around it.
/// The color depends on the current skin.
/// </summary>
public class MyThinBorderColoredPanel : Panel, ISupportInitialize
{

    #region Public Members

    protected override Padding DefaultMargin
    {
        get
        {
            return new Padding(0, 0, 0, 0);
        }
    }

    protected override Padding DefaultPadding
    {
        get
        {
            return new Padding(16, 16, 16, 16);
        }
    }
    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public MyThinBorderColoredPanel()
    {
        if (DesignModeHelper.IsDesignMode == false)
        {
            this.DoubleBuffered = true;

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // ResizeRedraw invalidates the whole client area on resize, so the frame's right and
            // bottom edges are redrawn at the new size instead of leaving stale lines.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.UpdateStyles();

            // foreground color:
            base.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Color BackColor
    {
        get
        {
            return base.BackColor;
        }
        set
        {
            base.BackColor = value;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Color ForeColor
    {
        get
        {
            return base.ForeColor;
        }
        set
        {
            base.ForeColor = value;
        }
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        this.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        // Stores the color chosen by IsFormMainWindow at creation. Later changes to the flag still
        // show in painting, because OnPaintBackground recomputes the color each time.
        this.BackColor = this.getBackColor();
    }

    /// <summary>
    /// Returns or defines whether this panel control is the form's intended main content pane.
    /// This affects the background color.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsFormMainWindow { get; set; }

    /// <inheritdoc />
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        base.OnPaintBackground(e);

        // Clears the whole surface after the base pass, so the painted background follows
        // getBackColor rather than the BackColor property.
        e.Graphics.Clear(this.getBackColor());
    }

    private Color getBackColor()
    {
        if (this.IsFormMainWindow == false)
        {
            return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
        }
        else
        {
            return ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.NormalBackgroundColor;
        }
    }

    /// <inheritdoc />
    protected override void OnPaint(PaintEventArgs e)
    {
        // default painting:
        base.OnPaint(e);

        // get pen:
        var p = ProducerSkinManager.Instance.GetUntranslatedPen(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor, 1);
        var rect = this.ClientRectangle;
        // DrawRectangle with a 1-pixel pen covers width+1 by height+1 pixels, so the size is
        // reduced by one. For example, a 100 by 50 client area gives a 99 by 49 rectangle whose
        // edges fall on columns 0 and 99 and rows 0 and 49, all inside the control.
        rect = new Rectangle(rect.Location, new Size(rect.Width - 1, rect.Height - 1));

        e.Graphics.DrawRectangle(p, rect);
    }

    #endregion

    #region ISupportInitialize Members

    /// <inheritdoc />
    public void BeginInit()
    {
    }

    /// <inheritdoc />
    public void EndInit()
    {
    }

    #endregion
}
