using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;

/// <summary>An article group as found, with the scope it was found in.</summary>
public class ReadArticleGroup
{
    public ReadArticleGroup(ArticleGroup articleGroup, FolderScope scope)
    {
        ArticleGroup = articleGroup;
        Scope = scope;
    }

    public ArticleGroup ArticleGroup { get; }

    public FolderScope Scope { get; }

    public override string ToString() => $"{ArticleGroup} ({Scope})";
}
