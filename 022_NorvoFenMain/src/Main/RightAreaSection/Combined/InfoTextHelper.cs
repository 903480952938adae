/*
 * Builds the one-line info text for an article from its style's display name, its item template
 * name and its ID.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.RightAreaSection.Combined;

internal static class InfoTextHelper
{
	internal static string MakeInfoText(WebArticle article)
	{
		string styleText = getStyleUIName(article);
		string itemTemplateName = article.ItemTemplateName;

		// Example: style "Text", template "Gallery", ID 42 gives "Text, Gallery — 42"; a blank or
		// "standard" template, or one equal to the style name, gives "Text — 42".
		return (styleText.EqualsNoCase(itemTemplateName) || isStandard(itemTemplateName)
			       ? styleText
			       : (styleText + ", " + itemTemplateName))
		       + " — " + article.ID;
	}

	private static bool isStandard(string? text)
	{
		return string.IsNullOrWhiteSpace(text) || text.Trim().EqualsNoCase("standard");
	}

	private static string getStyleUIName(WebArticle item)
	{
		RuntimeBusinessLogic.Layouts.Styles.Articles.WebArticleStyle? winfo =
			item.WebProject.StyleManager.GetArticleStyleByName(item.StyleName);
		if (winfo != null)
			return winfo.UINameIntelligent;

		return item.StyleName;
	}
}
