/*
 * Pastes the clipboard image as a new SingleImage article. makeValues writes the bitmap into a
 * unique temporary folder, persists it as an image asset and puts the asset's object ID string
 * under the image key. PasteImageFromClipboard then inserts the article, removes the temporary
 * folder, and deletes the asset again when no article was created.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Html.Helper;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Main.ContentOperations.Article.Paste
{
	sealed class ArticlePasteImageController : ArticleAddDiscreteBaseController
	{
		private readonly IUpdateUI _owner;

		public ArticlePasteImageController(IUpdateUI owner)
		{
			_owner = owner;
		}

		private static WebProject webProject
		{
			get { return MainHost.Instance.Project; }
		}

		public static bool CanPasteImageFromClipboard
		{
			get
			{
				ProducerClipboard.CheckThrowThread();
				return System.Windows.Forms.Clipboard.ContainsImage();
			}
		}

		public bool PasteImageFromClipboard(ArticleAddInformation addInformation)
		{
			using (webProject.AccessControlCentral.Check(RuntimeBusinessLogic.Webbing.AccessControl.PageAccessOperation.EditArticle, addInformation.Page))
			{
				var webArticleStyle = webProject.StyleManager.GetArticleStyleByName("SingleImage");
				var values = makeValues(out HtmlEditControlNotifySinkPersistTemporaryFileArgs info);
				var addController = new ArticleAddController(_owner);
				var articles = addController.InsertNewArticle(addInformation, webArticleStyle, values);
				// The temporary folder is only needed until the asset is persisted, so it is
				// removed once insertion returns, whatever the outcome.
				ZspSafeFileOperations.SafeDeleteDirectory(info.TemporaryFilePath.Directory);

				// A null result means no article was inserted, so the persisted asset would stay
				// unused and is deleted.
				if (articles == null)
					info.ImageAsset?.Delete();
				return articles != null;
			}
		}

		private static StringObjectDictionary makeValues(out HtmlEditControlNotifySinkPersistTemporaryFileArgs info)
		{
			var result = new StringObjectDictionary();

			var image = System.Windows.Forms.Clipboard.GetImage();
			// With no image on the clipboard nothing is written to disk, and the caller gets a
			// ZpMainException.
			if (image == null)
				throw new ZpMainException(Resources.ExtendedWebBrowserEditorControl_ExecutePaste_NoImageOnClipboard);

			// The name joins the current short date and the extension suggested for the image; the
			// leading dot is trimmed, so a suggestion of ".png" still leaves exactly one dot
			// before "png".
			string fileName = $"Eingefügt am {DateTime.Now:d}.{ImageHelper.SuggestFileExtension(image).Trim('.')}";
			info = new HtmlEditControlNotifySinkPersistTemporaryFileArgs
			{
				TemporaryFilePath = new FileInfo(ZspPathHelper.Combine(ZspPathHelper.GetTempDirectoryPath(), "ZP-Temp-" + Guid.NewGuid().ToString(), fileName)),
			};
			// The GUID subfolder gives each paste its own location and has to exist before
			// SaveImage writes into it.
			info.TemporaryFilePath.Directory.Create();

			var loaderSaver = new ZetaImagingLoaderSaver();
			loaderSaver.SaveImage(info.TemporaryFilePath, (System.Drawing.Bitmap) image);
			ImageAssetPersister.Persist(info);
			result["image"] = info.ImageAsset.ObjectID.IntelligentBuildObjectIDString(ObjectType.ImageAsset);

			return result;
		}
	}
}
