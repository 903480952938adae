using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>
/// A named value of a website project (one row of [Attribute]): global with PageID 0, else set on
/// one page or project folder, where it holds for the sub-pages too when Entail is set. A
/// template attribute (IsTemplateAttribute) is the default that a layout gives; a project
/// attribute of the same name overrides it.
/// </summary>
public partial class WebAttribute : WebEntityBase
{
    public const string AttributeTableName = @"Attribute";

    public WebAttribute(WebProject webProject) : base(webProject)
    {
    }

    public WebAttribute(WebPage page) : base(page?.WebProject ?? throw new ArgumentNullException(nameof(page)))
    {
        PageID = page.ID;
    }

    protected override string TableName => AttributeTableName;

    public int Id => ID;

    /// <summary>The page the attribute is set on; 0 for a global attribute.</summary>
    public int PageID { get; set; }

    public WebPage? Page => PageID > 0 ? WebProject.PageManager.GetPageByID(PageID) : null;

    public string Name { get; set; } = string.Empty;

    public string? Value { get; set; }

    public bool Entail { get; set; } = true;

    public string? CategoryName { get; set; }

    public string? UIName { get; set; }

    public string UINameIntelligent => string.IsNullOrWhiteSpace(UIName) ? Name : UIName!;

    public int OrderPosition { get; set; }

    public bool IsTemplateAttribute { get; set; }

    public bool IsGlobal => PageID <= 0;

    protected override string? GetValidationError()
    {
        if (string.IsNullOrWhiteSpace(Name)) return "Der Name des Attributs darf nicht leer sein.";
        if (PageID > 0 && WebProject.PageManager.GetPageByID(PageID) == null) return $"Die Seite mit ID {PageID} besteht nicht.";
        var twin = WebProject.AttributeManager.GetAllAttributesRaw()
            .FirstOrDefault(a => a.ID != ID && a.PageID == PageID && a.IsTemplateAttribute == IsTemplateAttribute &&
                                 string.Equals(a.Name, Name, StringComparison.OrdinalIgnoreCase));
        return twin == null ? null : $"Das Attribut „{Name}“ gibt es hier schon.";
    }

    public override void Store(StoreInformation storeInformation)
    {
        flushDialogValues();
        base.Store(storeInformation);
        WebProject.AttributeManager.ClearCache();
        propagateFieldToChildren(storeInformation);
    }

    public override void Delete(StoreInformation storeInformation)
    {
        base.Delete(storeInformation);
        WebProject.AttributeManager.ClearCache();
    }

    protected internal override void LoadFrom(DataRow row)
    {
        ID = GetInt(row, "ID");
        PageID = GetInt(row, "PageID");
        Name = GetString(row, "Name") ?? string.Empty;
        Value = GetString(row, "Value");
        Entail = GetBool(row, "Entail");
        CategoryName = GetString(row, "CategoryName");
        UIName = GetString(row, "UIName");
        OrderPosition = GetInt(row, "OrderPosition");
        IsTemplateAttribute = GetBool(row, "IsTemplateAttribute");
        loadFieldsFrom(row);
    }

    protected override void WriteTo(DataRow row)
    {
        row["PageID"] = PageID;
        row["Name"] = Name;
        row["Value"] = ToDb(Value);
        row["Entail"] = Entail;
        row["CategoryName"] = ToDb(CategoryName);
        row["UIName"] = ToDb(UIName);
        row["OrderPosition"] = OrderPosition;
        row["IsTemplateAttribute"] = IsTemplateAttribute;
        writeFieldsTo(row);
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebAttribute)other;
        copyFieldsFrom(source);
        PageID = source.PageID;
        Name = source.Name;
        Value = source.Value;
        Entail = source.Entail;
        CategoryName = source.CategoryName;
        UIName = source.UIName;
        OrderPosition = source.OrderPosition;
        IsTemplateAttribute = source.IsTemplateAttribute;
    }

    public override string ToString() => $"{Name}={Value} ({(IsGlobal ? "global" : "Seite " + PageID)})";
}
