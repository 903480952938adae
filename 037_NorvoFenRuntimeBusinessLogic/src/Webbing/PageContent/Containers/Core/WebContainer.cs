using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

/// <summary>A container in an area of a page (row of [Container]); it holds paragraphs.</summary>
public partial class WebContainer : PageContentEntityBase
{
    public const string ContainerTableName = @"Container";

    public WebContainer(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => ContainerTableName;

    /// <summary>The container's paragraphs in their order.</summary>
    [Newtonsoft.Json.JsonIgnore]
    public WebParagraphCollection Paragraphs => WebProject.ContainerManager.GetParagraphsForContainer(this);

    /// <summary>All articles of the container, paragraph by paragraph, column by column.</summary>
    public List<WebArticle> GetArticles(ArticleActiveMode activeMode = ArticleActiveMode.All) =>
        Paragraphs.SelectMany(p => p.Columns).SelectMany(c => c.GetArticles(activeMode)).ToList();

    /// <summary>Deletes the container with its paragraphs, their columns and articles.</summary>
    protected override void OnDeleting(StoreInformation storeInformation)
    {
        foreach (var paragraph in Paragraphs) paragraph.Delete(storeInformation);
    }

    protected internal override void LoadFrom(DataRow row) => LoadCommonFrom(row);

    protected override void WriteTo(DataRow row) => WriteCommonTo(row);

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation) => CopyCommonFrom((WebContainer)other);
}
