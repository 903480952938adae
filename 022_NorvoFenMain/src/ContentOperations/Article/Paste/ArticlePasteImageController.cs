/*
 * Turns clipboard content into a new article on the current page. For an image, the clipboard
 * bitmap is saved into a new temporary folder, and ImageAssetPersister stores that file as a new
 * image asset in the auto-imported category. A SingleImage article that refers to the asset is
 * then inserted; the temporary folder is deleted afterwards, and the asset as well if insertion
 * failed. For text, HTML from the clipboard is preferred over plain text and inserted as a Text
 * article. Both paths check edit access and the style's widget download before inserting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Html;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Html.Helper;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.BaseImaging;
using NorvoFen.Main.App;
using NorvoFen.Main.Properties;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using ZetaShortPaths;

namespace NorvoFen.Main.ContentOperations.Article.Paste
{
    public static class ImageAssetPersister
    {
        /// <summary>
        /// Reads args.TemporaryFilePath and fills in args.PersistentFilePath and args.ImageAsset,
        /// which makeValues then uses to build the article's image reference.
        /// </summary>
        public static void Persist(HtmlEditControlNotifySinkPersistTemporaryFileArgs args)
        {
            WebProject webProject = MainHost.Instance.Project;

            WebImageAsset asset = new WebImageAsset(webProject);
            WebImageAssetImportController.Copy(asset, args.TemporaryFilePath);

            var category = webProject.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            asset.CategoryID = category.ID;
            // A new GUID string serves as both name and object ID, so each pasted image gets a
            // distinct identifier whatever the temporary file was called.
            asset.Name = Guid.NewGuid().ToString();
            asset.ObjectID = asset.Name;
            // The number of assets already in the category, so 4 existing assets give position 4.
            asset.OrderPosition = webProject.AssetManager.CountAssetsInCategory(category);
            asset.Compression = webProject.SettingsImages.DefaultCompression;
            asset.Store();

            // Hier verwenden wir absichtlich die einfachste Version, nämlich die ursprünglichste
            args.PersistentFilePath = new FileInfo(asset.GetFilePath(ImageFileVersion1.Original));

            args.ImageAsset = asset;
        }
    }

    /// <summary>
    /// Fügt eine Grafik aus der Zwischenablage an die Stelle ein, wo sich der Benutzer
    /// gerade befindet. Wenn der Benutzer mit der rechten Maustaste auf einen Artikel
    /// klickt, dann wird der Artikel als Vorlage verwendet (also genau an dieser Stelle
    /// eingefügt), ansonsten als letztes Widget auf der aktuellen Seite.
    /// </summary>

    internal sealed class ArticlePasteImageController : ArticleAddDiscreteBaseController
    {
        /// <summary>
        /// The main window that is passed to ArticleAddController for the insert.
        /// </summary>
        private readonly MainIndex owner;

        public ArticlePasteImageController(MainIndex owner)
        {
            this.owner = owner;
        }

        private static WebProject webProject => MainHost.Instance.Project;

        public static bool CanPasteImageFromClipboard
        {
            get
            {
                // The calling thread is checked before the Windows Forms clipboard is queried,
                // because that clipboard needs an STA thread.
                ProducerClipboard.CheckThrowThread();
                return System.Windows.Forms.Clipboard.ContainsImage();
            }
        }

        public async Task<bool> PasteImageFromClipboard(ArticleAddInformation addInformation)
        {
            using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
            {
                // The image style is looked up by name first, so a missing style aborts before any
                // temporary file or asset is created.
                var newStyle = webProject.StyleManager.GetArticleStyleByName("SingleImage");
                if (newStyle == null)
                {
                    throw new ZpMainException("Artikelstil „SingleImage“ wurde nicht gefunden.");
                }

                WidgetDownloadUIController downloadController = new WidgetDownloadUIController();
                downloadController.CheckDownloadWidget(addInformation.WebProject, newStyle);

                // makeValues already stores the image asset, so from here on a failed insert must
                // remove it again.
                var values = makeValues(out var info);

                var controller = new ArticleAddController(owner);
                var newArticles = await controller.InsertNewArticle(addInformation, newStyle, values);



                // The temporary folder is only a staging copy, and it is deleted whether or not
                // the insert succeeded.
                ZspSafeFileOperations.SafeDeleteDirectory(info.TemporaryFilePath?.Directory);

                // A null result means no article was created; the asset stored by makeValues is
                // then deleted, so no orphan remains in the category.
                if (newArticles == null)
                {
                    // Das Artikelerstellen hat nicht geklappt, also lösche ggf. das Asset!
                    info.ImageAsset?.Delete();
                }

                return newArticles != null;
            }
        }

        private static StringObjectDictionary makeValues(out HtmlEditControlNotifySinkPersistTemporaryFileArgs info)
        {
            StringObjectDictionary result = new StringObjectDictionary();

            // Throws when the clipboard holds no image, before any file or asset exists.
            Image? image = System.Windows.Forms.Clipboard.GetImage();
            if (image == null)
            {
                throw new ZpMainException(Resources.ExtendedWebBrowserEditorControl_ExecutePaste_NoImageOnClipboard);
            }

            // Dots at either end are trimmed, so ".png" becomes "png", because a dot is added
            // again when the file name is built.
            string extension = image.SuggestFileExtension().Trim('.');

            string filename = "Eingefügt am " + $"{DateTime.Now:d}" + "." + extension;

            // Each paste uses its own GUID-named folder under the temp directory, so the whole
            // folder can later be removed without touching other files.
            info = new HtmlEditControlNotifySinkPersistTemporaryFileArgs
            {
                TemporaryFilePath = new FileInfo(ZspPathHelper.Combine(ZspPathHelper.GetTempDirectoryPath(), "ZP-Temp-" + Guid.NewGuid(), filename))
            };
            // The folder must exist before the image can be saved into it.
            info.TemporaryFilePath.Directory?.Create();

            ZetaImagingLoaderSaver imageSaver = new ZetaImagingLoaderSaver();
            imageSaver.SaveImage(info.TemporaryFilePath, (Bitmap)image);

            // After this call, info.ImageAsset is set, and its object ID becomes the reference
            // string stored under the "image" key.
            ImageAssetPersister.Persist(info);

            result.Add("image", WebHelper.IntelligentBuildObjectIDString(info.ImageAsset?.ObjectID, ObjectType.ImageAsset));

            return result;
        }
    }

    /// <summary>
    /// Fügt Text, welcher in der Zwischenablage liegt, an die Stelle ein, wo sich der Benutzer
    /// gerade befindet. Wenn der Benutzer mit der rechten Maustaste auf einen Artikel
    /// klickt, dann wird der Artikel als Vorlage verwendet (also genau an dieser Stelle
    /// eingefügt), ansonsten als letztes Widget auf der aktuellen Seite.
    /// </summary>

    internal sealed class ArticlePasteTextController : ArticleAddDiscreteBaseController
    {
        private readonly MainIndex owner;

        public ArticlePasteTextController(MainIndex owner)
        {
            this.owner = owner;
        }

        private static WebProject webProject => MainHost.Instance.Project;

        /// <summary>
        /// The two constants share a value but serve different lookups: one names the article
        /// style, the other is the key of the value in the article's data.
        /// </summary>
        private const string TextArticleStyleName = "Text";
        private const string TextField = "Text";

        public static bool CanPasteTextFromClipboard
        {
            get
            {
                return System.Windows.Forms.Clipboard.ContainsText();
            }
        }

        public async Task<bool> PasteTextFromClipboard(ArticleAddInformation addInformation)
        {
            using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
            {
                // A missing Text style aborts before anything is read from the clipboard.
                var newStyle = webProject.StyleManager.GetArticleStyleByName(TextArticleStyleName);
                if (newStyle == null)
                {
                    throw new ZpMainException("Artikelstil „" + TextArticleStyleName + "“ wurde nicht gefunden.");
                }

                WidgetDownloadUIController downloadController = new WidgetDownloadUIController();
                downloadController.CheckDownloadWidget(addInformation.WebProject, newStyle);

                var values = makeValues();

                var controller = new ArticleAddController(owner);
                var newArticles = await controller.InsertNewArticle(addInformation, newStyle, values);



                // True only when InsertNewArticle returned articles; unlike the image paste, there
                // is nothing to clean up on failure.
                return newArticles != null;
            }
        }

        private static StringObjectDictionary makeValues()
        {
            StringObjectDictionary result = new StringObjectDictionary();

            // HTML from the clipboard is preferred; plain text is used only when the HTML helper
            // returns null or an empty string.
            string? value = HtmlClipboardHelper.GetClipboardHtmlText();
            if (string.IsNullOrEmpty(value))
            {
                value = System.Windows.Forms.Clipboard.GetText();
            }

            // Either kind of text passes through OnPrePasteText before it is stored under the Text
            // field.
            value = ProducerHtmlClipboardHelper.OnPrePasteText(value);

            result[TextField] = value;

            return result;
        }
    }

}
