/*
 * Shows and edits the images of one shop article in a thumbnail list. Initialize hands the article
 * to the list control, which keeps it as SelectedArticle, and FillItemToControls rebuilds the list
 * from it. Adding images, by button or by dropping files, goes through handleImported: it appends
 * new image models to the article, stores the article and reloads the list. Delete, properties and
 * image-management actions work on selected list items, each of which carries an ItemWrapper in
 * its Tag. The thumbnail or details view mode is held by _viewInfoController and restored when the
 * control loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Manina.Windows.Forms;
using MoreLinq;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools.ImagesListViewing;
using NorvoFen.Main.Tools.ImagesListViewingForShop;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;


namespace NorvoFen.Main.Shop.Articles
{
	public partial class ShopArticleImagesControl : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Switches the list between view modes; it stays null when the control runs in design
		/// mode.
		/// </summary>
		private readonly ImageListViewViewInfoController _viewInfoController;


		public ShopArticleImagesControl() {
			this.InitializeComponent();

			if (!DesignModeHelper.IsDesignMode) {
				// Binds the view-mode controller to the list and to this control as its host.
				this._viewInfoController = new ImageListViewViewInfoController(this.thumbnailListView, this);
			}
		}

		/// <summary>
		/// Must run before FillItemToControls, because that method reloads the list from the
		/// article set here.
		/// </summary>
		public void Initialize(ShopArticleModel model) {
			this.thumbnailListView.SelectedArticle = model;
		}

		public bool CanStore {
			get { return true; }
		}

		public override void FillItemToControls() {
			base.FillItemToControls();

			this.thumbnailListView.Reload(this.thumbnailListView.SelectedArticle);
			this.showHideNoElementsLabel();
		}

		public override void FillControlsToItem() {
			base.FillControlsToItem();
			this.ValidateItem();
		}

		/// <summary>
		/// Raises the base notification, then refreshes this control's own button states at once.
		/// </summary>
		private void notifyNeedUpdateUI() {
			base.NotifyNeedUpdateUI();
			this.PerformUpdateUI(null);
		}

		private void thumbnailListView_ItemDoubleClick(object sender, Manina.Windows.Forms.ItemClickEventArgs e) {
			// Refreshes button states first, so that buttonProperties.Enabled matches the current
			// selection before deciding whether to open the dialog.
			this.PerformUpdateUI(null);

			if (this.buttonProperties.Enabled) {
				this.buttonProperties.PerformClick();
			}
		}

		private void thumbnailListView_MouseClick(object sender, MouseEventArgs e) {
			// Only a right click opens the context menu, at the screen cursor position; the
			// selection is left as it is.
			if (e.Button == MouseButtons.Right) {
				this.contextPopupMenu.ShowPopup(Control.MousePosition);
			}
		}

		private void thumbnailListView_SelectionChanged(object sender, EventArgs e) {
			this.PerformUpdateUI(null);

			this.showHideNoElementsLabel();
		}

		private void showHideNoElementsLabel() {
		}

		private void thumbnailListView_DragDrop(object sender, DragEventArgs e) {
			// After a drag reorder, writes the new order positions in direct mode against the
			// current web project.
			this.thumbnailListView.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation {
				AsynchronousMode = AsynchronousMode.Direct,
				WebProject = MainHost.Instance.Project
			});
		}

		private void buttonProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (var form = new SimpleImagePropertiesForm()) {
				// Acts on the first selected item only; its Tag links the list entry to its image
				// asset.
				ImageListViewItem selectedItemCore = this.thumbnailListView.SelectedItems[0];

				var selectedItem = (CoreShopArticleImagesListControl.ItemWrapper)selectedItemCore.Tag;

				var selectedAsset = selectedItem.ImageAsset;

				form.Initialize(selectedAsset, null);
				// The asset is stored only when the dialog returns OK. Afterwards only this one
				// list item is refreshed, not the whole list.
				if (form.ShowDialog(this) == DialogResult.OK) {
					ShopStoreHelper.ProtectStore(() =>{
						selectedAsset.Store();
					});

					CoreShopArticleImagesListControl.UpdateImageAssetToListViewSimple(selectedItemCore, selectedItem);
				}
			}
		}

		/// <summary>
		/// Turns each selected list item into its ItemWrapper from the Tag, keeping the order of
		/// SelectedItems.
		/// </summary>
		private CoreShopArticleImagesListControl.ItemWrapper[] getSelectedImageAssets() {
			var list = new List<CoreShopArticleImagesListControl.ItemWrapper>();
			list.AddRange(this.thumbnailListView.SelectedItems.Select(item =>
			{
				var itemWrapper = (CoreShopArticleImagesListControl.ItemWrapper)item.Tag;
				return itemWrapper;
			}));

			return list.ToArray();
		}

		private void buttonDelete2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Does nothing with an empty selection.
			if (this.thumbnailListView.SelectedItems.Count > 0) {
				var project = MainHost.Instance.ShopContext;

				var selected = this.getSelectedImageAssets();

				// Chooses the singular wording for one image and the plural wording otherwise.
				var text = selected.Length == 1 ? 
					"Möchten Sie das Bild wirklich löschen?" : 
					"Möchten Sie die Bilder wirklich löschen?";

				if (MainHost.Instance.MessageBoxShow(new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation {
					Owner = this,
					Text = text,
					Caption = RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = MessageBoxButtons.YesNo,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2
				}) == DialogResult.Yes) {
					// Deletes each image model through the controller and also removes it from the
					// article's in-memory Images list. The list is reloaded once, after every
					// image has been handled.
					selected.ForEach(w =>
					{
						new ShopArticleImageController(project).Delete(w.ImageModel);

						this.thumbnailListView.SelectedArticle.Images.Remove(w.ImageModel);
					});

					this.thumbnailListView.Reload(this.thumbnailListView.SelectedArticle);

					this.PerformUpdateUI(null);
				}
			}
		}

		private void buttonNew2_Click(object sender, EventArgs e) {
			var project = MainHost.Instance.Project;

			// Imports one image, since multiSelect is false, into the "Shop-Artikel" asset
			// category, creating that category if it is missing.
			var imported = AssetManagementImagesUIHelper.QuickImportImagesIntoAlbum(
				project.AssetManager.GetAssetCategoryByName("Shop-Artikel", createIfNonExistant: true),
				GenericImageSelectionTab.Computer,
				GenericImageSelectionTab.All,
				multiSelect:false);

			this.handleImported(imported);
		}

		private void handleImported(WebImageAsset[] imported) {
			// An empty import changes nothing and stores nothing.
			if (imported.Length > 0) {
				var project = MainHost.Instance.ShopContext;

				var shopArticle = this.thumbnailListView.SelectedArticle;

				// The Images list is created if it is null, so that AddRange has a target.
				if (shopArticle.Images == null) {
					shopArticle.Images = new List<ShopArticleImageModel>();
				}

				this.thumbnailListView.SelectedArticle.Images.AddRange(imported
					.Select(asset => {
						// Each imported asset becomes an image model that refers to it by its
						// object ID string and is initialized against the article and the shop
						// context.
						return new ShopArticleImageModel {
							ImageOid = WebHelper.BuildObjectIDString(asset)
						}.Initialize(this.thumbnailListView.SelectedArticle, project);
					})
				);

				// Stores the whole article with its new images, then reloads the list so it shows
				// them.
				ShopStoreHelper.ProtectStore(() => {
					new ShopArticleController(project).Store(this.thumbnailListView.SelectedArticle);
				});
				
				this.thumbnailListView.Reload(this.thumbnailListView.SelectedArticle);
			}
		}

		private void buttonShowDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Toggles the view: from details it goes to thumbnails, and from any other mode it
			// goes to details.
			this._viewInfoController.ApplyViewInfo(
				this._viewInfoController.IsMode(ViewInfoMode.ThumbnailsDetails)
					? ViewInfoMode.Thumbnails
					: ViewInfoMode.ThumbnailsDetails);
		}

		private void ShopArticleImagesControl_Load(object sender, EventArgs e) {
			if (!DesignModeHelper.IsDesignMode) {
				// Restores the saved mode under the "imageAlbum." key, with Thumbnails as the
				// default, then syncs the Details check item with it.
				this._viewInfoController.RestoreViewInfo("imageAlbum.", ViewInfoMode.Thumbnails);
				var isDetails = this._viewInfoController.IsMode(ViewInfoMode.ThumbnailsDetails);
				this.buttonShowDetails.Checked = isDetails;
			}
		}

		private void thumbnailListView_DropFiles(object sender, DropFileEventArgs e) {
			// Cancels the list's own handling of the dropped files, which are imported below
			// instead.
			e.Cancel = true;

			var project = MainHost.Instance.Project;

			var imported = AssetManagementImagesUIHelper.QuickImportImagesIntoAlbum(
				project.AssetManager.GetAssetCategoryByName("Shop-Artikel", createIfNonExistant: true),
				e.FileNames
					.Where(f => ProducerImageHelper.IsProcessableImageFilePath(f, onlyConsiderConfigured: true))
					.Select(f => new GenericImageSelectionResultItem {
						SelectedFilePath = new FileInfo(f)
					}).ToArray()
			);

			this.handleImported(imported);
		}

		private void buttonImageManagement_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Uses the first selected item's asset.
			var imageListViewItem = this.thumbnailListView.SelectedItems[0];

			var itemWrapper = (CoreShopArticleImagesListControl.ItemWrapper)imageListViewItem.Tag;

			var imageAsset = itemWrapper.ImageAsset;

			// The management form is opened through the idle queue rather than inside the menu
			// click handler itself.
			MainHost.Instance.IdleQueueProcessor.Add("Bild in Bilderverwaltung anzeigen.", () =>
			{
				using (var form = new AssetManagementImagesForm()) {
					form.SelectedAsset = imageAsset;
					form.ShowDialog(this);
				}
			});
		}
	}
}
