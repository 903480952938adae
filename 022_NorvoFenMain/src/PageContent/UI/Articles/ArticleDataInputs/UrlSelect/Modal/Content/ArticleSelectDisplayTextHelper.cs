/*
 * Picks a display label for an article: its trimmed name, else a shortened excerpt, else a
 * resource label with the one-based position, else its ID.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public static class ArticleSelectDisplayTextHelper
{
	public static string GetArticleTitleOrSimilar(WebArticle article, int index)
	{
		var text = article.Name?.Trim()
			?? string.Empty;

		if (string.IsNullOrEmpty(text))
		{
			text = article.Excerpt.SubstringIntelligent(80, "…")
				?.Trim()
				?? string.Empty;
		}

		if (string.IsNullOrEmpty(text))
			text = string.Format(Properties.Resources.Article, index + 1);

		if (string.IsNullOrEmpty(text))
			text = $"#{article.ID}";

		// Inactive articles are prefixed after the fallbacks, so any chosen label can be marked.
		if (!article.IsActive)
			text = "[X] " + text.Trim();

		return text;
	}
}
