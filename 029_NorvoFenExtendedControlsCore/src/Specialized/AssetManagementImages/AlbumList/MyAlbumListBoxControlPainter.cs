using DevExpress.XtraEditors.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList
{
    /// <summary>
    /// My album list box painter
    /// </summary>
    public class MyAlbumListBoxControlPainter: BaseListBoxPainter
    {
    }
}
