using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

/// <summary>A paragraph (a row of columns) in a container (row of [Paragraph]).</summary>
public partial class WebParagraph : PageContentEntityBase
{
    public const string ParagraphTableName = @"Paragraph";

    public WebParagraph(WebProject webProject) : base(webProject)
    {
    }

    protected override string TableName => ParagraphTableName;

    public int ContainerID { get; set; }

    /// <summary>The container that holds the paragraph; setting it places the paragraph on its page and area.</summary>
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

    /// <summary>The paragraph's columns in their order.</summary>
    [Newtonsoft.Json.JsonIgnore]
    public WebParagraphColumnCollection Columns => new(WebProject.ParagraphColumnManager.GetParagraphColumns(ID));

    protected override string? GetValidationError()
    {
        var error = base.GetValidationError();
        if (error != null) return error;
        var container = WebProject.ContainerManager.GetContainerByID(ContainerID);
        if (container == null) return $"Der Container mit ID {ContainerID} besteht nicht.";
        if (container.PageID != PageID) return $"Der Container {ContainerID} liegt auf einer anderen Seite als der Absatz.";
        return null;
    }

    /// <summary>Deletes the paragraph with its columns and their articles.</summary>
    protected override void OnDeleting(StoreInformation storeInformation)
    {
        foreach (var column in Columns) column.Delete(storeInformation);
    }

    protected internal override void LoadFrom(DataRow row)
    {
        LoadCommonFrom(row);
        ContainerID = GetInt(row, "ContainerID");
    }

    protected override void WriteTo(DataRow row)
    {
        WriteCommonTo(row);
        row["ContainerID"] = ContainerID;
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebParagraph)other;
        CopyCommonFrom(source);
        ContainerID = source.ContainerID;
    }
}
