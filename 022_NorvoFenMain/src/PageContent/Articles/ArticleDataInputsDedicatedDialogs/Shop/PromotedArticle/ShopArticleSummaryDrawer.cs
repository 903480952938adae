/*
 * Renders preview images for a shop article selection: a normal image and a hover image of the
 * same outer size, each framed by a one-pixel border in the current skin's text box colors. With
 * an article, each image shows a square preview picture on the left and the article name with its
 * price beside it. Without one, both show centered placeholder text. The hover image also gets a
 * click-to-change overlay. Each call creates new images, disposes every intermediate and returns
 * the two results for the caller to own.
 */
using System.Drawing;
using System.Linq;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.PromotedArticle
{
    static class ShopArticleSummaryDrawer
    {
		/// <summary>
		/// The size is the full outer size, border included. A null article selects the placeholder
		/// branch.
		/// </summary>
		public static ImageDrawResult DrawImages(Size size, ShopArticleModel? article)
		{
			if (article != null)
				return doDrawHasArticleImage(size, article);

			return doDrawNoArticleImage(size);
		}
		
		/// <summary>
		/// The caller is responsible for disposing.
		/// </summary>
		private static ImageDrawResult doDrawHasArticleImage(Size size, ShopArticleModel article)
		{
			var normalBorderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxNormalBorderColor;
			var hoverBorderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxHoverBorderColor;
			var loadImagesWithColorProfile = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
			
			// Leaves one pixel of border on every side. For a 511 by 123 box the content area is
			// 509 by 121.
			var newSize = new Size(size.Width - 2, size.Height - 2);
			
			var baseImage = (Image)new Bitmap( newSize.Width, newSize.Height); 
			using (var g = Graphics.FromImage(baseImage))
			{
				coreDrawHasArticleContent(article, g, newSize);
			}
			
			// Borders the content to exactly the requested outer size. The unbordered bitmap is
			// disposed, and the variable then holds the bordered normal image.
			var onlyImage = ImageDrawer.AddBorderWithExactImageDimensions(baseImage, size, 1, normalBorderColor, loadImagesWithColorProfile);
			baseImage.SafeDispose();
			baseImage = onlyImage;

			// The content is drawn again into a separate bitmap, so the normal and hover results
			// share no image.
			var baseHoverImage = (Image)new Bitmap(newSize.Width, newSize.Height);
			using (var g = Graphics.FromImage(baseHoverImage))
			{
				coreDrawHasArticleContent(article, g, newSize);
			}

			var onlyHoverImage = ImageDrawer.AddBorderWithExactImageDimensions(baseHoverImage, size, 1, hoverBorderColor, loadImagesWithColorProfile);
			baseHoverImage.SafeDispose();
			baseHoverImage = onlyHoverImage;
			
			// Puts the overlay on the bordered hover image and then disposes that input, so only
			// the overlaid result remains.
			var hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover(baseHoverImage, newSize,
				Resources.ClickToChange, 1);
			baseHoverImage.SafeDispose();
			
			return new ImageDrawResult()
			{
				NormalImage = baseImage,
				HoverImage = hoverImage
			};
		}

		/// <summary>
		/// Fills the background, draws the preview in a square inset 6 pixels, then the name and
		/// the price to its right, using 6-pixel margins. For 509 by 121 the square is 109 pixels
		/// at 6,6, and the text starts at x = 6 + 109 + 6 = 121.
		/// </summary>
		private static void coreDrawHasArticleContent(ShopArticleModel article, Graphics g, Size size)
		{
			var loadImagesWithColorProfile = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
			// This runs once per image, so the article data and its preview image are fetched
			// twice on each redraw.
			getArticleInfos(article, out var image, out var canDisposeImage, out var text, out var price);

			g.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor), 0, 0, size.Width, size.Height);
			
			var squareSideLength = size.Height - 12;
			var imageWidth = squareSideLength;
			var imageHeight = squareSideLength;
			// Scales and crops the preview to fill the square exactly. The scaled copy is disposed
			// right after drawing.
			using (var scaledImage = ProducerImageScaler.ScaleAndCropImageBoundingBox((Bitmap)image, imageWidth, imageHeight, false, loadImagesWithColorProfile, null))
			{
				g.DrawImage(scaledImage, new Rectangle(6, 6, imageWidth, imageHeight), 0, 0, imageWidth, imageHeight, GraphicsUnit.Pixel);
			}
			// The source image is disposed only when the preview lookup reported that the caller
			// owns it.
			if (canDisposeImage)
				image.SafeDispose();

			var textStartX = 6 + imageWidth + 6;

			// Each text stays on one line and is cut with an ellipsis when it is too wide.
			var strAlignNear = new StringFormat();
			strAlignNear.FormatFlags = StringFormatFlags.NoWrap;
			strAlignNear.Trimming = StringTrimming.EllipsisCharacter;
			strAlignNear.Alignment = StringAlignment.Near;

			var nameFont = ProducerSkinManager.Instance.Common.DialogLargeBoldControlFont;
			// The name is measured within the width between the picture and the right margin.
			// ToSize truncates, so two pixels are added to the drawing width.
			var nameSize = g.MeasureString(text, nameFont, new Size(size.Width - 6 - textStartX, size.Height - 12), strAlignNear).ToSize();
			var nameDrawRectangle = new Rectangle(textStartX, 6, nameSize.Width + 2, nameSize.Height);
			g.DrawString(text, nameFont, ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor), nameDrawRectangle, strAlignNear);
			
			var priceFont = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
			var priceStartX = textStartX;
			var priceStartY = 6 + nameSize.Height + 6;
			// The price rectangle reaches the bottom edge. With height 121 and a name 20 high, it
			// starts at y = 32 and is 121 - 6 - 26 = 89 high.
			var priceDrawRectangle = new Rectangle(priceStartX, priceStartY, size.Width - 6 - priceStartX, size.Height - 6 - nameDrawRectangle.Bottom);
			g.DrawString(price, priceFont, ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor), priceDrawRectangle, strAlignNear);
		}

		/// <summary>
		/// The name falls back from the article's name in the default legal entity's language, to
		/// the article number, to a text with the id. The price comes from the first variant's
		/// language entry when variants exist, otherwise from the article's own entry. A missing
		/// entry formats the default value, and the entity's currency code is appended.
		/// </summary>
		private static void getArticleInfos(ShopArticleModel? article, out Image image, out bool canDisposeImage, out string text, out string price)
		{
			var hostContext = MainHost.Instance.ShopContext;
			
			var legalEntity = new ShopLegalEntityController(hostContext).GetDefaultEntity();
			var articleLanguage = article?.GetLanguage(legalEntity.LanguageCode, hostContext);
			text = articleLanguage?.Name;
			
			if (string.IsNullOrEmpty(text))
				text = article?.Number;
			
			// ReSharper disable once ConditionIsAlwaysTrueOrFalse
			if (string.IsNullOrEmpty(text))
				text = $"Artikel #{article?.Id ?? default}";

			var isWithVariants = article?.Variants?.FirstOrDefault();
			if (isWithVariants == null)
			{
				price = ShopHelper.FormatCurrency(articleLanguage?.Price ?? default) + " " + legalEntity.CurrencyCode;
			}
			else
			{
				var variantLanguage = isWithVariants.GetLanguage(legalEntity.LanguageCode, hostContext);
				price = ShopHelper.FormatCurrency(variantLanguage?.Price ?? default) + " " + legalEntity.CurrencyCode;
			}

			// The preview image's ownership is passed to the caller through canDisposeImage.
			var previewInfo = article.GetPreviewImageIntelligent(hostContext, null);
			image = previewInfo.Image;
			canDisposeImage = previewInfo.CanCallerDispose;
		}

		/// <summary>
		/// The caller is responsible for disposing.
		/// </summary>
		private static ImageDrawResult doDrawNoArticleImage(Size size)
		{
			var loadImagesWithColorProfile = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
			var normalBorderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxNormalBorderColor;
			var hoverBorderColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxHoverBorderColor;
			
			var normalTextImage = CenteredTextOnImageDrawer.DrawCenteredText("Kein Artikel ausgewählt", ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor, new Size(size.Width - 2, size.Height - 2), null);
			var normalImage = ImageDrawer.AddBorderWithExactImageDimensions(normalTextImage, size, 1, normalBorderColor, loadImagesWithColorProfile);
			normalTextImage.SafeDispose();
			
			var hoverTextImage = CenteredTextOnImageDrawer.DrawCenteredText("Kein Artikel ausgewählt", ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor, ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor, new Size(size.Width - 2, size.Height - 2), null);
			var hoverImage0 = ImageDrawer.AddBorderWithExactImageDimensions(hoverTextImage, size, 1, hoverBorderColor, loadImagesWithColorProfile);
			hoverTextImage.SafeDispose();
			
			// The overlay is sized to the bordered normal image, which has the full outer size.
			var hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover(hoverImage0, normalImage.Size,
				Resources.ClickToChange, 1);
			hoverImage0.SafeDispose();
			
			return new ImageDrawResult()
			{
				NormalImage = normalImage,
				HoverImage = hoverImage
			};
		}
		
		/// <summary>
		/// Holds the two images from one drawing. The receiver owns both and disposes them.
		/// </summary>
		public sealed class ImageDrawResult
		{
			public Image? NormalImage { get; set; }
			public Image? HoverImage { get; set; }
		}
    }
}
