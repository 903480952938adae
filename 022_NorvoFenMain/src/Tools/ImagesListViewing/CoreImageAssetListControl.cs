/*
 * Shows the image assets of one category as items in a list view. Reload stores the category,
 * raises NeedCommit so listeners can save pending edits, refills the items from the project's
 * asset manager (or clears them when there is no category), then raises SelectionChanged. Each
 * item carries its asset in Tag, the dynamic file path as FileName and the display name as Text.
 * RemoveFromView drops items by asset ID, and EnsureItemsOrderPositionsSet passes the items' shown
 * order on to the order-position helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manina.Windows.Forms;
using MoreLinq;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Tools.ImagesListViewing {
	public class CoreImageAssetListControl : NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList.AssetManagementImageList {
		/// <summary>
		/// Set while Reload runs, so a nested Reload call made during that time, such as one from a
		/// handler of the events it raises, returns without doing anything.
		/// </summary>
		private bool _insideReload;

		public WebAssetCategory SelectedAssetCategory {
			get; set;
		}

		/// <summary>
		/// Refreshes an existing item in place from its asset, using the same field mapping as
		/// convertImageAssetToImageListViewItem; a null display name becomes empty text.
		/// </summary>
		public static void UpdateImageAssetToListViewSimple( ImageListViewItem item, WebImageAsset asset ) {
			item.FileName = asset.GetFilePath( ImageFileVersion1.Dynamic );
			item.Tag = asset;
			item.Text = asset.GetVisualOutputFileNameWithoutPrefix() ?? string.Empty;
			item.UpdateImageAssetSubItems();
		}

		public void Reload( WebAssetCategory imageAssetCategory ) {
			if ( _insideReload == false ) {
				_insideReload = true;

				try {
					SelectedAssetCategory = imageAssetCategory;

					// Raised before the items change, so subscribers can still act on the assets
					// currently shown.
					this.OnNeedCommit( EventArgs.Empty );
					// A null category leaves the list empty.
					if ( SelectedAssetCategory == null ) {
						base.Items.Clear();
					}
					else {
						var assets = MainHost.Instance.Project.AssetManager.GetImageAssetsByCategoryID( SelectedAssetCategory.ID );
						this.addImageAssetsToListView( assets );
					}
					this.OnSelectionChanged( EventArgs.Empty );
				}
				finally {
					// Clearing the flag in finally keeps later Reload calls working even when
					// loading throws.
					_insideReload = false;
				}

			}
		}

		/// <summary>
		/// Gives the assets rising order positions in the order the list shows them (after a drag
		/// reorder) and stores those that changed.
		/// </summary>
		public bool EnsureItemsOrderPositionsSet( ZetaAsync.OrderPositionStoreInformation information ) {
			// Only items whose Tag is a WebAsset are passed on, in list order; null items and
			// items with other tags are skipped.
			return OrderPositionHelper.EnsureOrderPositionsSet( base.Items.Where( item => item?.Tag is WebAsset ).Select( item => (WebAsset) item.Tag ), information );
		}

		public event EventHandler NeedCommit;

		protected virtual void OnNeedCommit( EventArgs args ) {
			// The handler is copied to a local first, so it cannot turn null between the check and
			// the call.
			var evt = this.NeedCommit;
			evt?.Invoke( this, args );
		}

		/// <summary>
		/// Replaces every item, and a null sequence leaves the list empty. Subitems are filled only
		/// after AddRange, once the items belong to the list.
		/// </summary>
		private void addImageAssetsToListView( IEnumerable<WebImageAsset> assets ) {
			base.Items.Clear();
			if ( assets != null ) {
				base.Items.AddRange(
					assets.Select( convertImageAssetToImageListViewItem ).ToArray(),
					new MyImageListViewItemAdaptor( this ) );
				base.Items.ForEach( item => item.UpdateImageAssetSubItems() );
			}
			this.Refresh();
		}

		private static ImageListViewItem convertImageAssetToImageListViewItem( WebImageAsset asset ) {
			var item = new ImageListViewItem( asset.GetFilePath( ImageFileVersion1.Dynamic ) );
			// Loading an asset into the view resets its commit state to Unchanged.
			asset.CommitState = CommitState.Unchanged;
			item.FileName = asset.GetFilePath( ImageFileVersion1.Dynamic );
			item.Tag = asset;
			item.Text = asset.GetVisualOutputFileNameWithoutPrefix() ?? string.Empty;
			return item;
		}

		public void RemoveFromView( List<int> imageIDsToRemove ) {
			this.OnNeedCommit( EventArgs.Empty );
			base.SuspendLayout();
			try {
				var itemsSelected = new List<ImageListViewItem>();
				// Matches are gathered into a separate list first, because removing from
				// base.Items while the Where still enumerates it would change the collection
				// mid-loop. Each non-null item's Tag is cast straight to WebAsset.
				itemsSelected.AddRange( base.Items.Where( item => ( item != null && imageIDsToRemove.Contains( ( (WebAsset) item.Tag ).ID ) ) ) );
				itemsSelected.ForEach( item => {
					base.Items.Remove( item );
				} );
			}
			finally {
				// Runs in finally, so layout resumes and the control repaints even when a removal
				// throws.
				this.Refresh();
				base.ResumeLayout();
			}
		}
	}
}
