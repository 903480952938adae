/*
 * Pastes a bitmap from the Windows clipboard as a new article of the SingleImage style. The image
 * is written to a temporary file in its own GUID-named folder and persisted as an image asset. The
 * asset's object-ID string becomes the article's image value, which is handed to
 * ArticleAddController. The temporary folder is deleted after insertion, and the asset is deleted
 * again when no article was created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Html.Helper;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;


namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;


internal sealed class ArticlePasteImageController : ArticleAddDiscreteBaseController
{
    /// <summary>
    /// Owner form given to each ArticleAddController this controller creates.
    /// </summary>
    private readonly MainIndex _owner;

    public ArticlePasteImageController(MainIndex owner)
    {
        _owner = owner;
    }

    #region Properties

    private static WebProject webProject
    {
        get { return MainHost.Instance.Project; }
    }

    /// <summary>
    /// The thread check runs before the clipboard is touched; ContainsImage then reports whether
    /// any image is present.
    /// </summary>
    public static bool CanPasteImageFromClipboard
    {
        get
        {
            ProducerClipboard.CheckThrowThread();
            return System.Windows.Forms.Clipboard.ContainsImage();
        }
    }

    #endregion

    #region Methodes

    /// <summary>
    /// Returns true only when InsertNewArticle produced a result. The style is looked up by the
    /// fixed name SingleImage, and the widget download check runs before values are built, so no
    /// image is persisted when the style is missing.
    /// </summary>
    public bool PasteImageFromClipboard(ArticleAddInformation addInformation)
    {
        using (
            webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
        {
            WebArticleStyle? articleStyle = webProject.StyleManager.GetArticleStyleByName("SingleImage");
            if (articleStyle is null)
            {
                throw new ZpMainException("Artikelstil „" + addInformation.ArticleStyleName + "“ wurde nicht gefunden.");
            }

            new WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, articleStyle);
            StringObjectDictionary values = makeValues(out var info);

            ArticleAddController articleAddController = new(_owner);
            var results = articleAddController.InsertNewArticle(addInformation, articleStyle, values);
            // The temporary folder is removed whether or not insertion succeeded. info is set here
            // because makeValues either assigns it or throws.
            ZspSafeFileOperations.SafeDeleteDirectory(info!.TemporaryFilePath?.Directory);
            if (results is null)
            {
                // Without this, a failed insertion would leave the freshly persisted asset with no
                // article, so it is deleted.
                info.ImageAsset?.Delete();
            }

            return results is not null;
        }
    }

    /// <summary>
    /// Throws ZpMainException when the clipboard has no image. The file name joins the current date
    /// in short format with an extension suggested for the image. Example: an extension returned as
    /// ".png" is trimmed to "png", so the name has exactly one dot before it.
    /// </summary>
    private static StringObjectDictionary makeValues(out HtmlEditControlNotifySinkPersistTemporaryFileArgs info)
    {
        StringObjectDictionary retval = new();
        Image imageClipboard = System.Windows.Forms.Clipboard.GetImage();
        if (imageClipboard is null)
        {
            throw new ZpMainException(Resources.ExtendedWebBrowserEditorControl_ExecutePaste_NoImageOnClipboard);
        }

        string fileName =
            $"Eingefügt am {DateTime.Now:d}.{ImageHelper.SuggestFileExtension(imageClipboard).Trim('.')}";
        info = new HtmlEditControlNotifySinkPersistTemporaryFileArgs
        {
            TemporaryFilePath = new FileInfo(
                ZspPathHelper.Combine(ZspPathHelper.GetTempDirectoryPath(), "ZP-Temp-" + Guid.NewGuid().ToString(), fileName))
        };
        // Each paste gets a GUID-named folder under the temp directory, so equal file names from
        // the same day do not collide. The folder is created before saving.
        info.TemporaryFilePath.Directory?.Create();
        new ZetaImagingLoaderSaver().SaveImage(info.TemporaryFilePath, (Bitmap)imageClipboard);

        // After Persist, info.ImageAsset is read to build the object-ID string stored under the
        // image key; a null asset passes a null ID to IntelligentBuildObjectIDString.
        ImageAssetPersister.Persist(info);
        retval["image"] = WebHelper.IntelligentBuildObjectIDString(info.ImageAsset?.ObjectID, ObjectType.WebImageAsset);
        return retval;
    }

    #endregion
}
