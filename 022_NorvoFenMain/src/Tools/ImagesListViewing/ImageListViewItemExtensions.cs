/*
 * Extension helpers for list view items. They fill the alt-text subitem from the item's image
 * asset, build a thumbnail from a file with the GDI extractor, and read the file system adaptor's
 * private disposed flag through reflection.
 */
using System.Drawing;
using Manina.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Tools.ImagesListViewing {
	public static class ImageListViewItemExtensions {
		public static void UpdateImageAssetSubItems( this ImageListViewItem item ) {
			// Only items whose subitems contain this key are touched, and Tag must hold a
			// WebImageAsset. The subitem is written back through the indexer after its Text is
			// set.
			var subItemAltText = item.SubItems[ "AltText_30494739461874538472389" ];
			if ( subItemAltText != null ) {
				subItemAltText.Text = ( ( WebImageAsset) item.Tag ).GetDynamicAltText( string.Empty ) ?? string.Empty;
				item.SubItems[ "AltText_30494739461874538472389" ] = subItemAltText;
			}
		}

		public static Image ThumbnailExtractor_FromFile( string filePath, Size size, UseEmbeddedThumbnails useEmbeddedThumbnails, bool useExifOrientation ) {
			// Each call creates its own extractor.
			var extractor = new GDIExtractor();
			return extractor.GetThumbnail( filePath, size, useEmbeddedThumbnails, useExifOrientation );
		}

		public static bool GetDisposed( this ImageListViewItemAdaptors.FileSystemAdaptor item ) {
			var type = typeof( ImageListViewItemAdaptors.FileSystemAdaptor );
			var value = type.InvokeMember( "disposed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField, null, item, new object[] { } );
			// A null field value counts as disposed, just like true.
			return value == null || (bool) value;
		}
	}
}
