using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticleManager
{
    private const string DefaultPageFileType = @".html";

    /// <summary>
    /// Gives the article's page the file type that its articles' item templates require (e.g. ".php"
    /// for a template that only works on such pages); without such an article the page goes back to
    /// the default (no file type of its own). The page is stored only when its file type changes.
    /// </summary>
    public static void CheckChangePageExtensionToMatchItemTemplate(WebArticle article)
    {
        var page = article?.Page;
        if (page == null || page.IsProjectFolder) return;

        var required = article!.WebProject.ArticleManager.GetArticles(page, false)
            .Select(a => a.GetStyle()?.GetItemTemplate(a.ItemTemplateName)?.RequiredPageFileType)
            .FirstOrDefault(t => !string.IsNullOrWhiteSpace(t) && !string.Equals(t, DefaultPageFileType, StringComparison.OrdinalIgnoreCase));

        var current = string.IsNullOrWhiteSpace(page.FileType) || string.Equals(page.FileType, DefaultPageFileType, StringComparison.OrdinalIgnoreCase)
            ? null
            : page.FileType;
        if (string.Equals(current, required, StringComparison.OrdinalIgnoreCase)) return;

        page.FileType = required;
        page.Store(StoreInformation.All);
    }
}
