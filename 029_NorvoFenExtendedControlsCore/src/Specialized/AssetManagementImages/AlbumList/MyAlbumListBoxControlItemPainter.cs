/*
 * Item painter used when skinned highlighting is off; its item bar just fills the bounds with the
 * paint appearance.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList
{
    public class MyAlbumListBoxControlItemPainter: ListBoxItemPainter
    {
        /// <inheritdoc />
        protected override void DrawItemBar(ListBoxItemObjectInfoArgs e)
        {
            e.PaintAppearance.FillRectangle(e.Cache, e.Bounds);
        }
    }
}
