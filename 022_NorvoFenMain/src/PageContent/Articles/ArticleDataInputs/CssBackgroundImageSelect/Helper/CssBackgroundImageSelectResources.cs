namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelect.Helper
{
    /// <summary>The page in which the background dialogs preview a CSS background.</summary>
    internal static class CssBackgroundImageSelectResources
    {
        /// <summary>
        /// A page that is all background: the marker <c>/*{BackgroundImageCss}*/</c> is replaced by the CSS
        /// declarations of the background.
        /// </summary>
        public const string CssBackgroundImageSelectHtmlFramework =
            "<!DOCTYPE html>\n" +
            "<html>\n" +
            "<head>\n" +
            "<meta charset=\"utf-8\">\n" +
            "<style>\n" +
            "html, body { margin: 0; padding: 0; width: 100%; height: 100%; }\n" +
            "#preview { width: 100%; height: 100%; /*{BackgroundImageCss}*/ }\n" +
            "</style>\n" +
            "</head>\n" +
            "<body><div id=\"preview\"></div></body>\n" +
            "</html>\n";
    }
}
