using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

public partial class ArticleGroup
{
    /// <summary>The licence an article group needs to be inserted (Free: none), from its articlegroup.json.</summary>
    public MinimumLayoutLicense RequiredFeature { get; set; }
}
