/*
 * Draws the Details view of a Manina ImageListView using fonts and colours from the current skin
 * and sizes scaled for DPI, and hands every other view to DefaultRenderer. The measure overrides
 * set the row size and header height that the control then uses to lay out the bounds passed to
 * the draw overrides. DrawColumnHeader paints the background, borders, sort arrow and caption in
 * that order. DrawItem paints layered row backgrounds, then walks one rectangle across the
 * displayed columns, using getSubItemText for the text and calcAlignment for its alignment. Skin
 * values are read from ProducerSkinManager.Instance.CurrentSkin on each call, so a skin change
 * shows up on the next paint.
 */
using Manina.Windows.Forms;
using Manina.Windows.Forms.ImageListViewRenderers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using View = Manina.Windows.Forms.View;
using SortOrder = Manina.Windows.Forms.SortOrder;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    public class MyDetailsListRenderer : DefaultRenderer
    {
        /// <summary>
        /// In Details view this gives a DPI-scaled 2-unit horizontal gap and a zero vertical gap,
        /// so rows sit directly on top of each other.
        /// </summary>
        public override Size MeasureItemMargin(View view)
        {
            if (view == View.Details)
            {
                int horizontalMarginSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ImageListView, 2F);
                int verticalMarginSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ImageListView, 0);
                return new Size(horizontalMarginSize, verticalMarginSize);
            }

            return base.MeasureItemMargin(view);
        }

        /// <summary>
        /// A single delegate, not an event, so assigning it replaces any earlier handler;
        /// DrawBackground calls it before the default painting.
        /// </summary>
        public Action<WantDrawBackgroundEventArgs> WantDrawBackground { get; set; }

        /// <summary>
        /// Passes the target Graphics and area to the handler, so a handler that sets Cancel can
        /// paint the background itself.
        /// </summary>
        public class WantDrawBackgroundEventArgs : CancelEventArgs
        {
            public WantDrawBackgroundEventArgs(Graphics graphics, Rectangle bounds)
            {
                this.Graphics = graphics;
                this.Bounds = bounds;
            }

            public Graphics Graphics { get; }
            public Rectangle Bounds { get; }
        }

        public override void DrawBackground(Graphics g, Rectangle bounds)
        {
            var eventArgument = new WantDrawBackgroundEventArgs(g, bounds);
            WantDrawBackground?.Invoke(eventArgument);
            // The base background is skipped only when the handler sets Cancel; with no handler it
            // is always drawn.
            if (!eventArgument.Cancel)
            {
                base.DrawBackground(g, bounds);
            }
        }

        public override Size MeasureItem(View view)
        {
            if (view == View.Details)
            {
                // Row height is 34 units scaled for DPI; the row width is the sum of the visible
                // columns' widths, so hidden columns add nothing and no visible columns gives
                // width 0.
                int itemHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ImageListView, 34f);
                int horizontalSumSize = this.ImageListView.Columns.Where(column => column.Visible).Sum(column => column.Width);
                return new Size(horizontalSumSize, itemHeight);
            }

            return base.MeasureItem(view);
        }

        public override int MeasureColumnHeaderHeight()
        {
            if (this.ImageListView.View == View.Details)
            {
                // Header font height plus 8, but never under 24, before DPI scaling: a font 13
                // high gives 21, which is raised to 24.
                int calcHeightByFont = Math.Max(ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.DetailsHeaderFont.Height + 8, 24);
                int heightNormalizedToDpi = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ImageListView, calcHeightByFont);
                return heightNormalizedToDpi;
            }

            return base.MeasureColumnHeaderHeight();
        }

        public override void DrawColumnHeader(Graphics g, ImageListView.ImageListViewColumnHeader column, ColumnState state, Rectangle bounds)
        {
            // Drawing order matters: the background goes first so the borders, arrow and caption
            // land on top of it.
            if (this.ImageListView.View == View.Details)
            {
                var skinInfo = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo;

                // Draw header background
                if (state.HasFlag(ColumnState.Hot))
                {
                    using (Brush brush = new LinearGradientBrush(bounds, this.ImageListView.Colors.ColumnHeaderHoverColor1, this.ImageListView.Colors.ColumnHeaderHoverColor2,
                        LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, bounds);
                    }
                }
                else
                {
                    using (Brush brush = new LinearGradientBrush(bounds, this.ImageListView.Colors.ColumnHeaderBackColor1, this.ImageListView.Colors.ColumnHeaderBackColor2,
                        LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, bounds);
                    }
                }

                // Draw header border
                using (Brush brush = new LinearGradientBrush(bounds, skinInfo.DetailsHeaderBorderColor, skinInfo.DetailsHeaderBorderColor, LinearGradientMode.Vertical))
                using (Pen pen = new Pen(brush))
                {
                    // A left edge is drawn only after the first display position, so neighbouring
                    // headers share one line; the right edge is checked against the count of all
                    // columns, hidden ones included.
                    if (column.DisplayIndex > 0)
                        g.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);

                    if (column.DisplayIndex >= this.ImageListView.Columns.Count - 1)
                        g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom);

                    g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                }

                // Draw sort arrow
                int paddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ImageListView, 4);
                // The arrow is drawn only when the list is sorted and this column has the Sorted
                // flag; natural-order sorts use the same images as plain ascending or descending.
                if (this.ImageListView.SortOrder != SortOrder.None && state.HasFlag(ColumnState.Sorted))
                {
                    Image arrow = null;

                    switch (this.ImageListView.SortOrder)
                    {
                        case SortOrder.Ascending:
                        case SortOrder.AscendingNaturalOrder:
                            arrow = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X20;
                            break;
                        case SortOrder.Descending:
                        case SortOrder.DescendingNaturalOrder:
                            arrow = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X21;
                            break;
                    }

                    // arrow stays null when the skin resource is null or the sort order matches
                    // neither case, and then nothing is drawn.
                    if (arrow != null)
                    {
                        // The arrow is tinted to the header text colour and placed against the
                        // right edge, inset by paddingLeft and centred vertically: a header 24
                        // high with an 8-high arrow puts it 8 below the top.
                        ImageAttributes imgAttributes = ImageColorizer.GetColoredAttributes(this.ImageListView.Colors.ColumnHeaderForeColor);
                        g.DrawImage(arrow, new Rectangle(bounds.Right - arrow.Width - paddingLeft,
                            bounds.Top + (bounds.Height - arrow.Height) / 2, arrow.Width, arrow.Height), 0, 0,
                            arrow.Width, arrow.Height, GraphicsUnit.Pixel, imgAttributes);
                    }
                }

                // Determine text bounds
                bounds.X += paddingLeft;
                // The text area starts paddingLeft in from the left edge; the right edge does not
                // move, so the caption is not narrowed to leave room for the arrow.
                bounds.Width -= paddingLeft;

                // Draw text
                if (bounds.Width > paddingLeft)
                {
                    using (StringFormat format = new StringFormat())
                    {
                        format.FormatFlags = StringFormatFlags.NoWrap;
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        format.Trimming = StringTrimming.EllipsisCharacter;
                        using (var myBrush = new SolidBrush(this.ImageListView.Colors.ColumnHeaderForeColor))
                        using (var fixer = HighDpiTools.CreateFontHighDpiFixerHolder(
                                   ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo
                                       .DetailsHeaderFont, g, this.ImageListView))
                        {
                            g.DrawString(column.Text, fixer.Font, myBrush, bounds, format);
                        }
                    }
                }
            }
            else
            {
                base.DrawColumnHeader(g, column, state, bounds);
            }
        }

        /// <summary>
        /// Backgrounds are layered base, then selection, then hover, and then each displayed
        /// column's text or rating stars is drawn left to right.
        /// </summary>
        public override void DrawItem(Graphics g, ImageListViewItem item, ItemState state, Rectangle bounds)
        {
            if (this.ImageListView.View == View.Details)
            {
                var skinInfo = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo;

                // When the skin enables alternating rows, rows with even indices (0, 2, 4…) get
                // the alternate colour.
                bool isAlt = skinInfo.DetailsWantAlternatingRows && item.Index % 2 == 0;

                // Draw background
                if (this.ImageListView.Enabled)
                {
                    using (Brush brush = new SolidBrush(isAlt ? skinInfo.DetailsContentNormalAlternatingBackgroundColor : skinInfo.DetailsContentNormalBackgroundColor))
                        g.FillRectangle(brush, bounds);
                }
                else
                {
                    // A disabled control uses the control's disabled back colour and ignores row
                    // alternation.
                    using (Brush brush = new SolidBrush(this.ImageListView.Colors.DisabledBackColor))
                        g.FillRectangle(brush, bounds);
                }

                // Further handling of the background
                if (state.HasFlag(ItemState.Selected) || state.HasFlag(ItemState.Checked) && state.HasFlag(ItemState.Hot))
                {
                    using (Brush brush = new SolidBrush(skinInfo.DetailsContentSelectedBackgroundColor))
                        g.FillRectangle(brush, bounds);
                }

                // The hover fill is painted after the selection fill, so a hovered selected row
                // shows the hover colour when the skin enables hover.
                if (skinInfo.DetailsWantDrawHover && state.HasFlag(ItemState.Hot))
                {
                    using (Brush brush = new SolidBrush(skinInfo.DetailsContentHoverBackgroundColor))
                        g.FillRectangle(brush, bounds);
                }

                // Draw column values
                var columns = this.ImageListView.Columns.GetDisplayedColumns();
                int horizontalMargin = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this.ImageListView, 2F);
                // The vertical margin centres the details font in the row: a row 34 high with a
                // font 14 high gives (34-14)/2 = 10; a font taller than the row makes it negative.
                Size margin = new Size(horizontalMargin, (bounds.Height - ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.DetailsFont.Height) / 2);

                using (StringFormat format = new StringFormat())
                {
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.EllipsisCharacter;

                    // This only seeds the first rectangle and guards against an empty column list;
                    // the loop sets Width again for every column.
                    int firstColWidth = 0;
                    if (columns.Count > 0) firstColWidth = columns[0].Width;
                    RectangleF rect = new RectangleF(bounds.Left + margin.Width, bounds.Top + margin.Height,
                        firstColWidth - 2 * margin.Width, bounds.Height - 2 * margin.Height);

                    foreach (var column in columns)
                    {
                        format.Alignment = calcAlignment(column);

                        // Each column's text area is its width less the horizontal margin on both
                        // sides.
                        rect.Width = column.Width - 2 * margin.Width;

                        Color textColor = skinInfo.DetailsContentNormalForegroundColor;

                        // Disabled outranks Selected when choosing the text colour.
                        if (state.HasFlag(ItemState.Disabled))
                            textColor = skinInfo.DetailsContentDisabledForegroundColor;
                        else if (state.HasFlag(ItemState.Selected))
                            textColor = skinInfo.DetailsContentSelectedForegroundColor;
                        using (Brush brush = new SolidBrush(textColor))
                        {
                            int iconSpace = 0;
                            // On the Name column, unscaled room is kept for a checkbox and/or file
                            // icon: 38 when both are shown, 20 when only one is.
                            if (column.Type == ColumnType.Name)
                            {
                                if (this.ImageListView?.ShowCheckBoxes == true && this.ImageListView.ShowFileIcons)
                                {
                                    iconSpace += 38;
                                }
                                else if ((this.ImageListView != null && this.ImageListView.ShowCheckBoxes))
                                {
                                    iconSpace += 20;
                                }
                                else if ((this.ImageListView != null && this.ImageListView.ShowFileIcons))
                                {
                                    iconSpace += 20;
                                }
                            }

                            // The shift is undone after drawing, so the next column still starts
                            // at its own boundary.
                            rect.X += iconSpace;
                            rect.Width -= iconSpace;


                            // Stars are drawn only when both rating images are set; otherwise the
                            // rating column falls through to plain text.
                            if (column.Type == ColumnType.Rating && this.ImageListView?.RatingImage != null && this.ImageListView.EmptyRatingImage != null)
                            {
                                // The rating comes from an item method called by name through
                                // ReflectionHelpers; zero or less draws nothing in this column.
                                int rateValue = ReflectionHelpers.CallMethod<int>(item, "GetSimpleRating");

                                if (rateValue > 0)
                                {
                                    int offset = this.ImageListView.RatingImage.Width;
                                    int top = (int)(rect.Top + (rect.Height - this.ImageListView.RatingImage.Height) / 2f);

                                    // There are five slots spaced one filled image's width apart:
                                    // a rating of 3 draws three filled images and two empty ones.
                                    for (int i = 1; i <= 5; i++)
                                    {
                                        var imgToDraw = rateValue >= i
                                            ? this.ImageListView.RatingImage
                                            : this.ImageListView.EmptyRatingImage;

                                        g.DrawImage(imgToDraw, (float)(rect.Left + (i - 1) * offset), (float)top);
                                    }
                                }
                            }
                            else
                            {
                                // Custom columns look up their text by column key; built-in types
                                // go through getSubItemText.
                                if (column.Type == ColumnType.Custom)
                                {
                                    // A DPI-adjusted details font is created and disposed for each
                                    // cell.
                                    using var fix = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.DetailsFont, g, this.ImageListView);
                                    g.DrawString(item.GetSubItemText(column.Key), fix.Font, brush, rect, format);
                                }
                                else
                                {
                                    using var fix2 = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.DetailsFont, g, this.ImageListView);
                                    g.DrawString(getSubItemText(item, column), fix2.Font, brush, rect, format);
                                }
                            }

                            rect.X -= iconSpace;
                        }

                        // Move on by the full column width so the margins apply inside each
                        // column.
                        rect.X += column.Width;
                    }

                    // Draw bottom border
                    using var pen = new Pen(skinInfo.DetailsLineColorBetweenRows);
                    // A separator line is drawn along the row's bottom pixel after all the
                    // columns.
                    g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                }
            }
            else
            {
                base.DrawItem(g, item, state, bounds);
            }
        }

        /// <summary>
        /// Values from an IImageListViewItemInfoProvider in the item's Tag are used for date, type,
        /// size and dimension columns; without one, or for other column types, the item's own
        /// sub-item text is used.
        /// </summary>
        private static string getSubItemText(ImageListViewItem item, ImageListView.ImageListViewColumnHeader column)
        {
            var detailedInfoHolder = item.Tag as IImageListViewItemInfoProvider;
            if (detailedInfoHolder == null)
                return item.GetSubItemText(column.Type);

            switch (column.Type)
            {
                case ColumnType.DateAccessed:
                case ColumnType.DateCreated:
                case ColumnType.DateModified:
                    // All three date columns show the same FileDate, in the current culture's
                    // general short date/time format ("g").
                    return detailedInfoHolder.FileDate.ToString("g");
                case ColumnType.FileType:
                    // ".jpg" becomes ".JPG" and then "JPG"; a null extension gives an empty
                    // string.
                    return (detailedInfoHolder.FileExtension?.ToUpperInvariant() ?? string.Empty).Trim('.');
                case ColumnType.FileSize:
                    return ImageFileInformationHelper.FormatSize(detailedInfoHolder.FileSize);
                case ColumnType.Dimensions:
                    // Width and height joined by an 'x', for example "1920x1080".
                    return $"{detailedInfoHolder.PixelWidth}x{detailedInfoHolder.PixelHeight}";
                default:
                    return item.GetSubItemText(column.Type);
            }
        }

        /// <summary>
        /// Only FileSize is right-aligned, so sizes line up; the listed types are left-aligned, and
        /// any other type throws ArgumentOutOfRangeException from inside DrawItem.
        /// </summary>
        private static StringAlignment calcAlignment(ImageListView.ImageListViewColumnHeader column)
        {
            StringAlignment align;
            switch (column.Type)
            {
                case ColumnType.Custom:
                case ColumnType.Name:
                case ColumnType.DateAccessed:
                case ColumnType.DateCreated:
                case ColumnType.DateModified:
                case ColumnType.FileType:
                case ColumnType.FileName:
                case ColumnType.FilePath:
                case ColumnType.Dimensions:
                case ColumnType.Resolution:
                case ColumnType.ImageDescription:
                case ColumnType.EquipmentModel:
                case ColumnType.DateTaken:
                case ColumnType.Artist:
                case ColumnType.Copyright:
                case ColumnType.ExposureTime:
                case ColumnType.FNumber:
                case ColumnType.ISOSpeed:
                case ColumnType.UserComment:
                case ColumnType.Rating:
                case ColumnType.Software:
                case ColumnType.FocalLength:
                    align = StringAlignment.Near;
                    break;
                case ColumnType.FileSize:
                    align = StringAlignment.Far;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unknown column type '{column.Type}'.");
            }

            return align;
        }
    }
}
