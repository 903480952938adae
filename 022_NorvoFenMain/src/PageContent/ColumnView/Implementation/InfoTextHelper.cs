/*
 * Builds a short label for an article: its style's display name, the item template name when that
 * adds information, and the article ID.
 */
using System;

using ZetaShortPaths;

using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    internal static class InfoTextHelper
    {
        internal static string MakeInfoText(WebArticle article)
        {
            var styleUIName = getStyleUIName(article);

            var templName = article.ItemTemplateName;

            // For example, style "Text" with template "Standard" gives "Text — 42", while template
            // "Wide" gives "Text, Wide — 42". A template name equal to the style name, ignoring
            // case, is also omitted.
            var infoText = styleUIName.EqualsNoCase(templName) || isStandard(templName)
                ? styleUIName
                : styleUIName + ", " + templName;

            infoText += " — " + article.ID.ToString();

            return infoText;
        }

        private static bool isStandard(string text)
        {
            // Blank, null or "standard" after trimming, with case ignored, all count as the
            // standard template.
            return string.IsNullOrWhiteSpace(text) || text.Trim().EqualsNoCase("standard");
        }

        private static string getStyleUIName(WebArticle item)
        {
            var style = item.WebProject.StyleManager.GetArticleStyleByName(item.StyleName);
            // Falls back to the raw style name when the project has no style with that name.
            return style != null
                ? style.UINameIntelligent
                : item.StyleName;
        }
    }
}
