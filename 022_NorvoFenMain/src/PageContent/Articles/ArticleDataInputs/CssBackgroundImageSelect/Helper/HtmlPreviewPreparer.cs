/*
 * Builds a preview web page that shows a CSS background image selection and returns the URL that a
 * web browser can open. Each overload loads the shared HTML template from resources. It then turns
 * the model into CSS through the model's AsString, using a delegate that publishes each referenced
 * image asset on the preview web server. The CSS is spliced into the template, and the finished
 * page is registered on the same server. The two overloads differ only in the model type they
 * accept.
 */
using System.Collections.Generic;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect.Helper
{
    /// <summary>
    /// Provides functionality to prepare and generate HTML previews for specific models, enabling integration with a
    /// preview web server.
    /// </summary>
    internal static class HtmlPreviewPreparer
    {
        /// <summary>
        /// Returns the preview server URL for the page that renders the given model's background
        /// image CSS.
        /// </summary>
        public static string MakeUrlToShowInWebbrowser(CssBackgroundImageSelectModel model)
        {
            var html = CssBackgroundImageSelectResources.CssBackgroundImageSelectHtmlFramework;

            var server = MainHost.Instance.PreviewWebServer;

            // The serializer calls this for each image asset it writes into the CSS. It registers
            // the asset's Version2 image file with the preview server and returns the server URL,
            // so the page loads images over the server and not from disk paths.
            CssBackgroundImageSelectModelExtensions.TranslateImageUrlDelegate translateImageUrlDelegate =
                (asset =>
                {
                    var urlToImage = server.SetLocalFile(asset,
                        asset.GetFilePath(ImageFileVersion1.Version2));
                    return urlToImage;
                });

            var backgroundImageCss = model.AsString(MainHost.Instance.Project,
                translateImageUrlDelegate);

            // The placeholder is a CSS comment, so the template stays valid CSS if the text is
            // never replaced. Replace swaps every occurrence of it.
            html = html.Replace("/*{BackgroundImageCss}*/", backgroundImageCss);

            // The X-UA-Compatible header with IE=edge asks an Internet Explorer based browser
            // control to use its newest rendering mode. The returned URL is what the caller loads.
            var url = server.SetDocumentText(model, html,
                new Dictionary<string, string> { { "X-UA-Compatible", "IE=edge" } });

            return url;
        }

        /// <summary>
        /// Same steps as the other overload, for the simple model type.
        /// </summary>
        public static string MakeUrlToShowInWebbrowser(CssBackgroundImageSelectSimpleModel model)
        {
            var html = CssBackgroundImageSelectResources.CssBackgroundImageSelectHtmlFramework;

            var server = MainHost.Instance.PreviewWebServer;

            CssBackgroundImageSelectModelExtensions.TranslateImageUrlDelegate translateImageUrlDelegate =
                (asset =>
                {
                    var urlToImage = server.SetLocalFile(asset,
                        asset.GetFilePath(ImageFileVersion1.Version2));
                    return urlToImage;
                });

            var backgroundImageCss = model.AsString(MainHost.Instance.Project,
                translateImageUrlDelegate);

            html = html.Replace("/*{BackgroundImageCss}*/", backgroundImageCss);

            var url = server.SetDocumentText(model, html,
                new Dictionary<string, string> { { "X-UA-Compatible", "IE=edge" } });

            return url;
        }
    }
}
