// Stand-in for the tree list painter of DevExpress WinForms (TreeListPainter, TreeListPaintHelper): draws rows, indents, expand buttons, node images and cells with System.Drawing, raising the custom draw events first.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Painter
{
    public interface ITreeListPaintHelper
    {
        void DrawNodeIndent(CustomDrawNodeIndentEventArgs e);
        void DrawOpenCloseButton(CustomDrawNodeButtonEventArgs e);
        void DrawNodeImage(CustomDrawNodeImagesEventArgs e, object imageList);
        void DrawNodeCell(CustomDrawNodeCellEventArgs e);
    }

    /// <summary>Default drawing of the parts of a row.</summary>
    public class TreeListPaintHelper : ITreeListPaintHelper
    {
        public virtual void DrawNodeIndent(CustomDrawNodeIndentEventArgs e) => e.Appearance.FillRectangle(e.Cache, e.Bounds);

        /// <summary>A small box with a plus (collapsed) or minus (expanded).</summary>
        public virtual void DrawOpenCloseButton(CustomDrawNodeButtonEventArgs e)
        {
            var r = e.Bounds;
            int size = System.Math.Min(9, System.Math.Min(r.Width, r.Height) - 2);
            if (size <= 2) return;
            var box = new Rectangle(r.Left + (r.Width - size) / 2, r.Top + (r.Height - size) / 2, size - 1, size - 1);
            var color = e.Appearance.GetForeColor();
            e.Cache.DrawRectangle(e.Cache.GetPen(color), box);
            int midY = box.Top + box.Height / 2, midX = box.Left + box.Width / 2;
            e.Cache.DrawLine(e.Cache.GetPen(color), new Point(box.Left + 2, midY), new Point(box.Right - 2, midY));
            if (!((OpenCloseButtonInfoArgs)e.ObjectArgs).Opened)
                e.Cache.DrawLine(e.Cache.GetPen(color), new Point(midX, box.Top + 2), new Point(midX, box.Bottom - 2));
        }

        public virtual void DrawNodeImage(CustomDrawNodeImagesEventArgs e, object imageList)
        {
            var r = e.SelectRect;
            var size = ImageSizeOf(imageList);
            var location = new Point(r.Left + (r.Width - size.Width) / 2, r.Top + (r.Height - size.Height) / 2);
            DrawNodeImageCore(e, r, location, imageList, e.SelectImageIndex);
        }

        protected virtual void DrawNodeImageCore(CustomDrawNodeImagesEventArgs e, Rectangle bounds, Point location, object imageList, int imageIndex)
        {
            if (e.FillBackground) e.Appearance.FillRectangle(e.Cache, bounds);
            var image = ImageOf(imageList, imageIndex, ImageSizeOf(imageList));
            if (image != null) e.Cache.DrawImage(image, location);
        }

        public virtual void DrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            var text = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top, System.Math.Max(0, e.Bounds.Width - 4), e.Bounds.Height);
            using var format = new StringFormat(e.Appearance.GetStringFormat()) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            format.FormatFlags |= StringFormatFlags.NoWrap;
            e.Cache.DrawString(e.CellText, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), text, format);
        }

        internal static Size ImageSizeOf(object imageList) => imageList switch
        {
            ImageList list => list.ImageSize,
            ImageCollection collection => collection.ImageSize,
            _ => new Size(16, 16)
        };

        /// <summary>The image at an index of a WinForms image list, an image collection or an SVG image collection; null when there is none.</summary>
        internal static Image ImageOf(object imageList, int index, Size size)
        {
            if (index < 0) return null;
            switch (imageList)
            {
                case ImageList list: return index < list.Images.Count ? list.Images[index] : null;
                case ImageCollection collection: return index < collection.Images.Count ? collection.Images[index] : null;
                case DevExpress.Utils.SvgImageCollection svg:
                    return svg[index] == null ? null : DevExpress.Utils.Svg.SvgBitmap.Create(svg[index]).Render(size, null);
                default: return null;
            }
        }
    }

    /// <summary>Paints a tree list from its view info; CreatePaintHelper supplies the drawing of each row part.</summary>
    public class TreeListPainter
    {
        private ITreeListPaintHelper _helper;

        public ITreeListPaintHelper PaintHelper => _helper ??= CreatePaintHelper();

        public virtual ITreeListPaintHelper CreatePaintHelper() => new TreeListPaintHelper();

        /// <summary>Draws the empty area, the column headers and every row on screen.</summary>
        public virtual void Draw(TreeList tree, GraphicsCache cache, TreeListViewInfo viewInfo)
        {
            var app = viewInfo.PaintAppearance;
            app.Empty.FillRectangle(cache, viewInfo.ViewRects);
            foreach (var column in viewInfo.ColumnsInfo)
            {
                app.HeaderPanel.FillRectangle(cache, column.Bounds);
                cache.DrawRectangle(cache.GetPen(SystemColors.ControlDark), new Rectangle(column.Bounds.X, column.Bounds.Y, column.Bounds.Width - 1, column.Bounds.Height - 1));
                cache.DrawString(column.Column.ToString(), app.HeaderPanel.GetFont(), app.HeaderPanel.GetForeBrush(cache), column.Bounds, new StringFormat { LineAlignment = StringAlignment.Center });
            }
            foreach (var row in viewInfo.RowsInfo) DrawRow(tree, cache, viewInfo, row);
        }

        protected virtual void DrawRow(TreeList tree, GraphicsCache cache, TreeListViewInfo viewInfo, RowInfo row)
        {
            var node = row.Node;
            var rowAppearance = tree.GetRowAppearance(node, null);
            var rowArgs = new CustomDrawRowEventArgs(cache, node, row.Bounds, rowAppearance);
            tree.RaiseCustomDrawRow(rowArgs);
            if (!rowArgs.Handled) rowAppearance.FillRectangle(cache, row.Bounds);

            var indent = new CustomDrawNodeIndentEventArgs(cache, node, row.IndentBounds, tree.GetRowAppearance(node, null));
            tree.RaiseCustomDrawNodeIndent(indent);
            if (!indent.Handled) PaintHelper.DrawNodeIndent(indent);

            if (!row.ButtonBounds.IsEmpty)
            {
                var appearance = tree.GetRowAppearance(node, null);
                var info = new OpenCloseButtonInfoArgs(cache, row.ButtonBounds, node.Expanded, appearance, ObjectState.Normal);
                var button = new CustomDrawNodeButtonEventArgs(cache, node, row.ButtonBounds, appearance, info);
                tree.RaiseCustomDrawNodeButton(button);
                if (!button.Handled) PaintHelper.DrawOpenCloseButton(button);
            }

            if (!row.CheckBounds.IsEmpty)
            {
                var box = new Rectangle(row.CheckBounds.Left + 2, row.CheckBounds.Top + (row.CheckBounds.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(cache.Graphics, box, ButtonState.Flat | (node.Checked ? ButtonState.Checked : ButtonState.Normal));
            }

            if (!row.SelectImageBounds.IsEmpty)
            {
                int imageIndex = tree.RaiseGetSelectImage(node);
                var images = new CustomDrawNodeImagesEventArgs(cache, node, row.SelectImageBounds, tree.GetRowAppearance(node, null), row.SelectImageBounds, imageIndex);
                tree.RaiseCustomDrawNodeImages(images);
                if (!images.Handled) PaintHelper.DrawNodeImage(images, tree.SelectImageList);
            }

            foreach (var cell in row.Cells)
            {
                var appearance = tree.GetRowAppearance(node, cell.Column);
                var args = new CustomDrawNodeCellEventArgs(cache, node, cell.Column, cell.Bounds, appearance);
                tree.RaiseCustomDrawNodeCell(args);
                if (!args.Handled) PaintHelper.DrawNodeCell(args);
            }

            if (tree.OptionsView.ShowHorzLines)
                cache.DrawLine(cache.GetPen(SystemColors.ControlLight), new Point(row.DataBounds.Left, row.Bounds.Bottom - 1), new Point(row.Bounds.Right, row.Bounds.Bottom - 1));
            if (tree.OptionsView.FocusRectStyle != DrawFocusRectStyle.None && node.Focused && tree.Focused && row.Cells.Any())
                ControlPaint.DrawFocusRectangle(cache.Graphics, row.DataBounds);
        }
    }
}
