/*
 * A one-pixel-wide divider that the strip places between tab buttons. It is painted with the
 * owner's back color and, when the owner's Dimensions hold a separator image, that image scaled
 * into its client area.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Separator;

public class TextTabSeparator : Control
{
    #region Private Fields

    /// <summary>
    ///    The owner control.
    /// </summary>
    private readonly TextTabsBaseControl _owner;

    #endregion

    #region Constructor and Destructor

    /// <summary>
    ///    Initializes a new instance of the <see cref="TextTabSeparator" /> class.
    /// </summary>
    /// <param name="owner">The owner control.</param>
    public TextTabSeparator(TextTabsBaseControl owner)
    {
        _owner = owner;

        // User painting with double buffering avoids flicker, and ResizeRedraw repaints the whole
        // divider whenever its size changes.
        DoubleBuffered = true;
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        UpdateStyles();

        Enabled = true;
        Visible = true;
        TabStop = false;

        Width = 1;

        // This dereferences the owner, so a null owner throws here; the strip overwrites Height
        // with its ButtonHeight right after construction.
        Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, _owner.Dimensions.SelectedHeight, 0);
    }

    #endregion


    #region Event Handling Overrides

    protected override void OnPaint(PaintEventArgs e)
    {
        var image = _owner.Dimensions.SeparatorImage;
        
        if (image == null)
        {
            e.Graphics.Clear(_owner.Dimensions.BackColor);
            return;
        }

        // The background is cleared before drawing so any transparent parts of the image show the
        // strip color.
        e.Graphics.Clear(_owner.Dimensions.BackColor);
        ScaledImageDrawHelper.DrawImage(
            e.Graphics,
            image,
            Padding.Empty,
            ClientRectangle,
            null);
    }

    #endregion
}
