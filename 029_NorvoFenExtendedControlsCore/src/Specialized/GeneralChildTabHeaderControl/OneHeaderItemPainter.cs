/*
 * Draws the header strip in two stages. PaintGlobal fills the client area and draws a thin bottom
 * line across it. Paint then draws each item: a selection bar when it is selected, and its
 * trimmed, upper-cased title (or the empty text) in one of four state colors. The title is
 * transformed the same way CalcWidth measures it, so the drawn text matches the cached width that
 * positions the item.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

internal static class OneHeaderItemPainter
{
    #region Public Methods

    /// <summary>
    /// Fills the full client rectangle, then draws the line inset by PaddingLeft and PaddingRight,
    /// with a pen width derived from 1.0 through the DPI helper.
    /// </summary>
    public static void PaintGlobal(Control owner, Graphics graphics, Rectangle clientRect, DimensionInfos dimensionInfos, IMyGeneralChildTabHeaderCoreControlAppearanceInfos appearanceInfos)
    {
        Color backgroundColor = appearanceInfos.BackgroundColor;
        var untranslatedBrush = ProducerSkinManager.Instance.GetUntranslatedBrush(backgroundColor);

        // Background
        graphics.FillRectangle(untranslatedBrush, clientRect);

        // …and the global bottom line

        var untranslatedPen = ProducerSkinManager.Instance.GetUntranslatedPen(appearanceInfos.LineColorUnselected, HighDpiFormCalculationHelper.CalculateDpiAwareSize(owner, 1.0f, 0));
        // Bottom - 1 because Rectangle.Bottom is exclusive; this is the last visible pixel row.
        graphics.DrawLine(untranslatedPen, clientRect.Left + dimensionInfos.PaddingLeft, clientRect.Bottom - 1, clientRect.Right - dimensionInfos.PaddingRight, clientRect.Bottom - 1);
    }

    public static void Paint(Control owner, Graphics graphics, BackendHeaderItemWrapper info, Rectangle rect, string emptyText, DimensionInfos dimensionInfos)
    {
        doPaint(owner, graphics, info, rect, info.State, emptyText, dimensionInfos);
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// state is passed separately, but Paint always supplies info.State.
    /// </summary>
    private static void doPaint(Control owner, Graphics graphics, BackendHeaderItemWrapper info, Rectangle rect, ItemState state, string emptyText, DimensionInfos dimensionInfos)
    {
        bool isSelected = state.HasFlag(ItemState.Selected);
        bool isHover = state.HasFlag(ItemState.Hover);

        var appearanceInfos = ProducerSkinManager.Instance.CurrentSkin.GeneralChildTabHeaderControlAppearanceInfos;

        // Line for the selected item
        if (isSelected)
        {
            Color lineColor = appearanceInfos.LineColorSelected;
            var brush = ProducerSkinManager.Instance.GetUntranslatedBrush(lineColor);
            // A bar SelectedLineHeight tall along the item's bottom edge, drawn before the text
            // and over the global line. For example, with rect Y 0, height 40 and line height 3,
            // it covers rows 37 to 39.
            Rectangle lineRect = new Rectangle(rect.Left, rect.Bottom - dimensionInfos.SelectedLineHeight,
                rect.Width, dimensionInfos.SelectedLineHeight);

            graphics.FillRectangle(brush, lineRect);
        }

        // …and now let's also paint header text

        string text = info.UnderlyingInfo?.Title ?? string.Empty;
        // Same trim and upper-casing as CalcWidth, so the text fits the measured width.
        text = text.Trim().ToUpperInvariant();
        if (string.IsNullOrWhiteSpace(text))
        {
            // If EmptyText is also blank or null, as in design mode, no text is drawn.
            text = emptyText;
        }

        if (!string.IsNullOrWhiteSpace(text))
        {
            Font font = appearanceInfos.Font;
            // Selected and hover flags pick one of four colors; hover only changes the shade
            // within the selected or unselected pair.
            Color foreColor = (isSelected)
                ? (isHover
                    ? appearanceInfos.TextColorSelectedHover
                    : appearanceInfos.TextColorSelected
                  )
                : (isHover
                    ? appearanceInfos.TextColorHover
                    : appearanceInfos.TextColorNormal);

            // The item rectangle shrunk by the text paddings. When the item is not clipped, the
            // width equals CoreTextWidth: for example, 8 + 60 + 8 = 76 minus 8 and 8 leaves 60.
            Rectangle textRect = new Rectangle(
                rect.X + dimensionInfos.TextPaddingLeft,
                rect.Y + dimensionInfos.TextPaddingTop,
                rect.Width - dimensionInfos.TextPaddingLeft - dimensionInfos.TextPaddingRight,
                rect.Height - dimensionInfos.TextPaddingTop - dimensionInfos.TextPaddingBottom);

            // The holder is disposed after drawing, together with whatever font it carries.
            using (var fontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(font, graphics, owner))
            {
                TextRenderer.DrawText(graphics, text, fontHolder.Font, textRect, foreColor, OneHeaderItemViewInfo.Tff);

                if (!DesignModeHelper.IsDesignMode)
                {
                    // Writes one trace line per item on every paint outside design mode.
                    Trace.TraceInformation(
                        $"[TH] Index = {info.Index}, " +
                        $"X = {rect.X}, width = {rect.Width}, text width = {info.CoreTextWidth}, text X = {textRect.X}, text width = {textRect.Width}.");
                }
            }
        }
    }

    #endregion Private Methods
}
