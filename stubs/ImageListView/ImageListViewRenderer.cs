// Stand-in for Manina.Windows.Forms.ImageListViewRenderer and ImageListViewRenderers.DefaultRenderer of
// the ImageListView library (written from its callers): measures and paints items, column headers and
// the background; derived renderers override single steps.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Manina.Windows.Forms
{
    public class ImageListViewRenderer
    {
        /// <summary>The list this renderer paints; set by <see cref="ImageListView.SetRenderer"/>.</summary>
        public ImageListView ImageListView { get; internal set; }

        /// <summary>Called before the items are laid out; may shrink the item area.</summary>
        public virtual void OnLayout(LayoutEventArgs e)
        {
        }

        /// <summary>Space around each item.</summary>
        public virtual Size MeasureItemMargin(View view)
        {
            return view == View.Details ? new Size(0, 0) : new Size(4, 4);
        }

        /// <summary>Size of one item: thumbnail plus caption line, or one row in details view.</summary>
        public virtual Size MeasureItem(View view)
        {
            var fontHeight = ImageListView.Font.Height;
            if (view == View.Details)
            {
                var width = ImageListView.Columns.GetDisplayedColumns().Sum(c => c.Width);
                return new Size(Math.Max(width, ImageListView.ClientSize.Width), fontHeight + 6);
            }

            var thumbnail = ImageListView.ThumbnailSize;
            return new Size(thumbnail.Width + 8, thumbnail.Height + 8 + fontHeight + 4);
        }

        public virtual int MeasureColumnHeaderHeight()
        {
            return ImageListView.View == View.Details ? (ImageListView.ColumnHeaderFont ?? ImageListView.Font).Height + 8 : 0;
        }

        public virtual void DrawBackground(Graphics g, Rectangle bounds)
        {
            var colors = ImageListView.Colors;
            using var brush = new SolidBrush(ImageListView.Enabled ? colors.BackColor : colors.DisabledBackColor);
            g.FillRectangle(brush, bounds);
        }

        public virtual void DrawColumnHeader(Graphics g, ImageListView.ImageListViewColumnHeader column, ColumnState state, Rectangle bounds)
        {
            var colors = ImageListView.Colors;
            var hot = state.HasFlag(ColumnState.Hot);
            using (var brush = new LinearGradientBrush(bounds,
                       hot ? colors.ColumnHeaderHoverColor1 : colors.ColumnHeaderBackColor1,
                       hot ? colors.ColumnHeaderHoverColor2 : colors.ColumnHeaderBackColor2,
                       LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, bounds);
            }

            using (var pen = new Pen(colors.BorderColor))
            {
                g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }

            TextRenderer.DrawText(g, column.Text, ImageListView.ColumnHeaderFont ?? ImageListView.Font, Rectangle.Inflate(bounds, -4, 0),
                colors.ColumnHeaderForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        public virtual void DrawItem(Graphics g, ImageListViewItem item, ItemState state, Rectangle bounds)
        {
            var colors = ImageListView.Colors;
            var disabled = state.HasFlag(ItemState.Disabled);
            var selected = state.HasFlag(ItemState.Selected);
            if (disabled || selected || state.HasFlag(ItemState.Hovered))
            {
                using var brush = new SolidBrush(disabled ? colors.DisabledColor1 : selected ? colors.SelectedColor1 : colors.HoverColor1);
                g.FillRectangle(brush, bounds);
            }

            var foreColor = disabled ? colors.DisabledForeColor : selected ? colors.SelectedForeColor : colors.ForeColor;
            if (ImageListView.View == View.Details)
            {
                var x = bounds.Left;
                foreach (var column in ImageListView.Columns.GetDisplayedColumns())
                {
                    var text = column.Type == ColumnType.Custom ? item.GetSubItemText(column.Key) : item.GetSubItemText(column.Type);
                    TextRenderer.DrawText(g, text, ImageListView.Font, new Rectangle(x + 4, bounds.Top, column.Width - 8, bounds.Height),
                        foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    x += column.Width;
                }
            }
            else
            {
                var thumbnailBounds = new Rectangle(bounds.Left + 4, bounds.Top + 4, ImageListView.ThumbnailSize.Width, ImageListView.ThumbnailSize.Height);
                var image = item.GetCachedImage(CachedImageType.Thumbnail);
                if (image != null)
                {
                    g.DrawImage(image, Utility.GetSizedImageBounds(image, thumbnailBounds));
                }

                var textBounds = new Rectangle(bounds.Left + 4, thumbnailBounds.Bottom + 2, thumbnailBounds.Width, ImageListView.Font.Height + 2);
                TextRenderer.DrawText(g, item.Text, ImageListView.Font, textBounds, foreColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }

            if (selected || state.HasFlag(ItemState.Hovered))
            {
                using var pen = new Pen(selected ? colors.SelectedBorderColor : colors.HoverBorderColor);
                g.DrawRectangle(pen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
            }
        }
    }
}

namespace Manina.Windows.Forms.ImageListViewRenderers
{
    /// <summary>The renderer the list uses unless another is set.</summary>
    public class DefaultRenderer : ImageListViewRenderer
    {
    }
}
