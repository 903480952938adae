using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using ZetaShortPaths;

namespace NorvoFen.Main.Snapshots.ListViewing {
    /// <summary>
    /// Renderer for the snapshots image list view.
    /// </summary>
    public sealed class SnapshotsRenderer : MyThumbnailsRenderer {
        /// <summary>
        /// Constructs a new SnapshotsRenderer.
        /// </summary>
        public SnapshotsRenderer()
            : base(true, true) {
        }
    }
}
