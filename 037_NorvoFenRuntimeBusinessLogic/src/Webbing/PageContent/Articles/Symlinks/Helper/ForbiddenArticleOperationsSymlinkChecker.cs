using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;

/// <summary>Operations that symbolic links don't allow.</summary>
public static class ForbiddenArticleOperationsSymlinkChecker
{
    /// <summary>An article can be pasted unless it is a link whose target is gone (it would show nothing).</summary>
    public static bool AllowPasteArticle(WebArticle? article) => article != null && !article.IsStandaloneSymlink();

    /// <summary>The same for an article read from the recycle bin before it is put back.</summary>
    public static bool AllowPasteArticle(BranchesContentImportExport.ReadWrite.ReadModels.ArticleModel? article) => article != null && !article.IsStandaloneSymlink;
}
