/*
 * Holds the list view's display settings (mode, thumbnail size, details on thumbnails) and
 * converts them to and from one "~"-separated string for storage. For example, a 300 x 200
 * thumbnail view with details becomes "<mode number>~300~200~True".
 */
using System.Drawing;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;

namespace NorvoFen.Main.Tools.ImagesListViewing {
	internal class ImageListViewInfo {
		public Size ThumbnailSize {
			get; set;
		}

		public ImageListViewMode ViewMode {
			get; set;
		}

		public bool ShowDetailsOnThumbnails {
			get; set;
		}
	}

	internal static class ImageListViewInfoHelper {
		/// <summary>
		/// A -1 for width or height takes that dimension from the owner's default thumbnail size,
		/// while given values are kept. The result is always thumbnail mode with details shown.
		/// </summary>
		public static ImageListViewInfo CreateDefault( Control owner, int width = -1, int height = -1 ) {
			if ( width == -1 || height == -1 ) {
				var size = AssetManagementImageList.GetDefaultThumbnailSize( owner );
				if ( width == -1 ) {
					width = size.Width;
				}
				if ( height == -1 ) {
					height = size.Height;
				}
			}

			return new ImageListViewInfo {
				ThumbnailSize = new Size( width, height ),
				ViewMode = ImageListViewMode.Thumbnails,
				ShowDetailsOnThumbnails = true
			};
		}

		public static string Serialize( ImageListViewInfo info ) {
			if ( info != null ) {
				// A null info gives null rather than a string.
				return string.Format( "{0}~{1}~{2}~{3}", (int) info.ViewMode, info.ThumbnailSize.Width, info.ThumbnailSize.Height, info.ShowDetailsOnThumbnails );
			}
			return null;
		}

		public static ImageListViewInfo Deserialize( Control owner, string raw ) {
			// Null, empty or whitespace-only input gives null, so the caller can pick a fallback.
			// Any other input starts from the defaults. With fewer than three parts those defaults
			// come back unchanged, and a three-part string such as "1~300~200" sets mode and size
			// but keeps ShowDetailsOnThumbnails true.
			if ( string.IsNullOrEmpty( raw ) == false && raw.Trim().Length > 0 ) {
				var info = CreateDefault( owner, -1, -1 );
				var values = raw.Split( '~' );
				if ( values.Length >= 3 ) {
					info.ViewMode = (ImageListViewMode) ConvertHelper.ToInt32( values[ 0 ] );
					info.ThumbnailSize = new Size( ConvertHelper.ToInt32( values[ 1 ] ), ConvertHelper.ToInt32( values[ 2 ] ) );

					if ( values.Length > 3 ) {
						info.ShowDetailsOnThumbnails = ConvertHelper.ToBoolean( values[ 3 ] );
					}
				}
				return info;
			}
			return null;
		}
	}
}
