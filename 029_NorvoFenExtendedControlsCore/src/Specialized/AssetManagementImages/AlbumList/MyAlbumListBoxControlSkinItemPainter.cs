using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList
{
    /// <summary>
    /// My album list box skin item painter
    /// </summary>
    public class MyAlbumListBoxControlSkinItemPainter: ListBoxSkinItemPainter
    {
        /// <inheritdoc />
        protected override void DrawItemBar(ListBoxItemObjectInfoArgs e)
        {
            // Draws only the core bar, without the extra skinned highlighting of the base painter.
            this.DrawItemBarCore(e);
        }
    }
}
