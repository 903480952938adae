using System.Data;
using System.Xml;
using System.Xml.Linq;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>
/// An article (a widget placed on a page), one row of [PageItem] (<see cref="PageItem.RealTableName"/>). It lies in a paragraph column and
/// is rendered by its article style (StyleName, ItemTemplateName) from its field values. The field
/// values are kept as name/text pairs in the column [FieldValues] as
/// <c>&lt;fieldValues&gt;&lt;field name="..."&gt;text&lt;/field&gt;...&lt;/fieldValues&gt;</c>.
/// A symbolic link (TargetArticleID &gt; 0) has no values of its own: it shows and edits the
/// values of its target article.
/// </summary>
public partial class WebArticle : PageContentEntityBase, ISymlinkableEntity
{
    public const string ArticleTableName = PageItem.RealTableName;

    /// <summary>Field names that every article has, whatever its style.</summary>
    public static readonly IReadOnlyCollection<string> PrimaryFieldNames =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase) { @"name", @"text" };

    private Dictionary<string, string> _fieldValues = newValues();
    private string? _storedFieldValuesXml;

    public WebArticle(WebProject webProject) : base(webProject)
    {
    }

    public WebArticle(WebPage page) : base((page ?? throw new ArgumentNullException(nameof(page))).WebProject)
    {
        PageID = page.ID;
    }

    protected override string TableName => ArticleTableName;

    public int ContainerID { get; set; }

    public int ParagraphID { get; set; }

    public int ParagraphColumnID { get; set; }

    public string? Name { get; set; }

    /// <summary>The name to show: the name, else the style name.</summary>
    public string NameIntelligent => string.IsNullOrWhiteSpace(Name) ? StyleName ?? $@"#{ID}" : Name!;

    /// <summary>Words under which the article is found (search index).</summary>
    public string? Index { get; set; }

    public string? StyleName { get; set; }

    public ArticleEditorType EditorType { get; set; }

    public string? ItemTemplateName { get; set; }

    public bool IsActive { get; set; } = true;

    public bool AlwaysBuild { get; set; }

    /// <summary>From when the article shows; DateTime.MinValue for no limit.</summary>
    public DateTime ActiveBegin { get; set; }

    /// <summary>Until when the article shows; DateTime.MinValue for no limit.</summary>
    public DateTime ActiveEnd { get; set; }

    public bool RssFlag { get; set; }

    public string? Excerpt { get; set; }

    /// <summary>The article that this one links to (symbolic link); 0 for a normal article.</summary>
    public int TargetArticleID { get; set; }

    public bool IsSymlink => TargetArticleID > 0;

    /// <summary>True when other articles link to this one.</summary>
    public bool IsTarget =>
        !IsNew && PageContentQuery.Count(WebProject, ArticleTableName, "[TargetArticleID] = @ID", ("@ID", ID)) > 0;

    public bool IsSymlinkIntelligent() => IsSymlink && WebProject.ArticleManager.GetArticleByID(TargetArticleID) != null;

    public bool IsTargetIntelligent() => !IsSymlink && IsTarget;

    public bool IsStandaloneSymlink() => IsSymlink && WebProject.ArticleManager.GetArticleByID(TargetArticleID) == null;

    SymlinkElementType ISymlinkableEntity.SymlinkElementType => SymlinkElementType.Article;

    int ISymlinkableEntity.SymlinkOriginalID => IsSymlink ? TargetArticleID : ID;

    public bool IsEmpty => IsNew && string.IsNullOrEmpty(StyleName) && _fieldValues.Count == 0;

    public DateTime? CreateDate { get; private set; }

    public DateTime? ModifyDate { get; private set; }

    /// <summary>The field values as text, by field name (case-insensitive).</summary>
    public IDictionary<string, string> RawFieldValues => takeOverDialogValues();

    /// <summary>The field values; setting one converts it to its invariant text.</summary>
    public WebArticleValues Values => new(takeOverDialogValues());

    /// <summary>True when the article shows now: switched on and inside its active period.</summary>
    public bool IsActiveNow
    {
        get
        {
            if (!IsActive) return false;
            var now = DateTime.Now;
            if (ActiveBegin > DateTime.MinValue && now < ActiveBegin) return false;
            if (ActiveEnd > DateTime.MinValue && now > ActiveEnd) return false;
            return true;
        }
    }

    public WebContainer? Container
    {
        get => WebProject.ContainerManager.GetContainerByID(ContainerID);
        set
        {
            ContainerID = value?.ID ?? 0;
            if (value != null) PageID = value.PageID;
        }
    }

    public WebParagraph? Paragraph
    {
        get => WebProject.ParagraphManager.GetParagraphByID(ParagraphID);
        set
        {
            ParagraphID = value?.ID ?? 0;
            if (value == null) return;
            ContainerID = value.ContainerID;
            PageID = value.PageID;
        }
    }

    /// <summary>The column that holds the article; setting it places the article there (page, container, paragraph, area).</summary>
    public WebParagraphColumn? ParagraphColumn
    {
        get => WebProject.ParagraphColumnManager.GetParagraphColumnByID(ParagraphColumnID);
        set
        {
            ParagraphColumnID = value?.ID ?? 0;
            if (value == null) return;
            ParagraphID = value.ParagraphID;
            ContainerID = value.ContainerID;
            PageID = value.PageID;
            AreaName = value.AreaName;
        }
    }

    /// <summary>The article this symbolic link points to; null for a normal article.</summary>
    public WebArticle? TargetArticle => IsSymlink ? WebProject.ArticleManager.GetArticleByID(TargetArticleID) : null;

    /// <summary>The article's style (widget), found by its StyleName; null when the project has none of that name.</summary>
    public WebArticleStyle? GetStyle() => string.IsNullOrWhiteSpace(StyleName) ? null : WebProject.StyleManager.GetArticleStyleByName(StyleName);

    /// <summary>Takes the style's name and an item template of it: the one set when the style has it, else the style's default.</summary>
    public void FillThingsFromStyle(WebArticleStyle? style)
    {
        if (style == null) return;
        StyleName = style.Name;
        ItemTemplateName = style.GetItemTemplate(ItemTemplateName)?.FileNameNoExt ?? ItemTemplateName;
    }

    /// <summary>Sets the item template to "Standard" when none is set.</summary>
    public void SetDefaultItemTemplate()
    {
        if (string.IsNullOrWhiteSpace(ItemTemplateName)) ItemTemplateName = @"Standard";
    }

    /// <summary>A copy in <paramref name="webProject"/>, not stored (ResetID makes it a new row).</summary>
    public WebArticle Clone(StoreInformation storeInformation, WebProject webProject)
    {
        var copy = new WebArticle(webProject);
        copy.CopyFrom(this, storeInformation);
        copy.ID = ID;
        return copy;
    }

    public WebArticle Clone(StoreInformation storeInformation) => Clone(storeInformation, WebProject);

    /// <summary>Stores only the order position (a reorder of the column's articles).</summary>
    public void StoreOrderPosition(StoreInformation storeInformation)
    {
        WebProject.CheckThrowCanStoreContent();
        if (IsNew) throw new InvalidOperationException("Ein neuer Artikel hat noch keine Position zum Speichern.");
        var querier = Querier;
        querier.ExecuteNonQuery("UPDATE [PageItem] SET [OrderPosition] = @OrderPosition WHERE [ID] = @ID",
            querier.CreateParameterCollection(querier.CreateParameter("@OrderPosition", OrderPosition), querier.CreateParameter("@ID", ID)),
            new DataCacheInformation(ArticleTableName));
    }

    protected override string? GetValidationError()
    {
        var error = base.GetValidationError();
        if (error != null) return error;
        if (IsSymlink && TargetArticleID == ID) return "Ein Artikel kann nicht auf sich selbst verweisen.";
        var column = WebProject.ParagraphColumnManager.GetParagraphColumnByID(ParagraphColumnID);
        if (column == null) return $"Die Absatzspalte mit ID {ParagraphColumnID} besteht nicht.";
        if (column.PageID != PageID || column.ParagraphID != ParagraphID || column.ContainerID != ContainerID)
        {
            return $"Der Artikel liegt nicht in Seite, Container und Absatz seiner Spalte {ParagraphColumnID}.";
        }

        if (IsSymlink && WebProject.ArticleManager.GetArticleByID(TargetArticleID) == null)
        {
            return $"Der verknüpfte Artikel mit ID {TargetArticleID} besteht nicht.";
        }

        return null;
    }

    public override void Store(StoreInformation storeInformation)
    {
        WebProject.CheckThrowCanStoreContent();
        takeOverDialogValues();
        var now = DateTime.Now;
        CreateDate ??= now;
        ModifyDate = now;
        base.Store(storeInformation);

        var xml = ToXml(_fieldValues);
        if (IsSymlink && !string.Equals(xml, _storedFieldValuesXml, StringComparison.Ordinal))
        {
            // A symbolic link edits its target's values.
            var querier = Querier;
            querier.ExecuteNonQuery("UPDATE [PageItem] SET [FieldValues] = @FieldValues, [ModifyDate] = @ModifyDate WHERE [ID] = @ID",
                querier.CreateParameterCollection(
                    querier.CreateParameter("@FieldValues", xml),
                    querier.CreateParameter("@ModifyDate", now),
                    querier.CreateParameter("@ID", TargetArticleID)),
                new DataCacheInformation(ArticleTableName));
        }

        _storedFieldValuesXml = xml;
    }

    /// <summary>
    /// Before an article is deleted, the symbolic links to it take over its values and become
    /// normal articles, so no page loses its content.
    /// </summary>
    protected override void OnDeleting(StoreInformation storeInformation)
    {
        if (IsSymlink) return;
        var querier = Querier;
        querier.ExecuteNonQuery("UPDATE [PageItem] SET [TargetArticleID] = 0, [FieldValues] = @FieldValues WHERE [TargetArticleID] = @ID",
            querier.CreateParameterCollection(querier.CreateParameter("@FieldValues", ToXml(_fieldValues)), querier.CreateParameter("@ID", ID)),
            new DataCacheInformation(ArticleTableName));
    }

    protected internal override void LoadFrom(DataRow row)
    {
        LoadCommonFrom(row);
        ContainerID = GetInt(row, "ContainerID");
        ParagraphID = GetInt(row, "ParagraphID");
        ParagraphColumnID = GetInt(row, "ParagraphColumnID");
        Name = GetString(row, "Name");
        Index = GetString(row, "Index");
        StyleName = GetString(row, "StyleName");
        EditorType = (ArticleEditorType)GetInt(row, "EditorType");
        ItemTemplateName = GetString(row, "ItemTemplateName");
        IsActive = GetBool(row, "Active");
        AlwaysBuild = GetBool(row, "AlwaysBuild");
        ActiveBegin = GetDate(row, "ActiveBegin") ?? DateTime.MinValue;
        ActiveEnd = GetDate(row, "ActiveEnd") ?? DateTime.MinValue;
        RssFlag = GetBool(row, "RssFlag");
        Excerpt = GetString(row, "Excerpt");
        TargetArticleID = GetInt(row, "TargetArticleID");
        CreateDate = GetDate(row, "CreateDate");
        ModifyDate = GetDate(row, "ModifyDate");

        var xml = IsSymlink ? readTargetFieldValues() : GetString(row, "FieldValues");
        _fieldValues = FromXml(xml);
        _storedFieldValuesXml = ToXml(_fieldValues);
    }

    private string? readTargetFieldValues()
    {
        var querier = Querier;
        var value = querier.ExecuteValue("SELECT [FieldValues] FROM [PageItem] WHERE [ID] = @ID",
            querier.CreateParameterCollection(querier.CreateParameter("@ID", TargetArticleID)),
            new DataCacheInformation(ArticleTableName));
        return value == null || value == DBNull.Value ? null : Convert.ToString(value);
    }

    protected override void WriteTo(DataRow row)
    {
        WriteCommonTo(row);
        row["ContainerID"] = ContainerID;
        row["ParagraphID"] = ParagraphID;
        row["ParagraphColumnID"] = ParagraphColumnID;
        row["Name"] = ToDb(Name);
        row["Index"] = ToDb(Index);
        row["StyleName"] = ToDb(StyleName);
        row["EditorType"] = (int)EditorType;
        row["ItemTemplateName"] = ToDb(ItemTemplateName);
        row["Active"] = IsActive;
        row["AlwaysBuild"] = AlwaysBuild;
        row["ActiveBegin"] = ActiveBegin > DateTime.MinValue ? ActiveBegin : DBNull.Value;
        row["ActiveEnd"] = ActiveEnd > DateTime.MinValue ? ActiveEnd : DBNull.Value;
        row["RssFlag"] = RssFlag;
        row["Excerpt"] = ToDb(Excerpt);
        row["TargetArticleID"] = TargetArticleID;
        row["FieldValues"] = IsSymlink ? DBNull.Value : ToXml(_fieldValues);
        row["CreateDate"] = ToDb(CreateDate);
        row["ModifyDate"] = ToDb(ModifyDate);
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        var source = (WebArticle)other;
        CopyCommonFrom(source);
        ContainerID = source.ContainerID;
        ParagraphID = source.ParagraphID;
        ParagraphColumnID = source.ParagraphColumnID;
        Name = source.Name;
        Index = source.Index;
        StyleName = source.StyleName;
        EditorType = source.EditorType;
        ItemTemplateName = source.ItemTemplateName;
        IsActive = source.IsActive;
        AlwaysBuild = source.AlwaysBuild;
        ActiveBegin = source.ActiveBegin;
        ActiveEnd = source.ActiveEnd;
        RssFlag = source.RssFlag;
        Excerpt = source.Excerpt;
        TargetArticleID = source.TargetArticleID;
        _fieldValues = newValues();
        foreach (var pair in source.RawFieldValues) _fieldValues[pair.Key] = pair.Value;
    }

    private static Dictionary<string, string> newValues() => new(StringComparer.OrdinalIgnoreCase);

    internal static string ToXml(IDictionary<string, string> values) =>
        new XElement(@"fieldValues",
            values.OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase)
                .Select(p => new XElement(@"field", new XAttribute(@"name", xmlText(p.Key)), xmlText(p.Value)))).ToString(SaveOptions.DisableFormatting);

    /// <summary>The text without the characters that XML can't hold (control characters other than tab and line breaks).</summary>
    private static string xmlText(string text)
    {
        var builder = new System.Text.StringBuilder(text.Length);
        for (var i = 0; i < text.Length; i++)
        {
            if (XmlConvert.IsXmlChar(text[i])) builder.Append(text[i]);
            else if (i + 1 < text.Length && XmlConvert.IsXmlSurrogatePair(text[i + 1], text[i])) builder.Append(text, i++, 2);
        }

        return builder.ToString();
    }

    internal static Dictionary<string, string> FromXml(string? xml)
    {
        var result = newValues();
        if (string.IsNullOrWhiteSpace(xml)) return result;
        foreach (var field in XElement.Parse(xml).Elements(@"field"))
        {
            var name = (string?)field.Attribute(@"name");
            if (!string.IsNullOrEmpty(name)) result[name!] = field.Value;
        }

        return result;
    }
}
