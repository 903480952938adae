using System.Collections.Generic;
using System.Linq;
using Manina.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools.ImagesListViewing;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaAsync;

namespace NorvoFen.Main.Tools.ImagesListViewingForShop {
	/// <summary>
	/// The pictures of one shop article as thumbnails, in their order (OrderPosition). Each item's
	/// Tag is an ItemWrapper with the article's picture entry and its image asset; after the user
	/// reordered the items by drag and drop, EnsureItemsOrderPositionsSet stores the new order.
	/// </summary>
	public class CoreShopArticleImagesListControl : ThumbnailImageListControl {
		/// <summary>One picture of the article: its entry and the image asset it names.</summary>
		public sealed class ItemWrapper {
			public ItemWrapper( ShopArticleImageModel imageModel, WebImageAsset imageAsset ) {
				ImageModel = imageModel;
				ImageAsset = imageAsset;
			}

			public ShopArticleImageModel ImageModel { get; }

			public WebImageAsset ImageAsset { get; }
		}

		public ShopArticleModel SelectedArticle { get; set; }

		public static void UpdateImageAssetToListViewSimple( ImageListViewItem item, ItemWrapper wrapper ) {
			item.FileName = wrapper.ImageAsset.GetFilePath( ImageFileVersion1.Dynamic );
			item.Tag = wrapper;
			item.Text = wrapper.ImageAsset.GetVisualOutputFileNameWithoutPrefix() ?? string.Empty;
		}

		/// <summary>
		/// Shows the pictures of the given article; entries whose image asset no longer exists are
		/// left out.
		/// </summary>
		public void Reload( ShopArticleModel article ) {
			SelectedArticle = article;
			base.Items.Clear();

			var assetManager = MainHost.Instance.Project.AssetManager;
			var items = ( article?.Images ?? new List<ShopArticleImageModel>() )
				.OrderBy( image => image.OrderPosition )
				.Select( image => new { image, asset = assetManager.GetImageAssetByObjectIDLazy( image.ImageOid ) } )
				.Where( pair => pair.asset != null )
				.Select( pair => {
					var item = new ImageListViewItem( pair.asset.GetFilePath( ImageFileVersion1.Dynamic ) );
					UpdateImageAssetToListViewSimple( item, new ItemWrapper( pair.image, pair.asset ) );
					return item;
				} )
				.ToArray();

			if ( items.Length > 0 ) {
				base.Items.AddRange( items, new MyImageListViewItemAdaptor( this ) );
			}

			this.Refresh();
			this.OnSelectionChanged( System.EventArgs.Empty );
		}

		/// <summary>
		/// Makes the pictures' order positions rise in the order the list shows them; only the
		/// entries whose position changes are stored (at once: the callers ask for direct mode).
		/// </summary>
		public void EnsureItemsOrderPositionsSet( OrderPositionStoreInformation orderPositionStoreInformation ) {
			var controller = new ShopArticleImageController( MainHost.Instance.ShopContext );
			var lastOrderPosition = -1;

			foreach ( var item in base.Items ) {
				if ( item?.Tag is not ItemWrapper wrapper ) {
					continue;
				}

				var image = wrapper.ImageModel;
				if ( image.OrderPosition <= lastOrderPosition ) {
					image.OrderPosition = lastOrderPosition + 1;
					controller.Store( image );
				}

				lastOrderPosition = image.OrderPosition;
			}

			// The article's list follows the new order too.
			SelectedArticle?.Images?.Sort( ( a, b ) => a.OrderPosition.CompareTo( b.OrderPosition ) );
		}
	}
}
