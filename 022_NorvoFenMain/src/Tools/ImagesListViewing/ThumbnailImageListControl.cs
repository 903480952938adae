using System.Drawing;
using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;

namespace NorvoFen.Main.Tools.ImagesListViewing {
	/// <summary>
	/// The program's thumbnail list of images: the asset image list with the program's thumbnail
	/// renderer, default and error images and default thumbnail size. ImageListViewViewInfoController
	/// switches its renderer (with or without details) through DoSetRenderer.
	/// </summary>
	public class ThumbnailImageListControl : AssetManagementImageList {
		public ThumbnailImageListControl() {
			if ( !DesignModeHelper.IsDesignMode ) {
				this.SetRenderer( new MyThumbnailsRenderer( true, true ), true );
				this.ApplySysImages();
				this.ThumbnailSize = GetDefaultThumbnailSize( this );
				this.View = View.Thumbnails;
			}
		}

		/// <summary>Replaces the renderer; the old one is released.</summary>
		public void DoSetRenderer( ImageListViewRenderer renderer ) {
			this.SetRenderer( renderer, true );
			this.Refresh();
		}
	}
}
