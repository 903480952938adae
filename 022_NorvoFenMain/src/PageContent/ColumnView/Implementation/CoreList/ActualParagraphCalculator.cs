/*
 * Paints one tree-list row for a paragraph entry headed "Reihe" and reports its height. RowHeight
 * adds the top and bottom padding to the skin's paragraph image height after DPI scaling for the
 * owner's tree. Draw gets fresh colours and pens from the base class, then layers the background,
 * separator, selection frame and header. After the header it may draw a colorized link marker,
 * then an italic excerpt placed from the header's measured width.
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

internal sealed class ActualParagraphCalculator : ActualBaseCalculator
{
    //--------------------------------------------------------------------------------------------------

    //--------------------------------------------------------------------------------------------------

    public ActualParagraphCalculator(IActualCalculatorOwner owner)
        : base(owner)
    {
    }

    //--------------------------------------------------------------------------------------------------

    public override int RowHeight
    {
        // For example, a scaled image height of 20 with paddings of 5 and 3 gives a 28-pixel row.
        get
        {
            // Determine size of "paragraph" header image:
            SvgImage image = (SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.Paragraph;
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
        // The values object is new for each paint, so selection and focus state is read fresh
        // every time.
        CalculateDrawingValuesCore(calculatedValues, item, false);

        //
        // Draw background brush:
        //
        graphics.FillRectangle(calculatedValues.BackgroundBrush, bounds);

        //
        // Draw separator line to separate from next item:
        //
        if (calculatedValues.SeparatorLinePen != null)
        {
            // The separator runs along the bottom pixel row of the cell when the skin provides a
            // pen.
            graphics.DrawLine(calculatedValues.SeparatorLinePen,
                x1: bounds.Left, y1: bounds.Top + bounds.Height - 1, x2: bounds.Left + bounds.Width, y2: bounds.Top + bounds.Height - 1);
        }

        //
        // Draw item frame if item is selected:
        //
        if (calculatedValues is { IsSelected: true, IsFocused: false })
        {
            // This is drawn only for a selected, unfocused row. Subtracting one from width and
            // height keeps the rectangle's right and bottom edges inside the bounds.
            graphics.DrawRectangle(calculatedValues.FramePen, bounds.X, bounds.Y, width: bounds.Width - 1, height: bounds.Height - 1);
        }

        //
        // Paint header:
        //
        int contentPaddingLeft = ContentPaddingLeft;
        // The header sits two pixels higher than the padding, and the marker's +2 offset restores
        // the padded top.
        int contentPaddingTop = ContentPaddingTop - 2;

        Rectangle headerRectangle = new Rectangle(bounds.Left + contentPaddingLeft, bounds.Top + contentPaddingTop, bounds.Width - contentPaddingLeft, bounds.Height - contentPaddingTop);
        TextRenderer.DrawText(graphics, "Reihe", BoldFont, headerRectangle, calculatedValues.TextColor, calculatedValues.BackgroundColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

        // The same flags and size as the DrawText call give the painted width of "Reihe", which
        // shifts the marker and excerpt right.
        Size plainTextSize = TextRenderer.MeasureText(graphics, "Reihe", BoldFont, headerRectangle.Size, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

        int excerptX = 0;

        ExternalSkinResourcesBase externalResources = ProducerSkinManager.Instance.CurrentSkin.ExternalResources;

        // IsSymlink is checked first, so an item that is both a symlink and a target shows the
        // symlink image.
        byte[]? imgRaw = item.IsSymlink ? externalResources.CoreAreaListResourcesHolder.Inherited : item.IsTarget ? externalResources.CoreAreaListResourcesHolder.InheritedTarget : null;

        if (imgRaw != null)
        {
            var origSvgImage = (SvgImage)imgRaw;

            // The image is colorized with the skin's normal image colour at its unscaled SVG size.
            var coloredImage = ImageColorizingHelper.ColorizeImage(origSvgImage, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.NormalImageColor, new Size((int)origSvgImage.Width, (int)origSvgImage.Height));

            try
            {
                // For example, header text 40 wide puts the marker at Left+42, two pixels below
                // the header's top.
                Point imagePoint = new Point(headerRectangle.Left + 2 + plainTextSize.Width, headerRectangle.Top + 2);
                graphics.DrawImage(coloredImage, imagePoint.X, imagePoint.Y, (int)origSvgImage.Width, (int)origSvgImage.Height);
            }
            finally
            {
                // The colorized image is disposed even if drawing throws.
                coloredImage?.Dispose();
            }

            // This is the horizontal space the marker takes, with 2 pixels before and 3 after. A
            // 16-wide image gives 21, so the excerpt begins at Left + 40 + 21.
            excerptX = 2 + (int)origSvgImage.Width + 3;
        }

        string excerptText = CalculateExcerpt(item);

        // With no excerpt text, the row shows only the header and any marker.
        if (!string.IsNullOrEmpty(excerptText))
        {
            Rectangle excerptRect = new Rectangle(
                headerRectangle.Left + excerptX + plainTextSize.Width,
                headerRectangle.Top,
                headerRectangle.Width - plainTextSize.Width,
                headerRectangle.Height);

            // The excerpt gets a leading dash and the italic font, using the secondary colour so
            // it stands apart from the header.
            TextRenderer.DrawText(
                graphics,
                "— " + excerptText,
                ItalicFont,
                excerptRect,
                calculatedValues.SecondaryTextColor,
                calculatedValues.BackgroundColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
        }

        // This row kind always reports true from Draw.
        return true;
    }

    //---------------------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------------------
}
