using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

/// <summary>
/// What a page holds, one row each: containers, their paragraphs, the paragraphs' columns and the
/// columns' articles. Each lies on one page, in one area of the page's template, and is ordered
/// among its siblings by OrderPosition.
/// </summary>
public abstract partial class PageContentEntityBase : WebEntityBase, Paragraphs.Core.ICssProps
{
    protected PageContentEntityBase(WebProject webProject) : base(webProject)
    {
    }

    public string? ObjectID { get; set; }

    public int PageID { get; set; }

    /// <summary>The area of the page template that holds the element.</summary>
    public string? AreaName { get; set; }

    public int OrderPosition { get; set; }

    public string? CssClass { get; set; }

    public string? InlineCss { get; set; }

    [Newtonsoft.Json.JsonIgnore]
    public WebPage? Page
    {
        get => WebProject.PageManager.GetPageByID(PageID);
        set => PageID = value?.ID ?? 0;
    }

    /// <summary>A key of the element that is unique in the project across all kinds of content.</summary>
    public string UniqueStoreID => $@"{TableName}-{ID}";

    public void Store() => Store(StoreInformation.All);

    public void Delete() => Delete(StoreInformation.All);

    public bool Validate() => Validate(true);

    public override void Store(StoreInformation storeInformation)
    {
        if (string.IsNullOrWhiteSpace(ObjectID)) ObjectID = Guid.NewGuid().ToString("N");
        base.Store(storeInformation);
    }

    protected override string? GetValidationError()
    {
        if (PageID <= 0) return $"Das Element „{GetType().Name}“ liegt auf keiner Seite.";
        var page = WebProject.PageManager.GetPageByID(PageID);
        if (page == null) return $"Die Seite mit ID {PageID} besteht nicht.";
        if (page.IsProjectFolder) return $"Ein Projektordner („{page.Name}“) kann keine Inhalte aufnehmen.";
        return null;
    }

    protected void LoadCommonFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        ObjectID = GetString(row, "ObjectID");
        PageID = GetInt(row, "PageID");
        AreaName = GetString(row, "AreaName");
        OrderPosition = GetInt(row, "OrderPosition");
        CssClass = GetString(row, "CssClass");
        InlineCss = GetString(row, "InlineCss");
        LoadStructureFrom(row);
    }

    protected void WriteCommonTo(DataRow row)
    {
        row["ObjectID"] = ToDb(ObjectID);
        row["PageID"] = PageID;
        row["AreaName"] = ToDb(AreaName);
        row["OrderPosition"] = OrderPosition;
        row["CssClass"] = ToDb(CssClass);
        row["InlineCss"] = ToDb(InlineCss);
        WriteStructureTo(row);
    }

    protected void CopyCommonFrom(PageContentEntityBase source)
    {
        ObjectID = source.ObjectID;
        PageID = source.PageID;
        AreaName = source.AreaName;
        OrderPosition = source.OrderPosition;
        CssClass = source.CssClass;
        InlineCss = source.InlineCss;
        CopyStructureFrom(source);
    }

    public override string ToString() => $"{GetType().Name} {ID} (Seite {PageID}, {AreaName})";
}
