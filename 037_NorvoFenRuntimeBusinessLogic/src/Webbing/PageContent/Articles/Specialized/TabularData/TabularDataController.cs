using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>
/// Reads and writes a table field in an article's values, as JSON texts under several names:
/// <c>field</c> the configuration without its columns, <c>field.columns</c> the columns,
/// <c>field.rows</c> the rows and <c>field.rows.N</c> the cells of row N.
/// </summary>
public static class TabularDataController
{
    private const string ColumnsSuffix = @".columns";
    private const string RowsSuffix = @".rows";

    private static string columnsKey(string fieldName) => fieldName + ColumnsSuffix;

    private static string rowsKey(string fieldName) => fieldName + RowsSuffix;

    private static string cellsKey(string fieldName, int rowIndex) => $@"{fieldName}{RowsSuffix}.{rowIndex}";

    /// <summary>True for the names under which the table field of that name keeps its values.</summary>
    public static bool Matters(string fieldName, string key) =>
        !string.IsNullOrEmpty(fieldName) && key != null &&
        (string.Equals(key, fieldName, StringComparison.OrdinalIgnoreCase) ||
         key.StartsWith(fieldName + @".", StringComparison.OrdinalIgnoreCase));

    /// <summary>The configuration (without its columns); an empty one when none is stored.</summary>
    public static TabularDataModel GetTabularData(StringObjectDictionary values, string fieldName)
    {
        var model = read<TabularDataModel>(values, fieldName) ?? new TabularDataModel();
        model.Columns = Array.Empty<TabularDataColumnModel>();
        return model;
    }

    public static void PutTabularData(StringObjectDictionary values, string fieldName, TabularDataModel? model)
    {
        var json = JObject.FromObject(model ?? new TabularDataModel());
        json.Remove(nameof(TabularDataModel.Columns));
        values[fieldName] = json.ToString(Formatting.None);
    }

    public static TabularDataColumnModel[] GetTabularDataColumns(StringObjectDictionary values, string fieldName) =>
        read<TabularDataColumnModel[]>(values, columnsKey(fieldName)) ?? Array.Empty<TabularDataColumnModel>();

    public static void PutTabularDataColumns(StringObjectDictionary values, string fieldName, IEnumerable<TabularDataColumnModel>? columns) =>
        write(values, columnsKey(fieldName), (columns ?? Array.Empty<TabularDataColumnModel>()).Where(c => c != null).ToArray());

    public static TabularDataRowModel[] GetTabularDataRows(StringObjectDictionary values, string fieldName) =>
        read<TabularDataRowModel[]>(values, rowsKey(fieldName)) ?? Array.Empty<TabularDataRowModel>();

    /// <summary>Stores the rows; the cells of rows that are no longer there are removed.</summary>
    public static void PutTabularDataRows(StringObjectDictionary values, string fieldName, IEnumerable<TabularDataRowModel>? rows)
    {
        var list = (rows ?? Array.Empty<TabularDataRowModel>()).Where(r => r != null).ToArray();
        var prefix = rowsKey(fieldName) + @".";
        var keep = new HashSet<string>(list.Select(r => cellsKey(fieldName, r.Index)), StringComparer.OrdinalIgnoreCase);
        foreach (var key in values.Keys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && !keep.Contains(k)).ToList())
        {
            values.Remove(key);
        }

        write(values, rowsKey(fieldName), list);
    }

    public static TabularDataCellModel[] GetTabularDataCells(StringObjectDictionary values, string fieldName, int rowIndex) =>
        read<TabularDataCellModel[]>(values, cellsKey(fieldName, rowIndex)) ?? Array.Empty<TabularDataCellModel>();

    public static void PutTabularDataCells(StringObjectDictionary values, string fieldName, IEnumerable<TabularDataCellModel>? cells, int rowIndex) =>
        write(values, cellsKey(fieldName, rowIndex),
            (cells ?? Array.Empty<TabularDataCellModel>()).Select(c => c ?? new TabularDataCellModel()).ToArray());

    /// <summary>
    /// Moves the cells of all rows along with their columns after the columns were edited: the new
    /// column at position i takes the cell of its old column (by the old column's index); a new
    /// column starts empty and the cells of a removed column go.
    /// </summary>
    public static void ReorderColumnContent(TabularDataColumnOldNewModel[] columns, StringObjectDictionary values, string fieldName)
    {
        foreach (var row in GetTabularDataRows(values, fieldName))
        {
            var oldCells = GetTabularDataCells(values, fieldName, row.Index);
            var newCells = columns.Select(c =>
                    c.Old != null && c.Old.Index >= 0 && c.Old.Index < oldCells.Length
                        ? new TabularDataCellModel { Value = oldCells[c.Old.Index].Value }
                        : new TabularDataCellModel())
                .ToArray();
            PutTabularDataCells(values, fieldName, newCells, row.Index);
        }
    }

    /// <summary>
    /// The configuration that a field's defaults give: each default names a property of the
    /// configuration (<c>columns</c> an array of columns); unknown names are skipped.
    /// </summary>
    public static TabularDataModel GetTabularDataDefaults(IEnumerable<StyleDefault>? defaults)
    {
        var json = new JObject();
        foreach (var d in defaults ?? Array.Empty<StyleDefault>())
        {
            if (string.IsNullOrWhiteSpace(d?.Name) || d!.Value == null) continue;
            var property = typeof(TabularDataModel).GetProperties()
                .FirstOrDefault(p => string.Equals(p.Name, d.Name, StringComparison.OrdinalIgnoreCase));
            if (property != null) json[property.Name] = d.Value.Type == JTokenType.String && property.PropertyType != typeof(string)
                ? JToken.Parse(d.Value.Value<string>() ?? @"null")
                : d.Value;
        }

        var model = json.ToObject<TabularDataModel>() ?? new TabularDataModel();
        model.Columns ??= Array.Empty<TabularDataColumnModel>();
        for (var i = 0; i < model.Columns.Length; i++) model.Columns[i].Index = i;
        return model;
    }

    private static T? read<T>(StringObjectDictionary values, string key) where T : class
    {
        if (values == null || !values.TryGetValue(key, out var value) || value == null) return null;
        var text = value as string ?? value.ToString();
        if (string.IsNullOrWhiteSpace(text)) return null;
        try
        {
            return JsonConvert.DeserializeObject<T>(text!);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static void write(StringObjectDictionary values, string key, object value) =>
        values[key] = JsonConvert.SerializeObject(value, Formatting.None);
}
