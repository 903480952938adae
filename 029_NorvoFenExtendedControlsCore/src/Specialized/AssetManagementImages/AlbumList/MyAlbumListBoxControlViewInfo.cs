using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList
{
    /// <summary>
    /// My album list box view info
    /// </summary>
    public class MyAlbumListBoxControlViewInfo: BaseListBoxViewInfo
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        /// <param name="owner">
        /// Owner instance
        /// </param>
        public MyAlbumListBoxControlViewInfo(BaseListBoxControl owner)
            : base(owner)
        {
        }

        /// <inheritdoc/>
        protected override BaseListBoxItemPainter CreateItemPainter()
        {
            // Uses the skin painter when skinned highlighting is enabled, and the plain painter
            // otherwise.
            return  this.IsSkinnedHighlightingEnabled ?
                (BaseListBoxItemPainter)new MyAlbumListBoxControlSkinItemPainter() :
                new MyAlbumListBoxControlItemPainter();
        }
    }
}
