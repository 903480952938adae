/*
 * Draws the placeholder text for an empty widget list. The client rectangle is shifted down by the
 * scaled scroll and empty-text offsets. The text is then drawn centred on one line, in the skin's
 * small font and disabled text colour.
 */
using System.Runtime.CompilerServices;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendPainters;

internal static class EmptyTextPainter
{
    public static void Paint(System.Windows.Forms.Control owner, System.Drawing.Graphics graphics, System.Drawing.Rectangle clientRectangle, string emptyText)
    {
        var dimensions = DimensionInfos.GetScaled(owner);
        clientRectangle.Offset(0, dimensions.ScrollOffsetTop + dimensions.EmptyTextOffsetY);
        // NoWrap with EllipsisCharacter keeps the text on one line and cuts it with an ellipsis
        // when it is wider than the rectangle. Only horizontal alignment is set, so the text
        // starts at the rectangle's top.
        var stringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap)
                               {
                                   Alignment = System.Drawing.StringAlignment.Center,
                                   Trimming = System.Drawing.StringTrimming.EllipsisCharacter,
                               };
        using (var fontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.CurrentSkin.WidgetSelectionAppearanceInfos.FontSmall, graphics, owner))
        {
            graphics.DrawString(emptyText, fontHolder.Font, ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.WidgetSelectionAppearanceInfos.DisabledTextColor), clientRectangle, stringFormat);
        }
    }
}
