using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>
/// An article style field of the type TablePanel: its fields in a grid ("columns": [{"style","width"}],
/// "rows": [{"style","height"}], the fields' rowIndex/columnIndex/spans place them; "showGrid", "autoScroll",
/// "useSkinIndents", "addStuffingColumn"/"addStuffingRow": <see cref="AddStuffing"/>).
/// </summary>
public sealed class WebStyleFieldDefinitionTablePanel : WebStyleFieldDefinitionContainerBase
{
    public WebStyleFieldDefinitionTablePanel()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionTablePanel(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.TablePanel;

    /// <summary>A column of the panel (nested, as the DevExpress table panel's own column types share the name).</summary>
    public sealed class TablePanelColumn
    {
        public TablePanelColumnOrRowStyle Style { get; set; } = TablePanelColumnOrRowStyle.Relative;

        public float Width { get; set; } = 1;
    }

    public sealed class TablePanelRow
    {
        public TablePanelColumnOrRowStyle Style { get; set; } = TablePanelColumnOrRowStyle.AutoSize;

        public float Height { get; set; } = 1;
    }

    public List<TablePanelColumn> Columns { get; } = new();

    public List<TablePanelRow> Rows { get; } = new();

    /// <summary>The cells are outlined (while designing the style).</summary>
    public bool ShowGrid { get; set; }

    public bool AutoScroll { get; set; }

    /// <summary>widget.json field "autoSizeMode".</summary>
    public FieldLayoutAutoSizeMode AutoSizeMode { get; set; } = FieldLayoutAutoSizeMode.GrowOnly;

    public bool UseSkinIndents { get; set; } = true;

    public AddStuffing WantAddStuffingColumn { get; set; } = AddStuffing.WhenNeeded;

    public AddStuffing WantAddStuffingRow { get; set; } = AddStuffing.WhenNeeded;

    protected override void readSpecific(JObject json)
    {
        Columns.Clear();
        Columns.AddRange((json["columns"] as JArray ?? new JArray()).OfType<JObject>().Select(c => new TablePanelColumn
        {
            Style = parse((string?)c["style"], TablePanelColumnOrRowStyle.Relative), Width = (float?)c["width"] ?? 1,
        }));
        Rows.Clear();
        Rows.AddRange((json["rows"] as JArray ?? new JArray()).OfType<JObject>().Select(r => new TablePanelRow
        {
            Style = parse((string?)r["style"], TablePanelColumnOrRowStyle.AutoSize), Height = (float?)r["height"] ?? 1,
        }));
        ShowGrid = (bool?)json["showGrid"] ?? false;
        AutoScroll = (bool?)json["autoScroll"] ?? false;
        AutoSizeMode = Enum.TryParse<FieldLayoutAutoSizeMode>((string?)json["autoSizeMode"], true, out var autoSizeMode) ? autoSizeMode : FieldLayoutAutoSizeMode.GrowOnly;
        UseSkinIndents = (bool?)json["useSkinIndents"] ?? true;
        WantAddStuffingColumn = parse((string?)json["addStuffingColumn"], AddStuffing.WhenNeeded);
        WantAddStuffingRow = parse((string?)json["addStuffingRow"], AddStuffing.WhenNeeded);
    }

    protected override void writeSpecific(JObject json)
    {
        json["columns"] = new JArray(Columns.Select(c => new JObject { ["style"] = c.Style.ToString(), ["width"] = c.Width }));
        json["rows"] = new JArray(Rows.Select(r => new JObject { ["style"] = r.Style.ToString(), ["height"] = r.Height }));
        json["showGrid"] = ShowGrid;
        json["autoScroll"] = AutoScroll;
        json["autoSizeMode"] = AutoSizeMode.ToString();
        json["useSkinIndents"] = UseSkinIndents;
        json["addStuffingColumn"] = WantAddStuffingColumn.ToString();
        json["addStuffingRow"] = WantAddStuffingRow.ToString();
    }

    private static T parse<T>(string? text, T defaultValue) where T : struct, Enum =>
        Enum.TryParse<T>(text, true, out var v) ? v : defaultValue;
}
