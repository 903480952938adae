using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

/// <summary>A column of a paragraph (row of [ParagraphColumn]); it holds the articles.</summary>
public partial class WebParagraphColumn : PageContentEntityBase
{
    public const string ParagraphColumnTableName = @"ParagraphColumn";

    public WebParagraphColumn(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => ParagraphColumnTableName;

    public int ContainerID { get; set; }

    public int ParagraphID { get; set; }

    public WebContainer? Container
    {
        get => WebProject.ContainerManager.GetContainerByID(ContainerID);
        set
        {
            ContainerID = value?.ID ?? 0;
            if (value == null) return;
            PageID = value.PageID;
            AreaName = value.AreaName;
        }
    }

    /// <summary>The paragraph that holds the column; setting it places the column on its page, area and container.</summary>
    public WebParagraph? Paragraph
    {
        get => WebProject.ParagraphManager.GetParagraphByID(ParagraphID);
        set
        {
            ParagraphID = value?.ID ?? 0;
            if (value == null) return;
            ContainerID = value.ContainerID;
            PageID = value.PageID;
            AreaName = value.AreaName;
        }
    }

    /// <summary>The column's articles in their order.</summary>
    public WebArticleCollection GetArticles(ArticleActiveMode activeMode = ArticleActiveMode.All) =>
        WebProject.ArticleManager.GetArticlesForParagraphColumn(ID, activeMode);

    protected override string? GetValidationError()
    {
        var error = base.GetValidationError();
        if (error != null) return error;
        var paragraph = WebProject.ParagraphManager.GetParagraphByID(ParagraphID);
        if (paragraph == null) return $"Der Absatz mit ID {ParagraphID} besteht nicht.";
        if (paragraph.PageID != PageID || paragraph.ContainerID != ContainerID)
        {
            return $"Die Spalte liegt nicht in Container und Seite ihres Absatzes {ParagraphID}.";
        }

        return null;
    }

    /// <summary>Deletes the column with its articles.</summary>
    protected override void OnDeleting(StoreInformation storeInformation)
    {
        foreach (var article in GetArticles()) article.Delete(storeInformation);
    }

    protected internal override void LoadFrom(DataRow row)
    {
        LoadCommonFrom(row);
        ContainerID = GetInt(row, "ContainerID");
        ParagraphID = GetInt(row, "ParagraphID");
    }

    protected override void WriteTo(DataRow row)
    {
        WriteCommonTo(row);
        row["ContainerID"] = ContainerID;
        row["ParagraphID"] = ParagraphID;
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebParagraphColumn)other;
        CopyCommonFrom(source);
        ContainerID = source.ContainerID;
        ParagraphID = source.ParagraphID;
    }
}
