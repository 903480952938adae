/*
 * Draws one article row in the column view's list: the article style icon, optional RSS and
 * symlink icons under it, then the headline, the excerpt and a date block to the right. Draw first
 * calls calculateDrawingValues, which fills in the shared base colours, brushes and pens and then
 * adds article-specific colours, icons and the text rectangle. Draw then paints in a fixed order:
 * background, separator, selection frame, icons, text. The row height is set once in the
 * constructor from the base line metrics, and the text layout in Draw fills exactly that height.
 */
namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils.Svg;
    using DevExpress.XtraTreeList;

    using NorvoFen.ExtendedControls.Core.General;
    using NorvoFen.ExtendedControls.Core.Skinning;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
    using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
    using NorvoFen.Main.Properties;
    using NorvoFen.Main.Tools;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
    using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
    using Zeta.VoyagerLibrary.Core.Common;
    using NorvoFen.RuntimeBase.Sys;

    internal sealed class ActualArticleCalculator : ActualBaseCalculator
    {
        /// <summary>
        /// Box the article style icon is fitted into before DPI scaling; its DPI-scaled width is
        /// also the space kept free left of the text.
        /// </summary>
        private static readonly Size ArticleImageMaxSizeUnscaled = new Size(24, 24);

        private readonly int _totalItemHeight;
        private readonly int _contentTextHeight;
        private readonly int _headlineTextDistance;

        public ActualArticleCalculator(IActualCalculatorOwner owner)
            : base(owner)
        {
            // Excerpt gets four lines, and the gap under the headline is half a line.
            _contentTextHeight = 4 * LineHeight;
            _headlineTextDistance = LineHeight / 2;

            // Row height adds up the top and bottom Distance, the headline line, the excerpt
            // lines, two half-line gaps and one more line. For example, with LineHeight 16
            // (Distance 8): 16 + 16 + 64 + 8 + 8 + 16 = 128. A DPI-scaled extra from the helper is
            // then added on top.
            _totalItemHeight = 2 * Distance + LineHeight + _contentTextHeight + _headlineTextDistance;
            _totalItemHeight += _headlineTextDistance + LineHeight;
            _totalItemHeight += HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(Owner.Tree, 0, 1);
        }

        public override int RowHeight
        {
            get { return _totalItemHeight; }
        }

        /// <summary>
        /// Paints the row from the values computed for it and returns true in every case.
        /// </summary>
        public override bool Draw(CustomDrawNodeCellEventArgs e, AreaSingleListItem item)
        {
            var bounds = e.Bounds;
            var graphics = e.Cache.Graphics;
            var article = (WebArticle)item.Entity.Entity;
            var result = calculateDrawingValues(article, bounds, item);

            // Brushes and pens stay null when the base gets no item, so each paint step checks
            // before it draws.
            if (result.BackgroundBrush != null)
            {
                graphics.FillRectangle(result.BackgroundBrush, bounds);
            }

            if (result.SeparatorLinePen != null)
            {
                graphics.DrawLine(result.SeparatorLinePen, bounds.Left, bounds.Top + bounds.Height - 1, bounds.Left + bounds.Width, bounds.Top + bounds.Height - 1);
            }

            // A frame is drawn only for a row that is selected while the tree is not focused; a
            // focused selection already shows the selected background from the base.
            if (result != null && result.IsSelected && !result.IsFocused)
            {
                if (result.FramePen != null)
                {
                    graphics.DrawRectangle(result.FramePen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }

            var headerSize = HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(item.OwningNode.TreeList, ArticleImageMaxSizeUnscaled);
            // The icon is scaled to fit the DPI-scaled box while keeping its aspect ratio. For a
            // 48x32 image and a 24x24 box, the X scale is 0.5 and the Y scale is 0.75, so 0.5 is
            // used and the icon becomes 24x16.
            if (result.ArticleSvgImage != null)
            {
                // Calculate the scale factor to fit the image into the box
                var dScaleX = headerSize.Width / result.ArticleSvgImage.Width;
                var dScaleY = headerSize.Height / result.ArticleSvgImage.Height;
                // Choose the smaller scale so the entire image fits
                var scale = Math.Min(dScaleX, dScaleY);

                var articleImageRectangle = new Rectangle(bounds.Left + ContentPaddingLeft, bounds.Top + ContentPaddingTop,
                    (int)(result.ArticleSvgImage.Width * scale),
                    (int)(result.ArticleSvgImage.Height * scale));

                // Inactive articles get red from AltImageColor; all others use the skin's normal
                // image colour. The image is coloured at its own size and then scaled down by the
                // source rectangle in DrawImage.
                var coloredColor = result.AltImageColor ?? ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.NormalImageColor;
                using (var coloredImage = ImageColorizingHelper.ColorizeImage(result.ArticleSvgImage, coloredColor, new Size((int)result.ArticleSvgImage.Width, (int)result.ArticleSvgImage.Height)))
                {
                    graphics.DrawImage(coloredImage,
                        articleImageRectangle, 0, 0, (int)result.ArticleSvgImage.Width,
                        (int)result.ArticleSvgImage.Height, GraphicsUnit.Pixel);
                }
            }

            var isRssSet = false;
            if (result.RssSvgImage != null)
            {
                // The RSS icon appears only when the area allows article feeds and the page's
                // inherited "rss_allow" is either unset or true. It also needs an article icon,
                // because it is placed in the column under that icon.
                if (Owner.AreaInfo.AllowRssFeedFromArticles)
                {
                    var rssAllowInheritedAttr = article.Page?.GetInheritedAttributeValue("rss_allow");
                    if (string.IsNullOrEmpty(rssAllowInheritedAttr) || ConvertHelper.ToBoolean(rssAllowInheritedAttr))
                    {
                        if (result.ArticleSvgImage != null)
                        {
                            // Centres the RSS icon under the header box; for a 24-wide box and a
                            // 16-wide icon the offset is 4.
                            var rssOffset = (int)((headerSize.Width - result.RssSvgImage.Width) / 2);
                            using (var coloredImage = ImageColorizingHelper.ColorizeImage(result.RssSvgImage, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.NormalImageColor, new Size((int)result.RssSvgImage.Width, (int)result.RssSvgImage.Height)))
                            {
                                graphics.DrawImage(coloredImage,
                                    bounds.Left + ContentPaddingLeft + rssOffset,
                                    bounds.Top + ContentPaddingTop + headerSize.Height + Distance,
                                    (int)result.RssSvgImage.Width,
                                    (int)result.RssSvgImage.Height);
                            }

                            isRssSet = true;
                        }
                    }
                }
            }

            // If the article is both a symlink and a target, the symlink icon wins; only one of
            // the two is drawn.
            var imageDetails = result.SymlinkSvgImage ?? result.SymlinkTargetSvgImage;
            if (imageDetails != null)
            {
                if (result.ArticleSvgImage != null)
                {
                    int symlinkOffset = (int)((headerSize.Width - imageDetails.Width) / 2);
                    using (var coloredImage = ImageColorizingHelper.ColorizeImage(imageDetails, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.NormalImageColor, new Size((int)imageDetails.Width, (int)imageDetails.Height)))
                    {
                        // Goes below the header icon, and when the RSS icon was drawn it moves
                        // down a further Distance plus the RSS icon height, so the two do not
                        // overlap.
                        graphics.DrawImage(coloredImage,
                            bounds.Left + ContentPaddingLeft + symlinkOffset,
                            bounds.Top + ContentPaddingTop + headerSize.Height + Distance + (isRssSet ? Distance + (int)result.RssSvgImage.Height : 0),
                            (int)imageDetails.Width,
                            (int)imageDetails.Height);
                    }
                }
            }

            // Picks one of four texts: a from-to range, from only, until only, or none when
            // neither date is valid.
            var beginIsValid = DateTimeHelper.IsDateValid(article.ActiveBegin);
            var endIsValid = DateTimeHelper.IsDateValid(article.ActiveEnd);

            string validityText;
            if (beginIsValid)
            {
                if (endIsValid)
                {
                    validityText = string.Format(Resources.ValidFrom0To1, article.ActiveBegin.ToShortDateString(), article.ActiveEnd.ToShortDateString());
                }
                else
                {
                    validityText = string.Format(Resources.ValidFrom0, article.ActiveBegin.ToShortDateString());
                }
            }
            else
            {
                if (endIsValid)
                {
                    validityText = string.Format(Resources.ValidUntil0, article.ActiveEnd.ToShortDateString());
                }
                else
                {
                    validityText = null;
                }
            }

            var contentRectangle = result.ContentRectangle;

            // paint headline in bold
            const TextFormatFlags headlineFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            int spacerDistance;
            int headlineHeightAdjustment;
            string headlineText = article.Name;
            // A headline that is null or only whitespace is not drawn, and its line is handed to
            // the excerpt instead.
            if (!string.IsNullOrEmpty(headlineText?.Trim()))
            {
                TextRenderer.DrawText(graphics, article.Name, BoldFont, new Rectangle(contentRectangle.X, contentRectangle.Y, contentRectangle.Width, contentRectangle.Height), result.TextColor, result.BackgroundColor,
                    headlineFlags);
                contentRectangle.Y += LineHeight + _headlineTextDistance;
                contentRectangle.Height -= LineHeight + _headlineTextDistance;

                spacerDistance = 0;
                headlineHeightAdjustment = 0;
            }
            else
            {
                // Without a headline, the excerpt gains LineHeight and a half-line spacer is added
                // after it. Both paths move the date block to the same Y: (L + d) + (4L − v + d)
                // with a headline, and (4L − v + L + d) + d without.
                spacerDistance = _headlineTextDistance;
                headlineHeightAdjustment = LineHeight;
            }

            // paint content in 4 rows
            const TextFormatFlags contentFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            string contentText = article.Excerpt;

            // A validity line is shown in the date block, so the excerpt gives up one line for it;
            // with LineHeight 16 the excerpt box shrinks from 64 to 48.
            var validityHeight = string.IsNullOrEmpty(validityText) ? 0 : LineHeight;
            TextRenderer.DrawText(graphics, contentText, RegularFont, new Rectangle(contentRectangle.X, contentRectangle.Y, contentRectangle.Width,_contentTextHeight - validityHeight + headlineHeightAdjustment), result.TextColor, result.BackgroundColor,
                contentFlags);
            contentRectangle.Y += _contentTextHeight - validityHeight + headlineHeightAdjustment + _headlineTextDistance;
            contentRectangle.Height -= _contentTextHeight - validityHeight + headlineHeightAdjustment + _headlineTextDistance;

            contentRectangle.Y += spacerDistance;
            contentRectangle.Height -= spacerDistance;

            // paint validity and add to the date text below..
            var dateText = InfoTextHelper.MakeInfoText(article);
            // Validity goes on the first line, above the info text from InfoTextHelper.
            if (!string.IsNullOrEmpty(validityText))
            {
                dateText = validityText + Environment.NewLine + dateText;
            }

            // The date block takes whatever height is left in the content rectangle and is drawn
            // in the secondary colour.
            TextRenderer.DrawText(graphics, dateText, ItalicFont,
                new Rectangle(contentRectangle.X, contentRectangle.Y, contentRectangle.Width, contentRectangle.Height),
                result.SecondaryTextColor, result.BackgroundColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);

            return true;
        }

        /// <summary>
        /// Builds the drawing values for one article. The base values come first, and the colours
        /// set here then replace the base text colours. Icons and ContentRectangle are set only
        /// when item is not null.
        /// </summary>
        private CalculatedArticleDrawingValuesSimple calculateDrawingValues(WebArticle article, Rectangle boundsRectangle, AreaSingleListItem item)
        {
            var result = new CalculatedArticleDrawingValuesSimple();
            // Passing false turns off alternating rows, so every article row gets the odd
            // background.
            CalculateDrawingValuesCore(result, item, false);

            if (item != null)
            {
                // load and identify styles
                var articleStyle = article.WebProject?.StyleManager.GetArticleStyleByNameCached(article.StyleName);
                var combinedAreaListsControl = Owner.CombinedAreaListsUserControl;

                byte[] realImageBytes;
                // The icon is registered with the control's image holders under the style name
                // only when a style was found. Without a style, ArticleSvgImage stays null and no
                // icon is drawn, even though a default image is picked.
                var articleImage = articleStyle?.GetSvgImage() ?? RuntimeBusinessLogicImageHelper.DefaultLargeArticleStyleBitmapImage;
                realImageBytes = articleStyle == null ? null : combinedAreaListsControl.ImageHolders.Add(articleImage, articleStyle.Name);
                if (realImageBytes != null)
                {
                    result.ArticleSvgImage = (SvgImage)realImageBytes;
                }

                // Active articles use the normal text colour; inactive ones get red text and a red
                // icon. Both use the disabled colour for secondary text.
                var articleActiveFlag = WebArticleManager.IsItemActive(article);
                var mda = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;

                // set state depending colors first.
                if (articleActiveFlag)
                {
                    result.TextColor = mda.DialogElementTextColor;
                    result.SecondaryTextColor = mda.DisabledTextColor;
                }
                else
                {
                    result.TextColor = Color.Red;
                    result.SecondaryTextColor = mda.DisabledTextColor;
                    result.AltImageColor = Color.Red;
                }

                // A focused selection switches to the selected-item colour, but inactive articles
                // keep their red headline and icon.
                if (result != null && result.IsFocused && result.IsSelected)
                {
                    if (articleActiveFlag)
                    {
                        result.TextColor = mda.SelectedItemTextColor;
                        result.SecondaryTextColor = mda.SelectedItemTextColor;
                    }
                    else
                    {
                        result.TextColor = Color.Red;
                        result.SecondaryTextColor = mda.SelectedItemTextColor;
                        result.AltImageColor = Color.Red;
                    }
                }

                // Width kept for the icon column; it is 0 when there is no icon, and the text then
                // starts right after Distance.
                var articleImageSize = result.ArticleSvgImage == null
                    ? 0
                    : HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(item.OwningNode.TreeList, ArticleImageMaxSizeUnscaled).Width;

                if (Owner.IsRssEnabled)
                {
                    // Under RssDerivingFromPages the icon shows when RssFlag is set. Under
                    // AllPages it shows when RssFlag is not set. Any other option shows no icon.
                    switch (article.WebProject.SettingsGeneral.RssGenerationOption)
                    {
                        case ProjectRssGenerationOption.RssDerivingFromPages:
                            if (article.RssFlag)
                            {
                                result.RssSvgImage = (SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.RssOn;
                            }

                            break;
                        case ProjectRssGenerationOption.AllPages:
                            if (!article.RssFlag)
                            {
                                result.RssSvgImage = (SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.RssOn;
                            }

                            break;
                    }
                }

                if (article.IsSymlink)
                {
                    result.SymlinkSvgImage = (SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.Inherited;
                }

                if (article.IsTarget)
                {
                    result.SymlinkTargetSvgImage = (SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.CoreAreaListResourcesHolder.InheritedTarget;
                }

                // Text area right of the icon column. For bounds (0,0,300,129), an icon width of
                // 24 and Distance 8, it is (32,8,268,113).
                result.ContentRectangle = new Rectangle(boundsRectangle.Left + articleImageSize + Distance,
                    boundsRectangle.Top + Distance,
                    boundsRectangle.Width - (articleImageSize + Distance),
                    boundsRectangle.Height - (2 * Distance));
            }

            return result;
        }
    }
}
