/*
 * Opens the dedicated article-edit modal as an extension on IModalService, after first seeding an
 * empty page-header article. The seeding sets one header and asks the user for an image through a
 * quick import sized from layout values. It stores the image's object ID string, or null when no
 * image comes back. The modal call itself runs inside ModalRefCountGuard and returns the modal's
 * result.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;

using System.Drawing;
using Blazored.Modal;
using Blazored.Modal.Services;
using RuntimeBusinessLogic.Layouts.Tools;
using RuntimeBusinessLogic.Layouts.Styles.Definitions;
using RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.PageContent.Articles.Helper;
using Zeta.VoyagerLibrary.Core.Common;

public static class ArticleEditDedicatedComponentHelper
{
    public static async Task<ModalResult> ShowArticleEditDedicatedComponent(this IModalService modal, WebArticle article, long? formFieldId = null, ArticleEditFormContextInformation contextInformation = null)
    {
        // Seeding happens before the guarded call, so the quick image import opens before the edit
        // dialog does.
        await EnsureInitialPageHeaderValues(modal, article);

        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions()
            {
                UseCustomLayout = true,
            };
            // Keys are matched by name against the component's parameters, which is why the key is
            // spelled FormFeldId.
            var parameters = new ModalParameters
            {
                { "Article", article },
                { "FormFeldId", formFieldId },
                { "ContextInformation", contextInformation },
            };
            IModalReference modalReference = modal.Show<ArticleEditDedicatedComponent>(string.Empty, parameters, options);

            ModalResult result = await modalReference.Result;
            return result;
        });
    }

    private static async Task EnsureInitialPageHeaderValues(IModalService modal, WebArticle article)
    {
        // Only an empty article whose effective editor type is PageHeader gets seeded. Every other
        // article is left untouched.
        if (!article.IsEmpty || GetEditorType(article) != ArticleEditorType.PageHeader)
            return;

        article.Values["header-count"] = 1;

        var image = await NorvoFen.Main.Assets.UI.Images.Other.AssetManagementImagesComponentUiHelper.QuickImportImageSized(modal, GetPageHeaderImportImageSize(article));

        // A null image leaves header-image-1 null, while header-count stays 1.
        article.Values["header-image-1"] = image == null ? null : WebHelper.IntelligentBuildObjectIDString(image.ObjectID, ObjectType.WebImageAsset);
    }

    private static Size GetPageHeaderImportImageSize(WebArticle article)
    {
        var articleStyle = article.ArticleStyle;
        // Style defaults may name the layout values for width and height. Blank or missing names
        // fall back to the standard header-image keys.
        string widthLookupUniqueId = ConvertHelper.ToString(articleStyle?.GetDefault("_widthLookupUniqueID"));
        string heightLookupUniqueId = ConvertHelper.ToString(articleStyle?.GetDefault("_heightLookupUniqueID"));

        if (string.IsNullOrWhiteSpace(widthLookupUniqueId))
            widthLookupUniqueId = "header-image-width";

        if (string.IsNullOrWhiteSpace(heightLookupUniqueId))
            heightLookupUniqueId = "header-image-height";

        return LayoutReadWriteImageHelper.LookupImageDimensions(article.WebProject, widthLookupUniqueId, heightLookupUniqueId);
    }

    private static ArticleEditorType GetEditorType(WebArticle article)
    {
        // The style's editor type wins. The article's own type is used only when there is no
        // style.
        return article.ArticleStyle?.EditorType ?? article.EditorType;
    }
}
