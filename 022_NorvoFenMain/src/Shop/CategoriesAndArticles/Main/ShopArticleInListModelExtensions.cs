/*
 * Copies ShopArticleInListModel data onto article row view models, either building a new row or
 * reloading an existing one by its article and category ids. Each row gets formatted text plus an
 * ImageFetch closure, so image loading waits until Image is first read. Previews are scaled to a
 * DPI-aware size and stored in the caching context, and articles without a usable image share one
 * static placeholder.
 */
using System.Drawing;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Common;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main;
public static class ShopArticleInListModelExtensions {
	public const int PreviewColumnWidthAddUnscaled = 4;
	/// <summary>
	/// Base preview size; PreviewSize converts it for the control's DPI.
	/// </summary>
	public static readonly Size PreviewSizeUnscaled = new(64, 64);

	public static ShopArticleForCategoryViewModel ToViewModel(this ShopArticleInListModel model, IGenericImageCachingContext imageCachingContext, ShopContext context, Control c) {
		ShopArticleForCategoryViewModel rv = new ShopArticleForCategoryViewModel();
		fillViewModel(model, rv, imageCachingContext, context, c);
		return rv;
	}
	public static void RefillViewModel(this ShopArticleForCategoryViewModel viewModel, IGenericImageCachingContext imageCachingContext, ShopContext context, Control c) {
		ShopArticleInListController ccv = new ShopArticleInListController(context);
		// Reloads the model using the ids already on the row, then overwrites every field and
		// replaces the image fetch.
		ShopArticleInListModel model = ccv.GetArticleInCategory(viewModel.ArticleId, viewModel.CategoryId);
		fillViewModel(model, viewModel, imageCachingContext, context, c);
	}

	private static void fillViewModel(ShopArticleInListModel model, ShopArticleForCategoryViewModel viewModel, IGenericImageCachingContext imageCachingContext, ShopContext context, Control c) {
		viewModel.ArticleId = model.Id;
		viewModel.CategoryId = model.CategoryId;
		viewModel.ArticlesCategoriesId = model.ArticlesCategoriesId;
		viewModel.OrderPositionFromDb = model.OrderPosition;
		viewModel.Name = model.Name;
		viewModel.Number = model.Number;
		viewModel.Price = ShopHelper.FormatCurrency(model.Price)+" "+model.CurrencyCode;
		// Joins name, number and description so a single filter text can match any of them.
		viewModel.FilterSearchString = $"{model.Name} {model.Number} {model.Description}";
		viewModel.IsActive = model.IsActive ? "✓":"—";
		viewModel.IsActiveBool = model.IsActive;

		viewModel.ImageFetch = () => {
		  // The variant image takes priority, then the article image, then the placeholder.
		  string assetID = model.VariantImageOid;
		  if (string.IsNullOrEmpty(assetID)) {
				assetID = model.ImageOid;
			}
			if (string.IsNullOrEmpty(assetID)) {
				return getNoImageImage(context, c);
			}

			var img = context.Project.AssetManager.GetImageAssetByObjectIDLazy(assetID);
			var imageNullable = img?.GetImage(ImageFileVersion1.OptimizedForWebSecondary);
			// A missing asset, an image that cannot be loaded or no caching context all lead to
			// the shared placeholder.
			if (img==null || imageNullable==null || imageCachingContext==null) {
				return getNoImageImage(context, c);
			}

			var image = imageNullable!;

			// The key is made from the project's unique id and the article id; the category id is
			// not part of it.
			string cacheKey = MemCacheHelper.MakeKey(context.Project.UniqueID, model.Id);
			Image? scaledImage = imageCachingContext.GetScaledImageFromCache(cacheKey, img.GetFilePath(ImageFileVersion1.OptimizedForWebSecondary), img.WebProject.SettingsImages.LoadImagesWithColorProfile);
			// On a cache hit the loaded source image is no longer needed, so it is disposed before
			// the cached preview is returned.
			if (scaledImage!=null) { image.SafeDispose(); return scaledImage; }

			Size previewSize = PreviewSize(c);
			Image img2 = ProducerImageScaler.ScaleAndCropImageBoundingBox(image, previewSize.Width, previewSize.Height, false, useColorManagement: img.WebProject.SettingsImages.LoadImagesWithColorProfile);

			// The scaled preview is cached and returned, and only then is the source image
			// disposed.
			imageCachingContext.PutScaledImageToCache(cacheKey, img2);
			image.SafeDispose();

			return img2;
		};

	}

	private static Size PreviewSize(Control c) {
		return HighDpiFormCalculationHelper.CalculateDpiAwareSize(c, PreviewSizeUnscaled);
	}

	private static Image? _noImageImage;
	/// <summary>
	/// Builds the placeholder from ShopImageNone on the first call and reuses it afterwards
	/// whatever context or control is passed, so its size follows the first control's DPI.
	/// </summary>
	private static Image getNoImageImage(ShopContext context, Control c) {
		Image? rv = _noImageImage;
		if (rv==null) {
			rv = ProducerImageScaler.ScaleAndCropImageBoundingBox(context.ShopImageNone, PreviewSize(c).Width, PreviewSize(c).Height, false, useColorManagement: MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);
			_noImageImage = rv;
		}
		return rv;
	}

}
