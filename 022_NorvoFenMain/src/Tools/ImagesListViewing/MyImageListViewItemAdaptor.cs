using System.Drawing;
using Manina.Windows.Forms;

namespace NorvoFen.Main.Tools.ImagesListViewing
{
	/// <summary>
	/// Loads the thumbnails of the program's image lists (image assets, snapshots) from the items'
	/// files, as the library's file system adaptor does, but stops once the list or the adaptor is
	/// gone: the list's background thread may still ask for thumbnails while its window closes.
	/// </summary>
	public class MyImageListViewItemAdaptor : ImageListViewItemAdaptors.FileSystemAdaptor {
		private readonly ImageListView _owner;

		public MyImageListViewItemAdaptor( ImageListView owner ) {
			_owner = owner;
		}

		public override Image GetThumbnail( object key, Size size, UseEmbeddedThumbnails useEmbeddedThumbnails, bool useExifOrientation ) {
			if ( _owner.IsDisposed || this.GetDisposed() ) {
				return null;
			}

			// The key of a file system item is its file path; an item without a file has no
			// thumbnail.
			if ( key is not string filePath || string.IsNullOrEmpty( filePath ) || !System.IO.File.Exists( filePath ) ) {
				return null;
			}

			return ImageListViewItemExtensions.ThumbnailExtractor_FromFile( filePath, size, useEmbeddedThumbnails, useExifOrientation );
		}
	}
}
