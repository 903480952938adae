/*
 * Draws a paragraph-column row: background, separator and frame from the shared base values, a
 * fixed bold label, an optional symlink or target icon right after the label, and then the first
 * child's excerpt in italics. The label is measured after it is drawn, and that width places both
 * the icon and the excerpt. The row height comes from the skin's column icon plus the top and
 * bottom padding.
 */
namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList
{
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils.Svg;
    using DevExpress.XtraTreeList;

    using NorvoFen.ExtendedControls.Core.General;
    using NorvoFen.ExtendedControls.Core.Skinning;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
    using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

    internal sealed class ActualColumnCalculator : ActualBaseCalculator
    {
        public ActualColumnCalculator(IActualCalculatorOwner owner)
            : base(owner)
        {
        }

        public override int RowHeight
        {
            // Height is the DPI-scaled column icon height plus top and bottom padding; with
            // padding 4 and a scaled icon of 16 it is 24.
            get { return ContentPaddingTop + HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(Owner.Tree, (int)((SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.Column).Height, 1) + ContentPaddingBottom; }
        }

        public override bool Draw(CustomDrawNodeCellEventArgs e, AreaSingleListItem item)
        {
            var bounds = e.Bounds;
            var graphics = e.Cache.Graphics;
            var result = new CalculatedArticleDrawingValuesCoreSimple();
            // Alternating rows are off, so unselected rows always get the odd background.
            CalculateDrawingValuesCore(result, item, false);

            graphics.FillRectangle(result.BackgroundBrush, bounds);

            if (result.SeparatorLinePen != null)
            {
                graphics.DrawLine(result.SeparatorLinePen, bounds.Left, bounds.Top + bounds.Height - 1, bounds.Left + bounds.Width, bounds.Top + bounds.Height - 1);
            }

            // The frame marks a selection while the tree is not focused; a focused selection shows
            // the selected background instead.
            if (result != null && result.IsSelected && !result.IsFocused)
            {
                graphics.DrawRectangle(result.FramePen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }

            var contentLeft = ContentPaddingLeft;
            // Text starts 2 pixels above the top padding.
            var contentTop = ContentPaddingTop - 2;
            var contentRectangle = new Rectangle(bounds.Left + contentLeft, bounds.Top + contentTop, bounds.Width - contentLeft, bounds.Height - contentTop);

            // paint headline in bold
            TextRenderer.DrawText(graphics, "Spalte", BoldFont, contentRectangle, result.TextColor, result.BackgroundColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);

            // The label's measured width decides where the icon and the excerpt begin.
            var titleSize = TextRenderer.MeasureText(graphics, "Spalte", BoldFont, contentRectangle.Size, TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            int titleWidthOffset = 0;
            var inheritedResource = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.Inherited;
            var inheritedTargetResource = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.InheritedTarget;
            // The symlink icon is chosen over the target icon; neither shows for items that are
            // neither.
            var imageDetails = item.IsSymlink ? inheritedResource : (item.IsTarget ? inheritedTargetResource : null);
            if (imageDetails != null)
            {
                var svgImage = (SvgImage)imageDetails;
                using (var coloredImage = ImageColorizingHelper.ColorizeImage(svgImage,
                        ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.NormalImageColor,
                        new Size((int)svgImage.Width, (int)svgImage.Height)))
                {
                    var childIconPosition = new Point(contentRectangle.Left + GhostImagePaddingLeftOfImage + titleSize.Width,
                        contentRectangle.Top + GhostImagePaddingTopOfImage);
                    graphics.DrawImage(coloredImage,
                        childIconPosition.X,
                        childIconPosition.Y,
                        (int)svgImage.Width,
                        (int)svgImage.Height);
                }
                // Space the icon takes before the excerpt; for a 16-wide icon it is 2 + 16 + 3 =
                // 21.
                titleWidthOffset = GhostImagePaddingLeftOfImage + (int)svgImage.Width + GhostImagePaddingRightOfImage;
            }

            // Nothing more is drawn when there is no first child article or when CalculateExcerpt
            // returns an empty string.
            var content = CalculateExcerpt(item);
            if (!string.IsNullOrEmpty(content))
            {
                // The excerpt begins after the label and the icon space, and a dash is prefixed to
                // set it apart from the label.
                var contentLocation = new Rectangle(contentRectangle.Left + titleWidthOffset + titleSize.Width, contentRectangle.Top, contentRectangle.Width - titleSize.Width, contentRectangle.Height);
                TextRenderer.DrawText(graphics, "— " + content, ItalicFont, contentLocation, result.SecondaryTextColor, result.BackgroundColor,
                    TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }

            return true;
        }
    }
}
