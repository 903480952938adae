/*
 * Paints one tree-list row for a container entry and reports how tall that row must be. RowHeight
 * sizes the row from the skin's container image, scaled for the tree's DPI, plus the top and
 * bottom padding. Draw has the base class fill a new drawing-values object, then paints in layers:
 * the background, the bottom separator, the selection frame, the bold "Container" header, an
 * optional colorized link marker and an italic excerpt. The marker and the excerpt are placed from
 * the measured header width, so the header must be drawn and measured before either of them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraTreeList;
using NorvoFen.ExtendedControls.ExternalResourcesBase;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList;

//------------------------------------------------------------------------------------------------------
//------------------------------------------------------------------------------------------------------

internal sealed class ActualContainerCalculator : ActualBaseCalculator
{
    //--------------------------------------------------------------------------------------------------

    //--------------------------------------------------------------------------------------------------

    public ActualContainerCalculator(IActualCalculatorOwner owner)
        : base(owner)
    {
    }

    //--------------------------------------------------------------------------------------------------

    public override int RowHeight
    {
        // The image height is scaled by the DPI helper for the owner's tree. For example, a helper
        // result of 24 with paddings of 4 and 4 gives a row 32 pixels high.
        get
        {
            // Determine size of "container" header image:
            SvgImage image = (SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.Container;
            int imageWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(Owner.Tree, (int)image.Height);

            return ContentPaddingTop + imageWidth + ContentPaddingBottom;
        }
    }

    //------------------------------------------------------------------------------------------------------

    [SuppressMessage("ReSharper", "RedundantIntArithmeticExpression")]
    public override bool Draw(CustomDrawNodeCellEventArgs e, AreaSingleListItem item)
    {
        var bounds = e.Bounds;
        var graphics = e.Cache.Graphics;

        var calculatedValues = new CalculatedArticleDrawingValuesCoreSimple();
        // A new values object is filled on every paint call, so the pens, colours and selection
        // flags follow the item's current state.
        CalculateDrawingValuesCore(calculatedValues, item, false);

        //
        // Draw background brush:
        //
        if (calculatedValues.BackgroundBrush != null)
            graphics.FillRectangle(calculatedValues.BackgroundBrush, bounds);

        //
        // Draw separator line to separate from next item:
        //
        if (calculatedValues.SeparatorLinePen != null)
        {
            // The line lies on the cell's last pixel row (Top + Height - 1), so it stays inside
            // the cell's bounds.
            graphics.DrawLine(calculatedValues.SeparatorLinePen,
                x1: bounds.Left, y1: bounds.Top + bounds.Height - 1, x2: bounds.Left + bounds.Width, y2: bounds.Top + bounds.Height - 1);
        }

        //
        // Draw item frame if item is selected:
        //
        if (calculatedValues is { IsSelected: true, IsFocused: false })
        {
            // The frame shows only on a selected row that does not have focus. Width and height
            // are one less because DrawRectangle covers width + 1 pixels, and this keeps the right
            // and bottom edges inside the cell.
            if (calculatedValues.FramePen != null)
                graphics.DrawRectangle(calculatedValues.FramePen, bounds.X, bounds.Y, width: bounds.Width - 1, height: bounds.Height - 1);
        }

        //
        // Paint header:
        //
        int contentPaddingLeft = ContentPaddingLeft;
        // The header is raised two pixels above the top padding, and the marker below adds those
        // two pixels back.
        int contentPaddingTop = ContentPaddingTop - 2;

        Rectangle headerRectangle = new Rectangle(bounds.Left + contentPaddingLeft, bounds.Top + contentPaddingTop, bounds.Width - contentPaddingLeft, bounds.Height - contentPaddingTop);
        // The text is a single line cut off with an ellipsis, and NoPrefix keeps an ampersand as
        // plain text.
        TextRenderer.DrawText(graphics, "Container", BoldFont, headerRectangle, calculatedValues.TextColor, calculatedValues.BackgroundColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

        // The text is measured with the same font, size and flags as the drawn text, so the width
        // matches what was painted. This width places the marker and the excerpt.
        Size plainTextSize = TextRenderer.MeasureText(graphics, "Container", BoldFont, headerRectangle.Size, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

        // This stays 0 when no marker is drawn, so the excerpt then starts right after the header
        // text.
        int excerptX = 0;

        ExternalSkinResourcesBase externalResources = ProducerSkinManager.Instance.CurrentSkin.ExternalResources;

        // A symlink item wins: the target image is checked only when IsSymlink is false, and all
        // other items get no marker.
        byte[]? imgRaw = item.IsSymlink ? externalResources.CoreAreaListResourcesHolder.Inherited : item.IsTarget ? externalResources.CoreAreaListResourcesHolder.InheritedTarget : null;

        if (imgRaw != null)
        {
            var origSvgImage = (SvgImage)imgRaw;

            // The colorized copy is drawn at the SVG's own width and height, without DPI scaling,
            // and the finally block disposes of it right after drawing.
            var coloredImage = ImageColorizingHelper.ColorizeImage(origSvgImage, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.NormalImageColor, new Size((int)origSvgImage.Width, (int)origSvgImage.Height));

            try
            {
                // The marker is placed 2 pixels past the header text and 2 pixels below the header
                // top. With header text 60 wide and a 16-wide image, it covers Left+62 to Left+78.
                Point imagePoint = new Point(headerRectangle.Left + 2 + plainTextSize.Width, headerRectangle.Top + 2);
                graphics.DrawImage(coloredImage, imagePoint.X, imagePoint.Y, (int)origSvgImage.Width, (int)origSvgImage.Height);
            }
            finally
            {
                coloredImage?.Dispose();
            }

            // This reserves 2 pixels before the marker, its width and 3 pixels after it. With the
            // numbers above, the excerpt starts at Left + 60 + 21 = Left+81, three pixels past the
            // marker.
            excerptX = 2 + (int)origSvgImage.Width + 3;
        }

        // When the excerpt is null or empty, no excerpt text is drawn.
        string excerptText = CalculateExcerpt(item);

        if (!string.IsNullOrEmpty(excerptText))
        {
            Rectangle excerptRect = new Rectangle(
                headerRectangle.Left + excerptX + plainTextSize.Width,
                headerRectangle.Top,
                headerRectangle.Width - plainTextSize.Width,
                headerRectangle.Height);

            // The excerpt is prefixed with a dash, drawn in the italic font and the secondary
            // colour, and ends in an ellipsis when it overflows.
            TextRenderer.DrawText(
                graphics,
                "— " + excerptText,
                ItalicFont,
                excerptRect,
                calculatedValues.SecondaryTextColor,
                calculatedValues.BackgroundColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
        }

        return true;
    }

    //---------------------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------------------
}
