namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;

/// <summary>An article as a branch package or a recycle bin item holds it (a <c>pageItem</c> node), read without importing it.</summary>
public sealed class ArticleModel
{
    public string? ObjectID { get; set; }

    public string? Name { get; set; }

    public string? StyleName { get; set; }

    public string? ItemTemplateName { get; set; }

    /// <summary>The object ID of the linked article when the article is a symbolic link; null else.</summary>
    public string? TargetArticleObjectID { get; set; }

    /// <summary>A link whose target is neither read with it nor in the project (it would show nothing).</summary>
    public bool IsStandaloneSymlink { get; set; }
}
