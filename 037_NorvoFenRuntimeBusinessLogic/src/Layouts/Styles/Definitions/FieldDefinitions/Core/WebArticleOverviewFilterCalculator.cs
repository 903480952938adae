using System.Globalization;
using System.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// The SQL filter (WHERE part) and sort (ORDER BY part) over the articles ([PageItem]) that an article overview
/// field or a page selection field stands for, from the values its dialog wrote under the field's name
/// (<c>&lt;name&gt;EnhancedPages</c> "pageID~deep;…" or <c>&lt;name&gt;Pages</c>, <c>DateBegin</c>, <c>DateEnd</c>,
/// <c>Area</c>, <c>SortField</c>, <c>SortDescending</c>, and the own SQL in <c>SqlFilter</c>/<c>SqlSort</c>).
/// </summary>
public sealed class WebArticleOverviewFilterCalculator
{
    /// <summary>The entry of the area list that filters no area.</summary>
    public const string AllAreasName = @"(Alle Bereiche)";

    private readonly WebProject _project;
    private readonly string _name;
    private readonly StringObjectDictionary _values;
    private bool _pagesOnly;

    public WebArticleOverviewFilterCalculator(WebProject project, WebStyleFieldDefinitionBase? fieldDefinition, StringObjectDictionary values)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _name = fieldDefinition?.Name ?? string.Empty;
        _values = values ?? new StringObjectDictionary();
    }

    /// <summary>The overview's own SQL filter or sort is set; it replaces the one made from the settings.</summary>
    public bool UseCustomSqlFilterAndSort =>
        !_pagesOnly && (!string.IsNullOrWhiteSpace(value(@"SqlFilter")) || !string.IsNullOrWhiteSpace(value(@"SqlSort")));

    /// <summary>Only the page selection counts (a page selection field has no dates, area, sort or own SQL).</summary>
    public void ResetExtendedFieldDefinitions() => _pagesOnly = true;

    /// <summary>The WHERE part (without the keyword); empty for all articles. The columns get the table alias when one is given.</summary>
    public string GetSqlFilterCode(string? tableAlias = null)
    {
        if (UseCustomSqlFilterAndSort && !string.IsNullOrWhiteSpace(value(@"SqlFilter"))) return value(@"SqlFilter").Trim();

        var prefix = string.IsNullOrEmpty(tableAlias) ? string.Empty : tableAlias + @".";
        var conditions = new List<string>();

        var pageIDs = getPageIDs();
        if (pageIDs.Count > 0)
            conditions.Add($@"{prefix}[PageID] IN ({string.Join(@",", pageIDs.Select(id => id.ToString(CultureInfo.InvariantCulture)))})");

        if (!_pagesOnly)
        {
            var begin = ConvertHelper.ToDateTime(_values.TryGetValue(_name + @"DateBegin", out var b) ? b : null);
            if (begin > DateTime.MinValue) conditions.Add($@"{prefix}[CreateDate] >= {dateLiteral(begin.Date)}");

            var end = ConvertHelper.ToDateTime(_values.TryGetValue(_name + @"DateEnd", out var e) ? e : null);
            if (end > DateTime.MinValue) conditions.Add($@"{prefix}[CreateDate] < {dateLiteral(end.Date.AddDays(1))}");

            var area = value(@"Area");
            if (!string.IsNullOrWhiteSpace(area) && area != AllAreasName)
                conditions.Add($@"{prefix}[AreaName] = N'{area.Replace(@"'", @"''")}'");
        }

        return string.Join(@" AND ", conditions.Select(c => @"(" + c + @")"));
    }

    /// <summary>
    /// The ORDER BY part (without the keyword): the chosen field (the articles have no creator column: "Creator" sorts by
    /// creation date), descending unless set otherwise, then the ID.
    /// </summary>
    public string GetSqlSortCode()
    {
        if (UseCustomSqlFilterAndSort && !string.IsNullOrWhiteSpace(value(@"SqlSort"))) return value(@"SqlSort").Trim();

        var column = value(@"SortField").ToLowerInvariant() switch
        {
            @"name" => @"[Name]",
            @"position" => @"[OrderPosition]",
            _ => @"[CreateDate]",
        };
        var descending = ConvertHelper.ToBoolean(_values.TryGetValue(_name + @"SortDescending", out var d) ? d : null, true);
        var sb = new StringBuilder(column);
        sb.Append(descending ? @" DESC" : @" ASC");
        sb.Append(descending ? @", [ID] DESC" : @", [ID] ASC");
        return sb.ToString();
    }

    private string value(string suffix) =>
        _values.TryGetValue(_name + suffix, out var v) ? ConvertHelper.ToString(v, string.Empty) : string.Empty;

    /// <summary>The selected pages, with the pages below those chosen "deep".</summary>
    private List<int> getPageIDs()
    {
        var result = new List<int>();
        var enhanced = value(@"EnhancedPages");
        var entries = !string.IsNullOrWhiteSpace(enhanced)
            ? enhanced.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s =>
            {
                var parts = s.Split('~');
                return (id: ConvertHelper.ToInt32(parts[0]), deep: parts.Length > 1 && parts[1].Trim() == @"1");
            })
            : value(@"Pages").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => (id: ConvertHelper.ToInt32(s), deep: false));

        foreach (var (id, deep) in entries)
        {
            if (id <= 0) continue;
            if (deep)
                result.AddRange(_project.PageManager.GetAllPagesFlat(id).Select(p => p.ID));
            else
                result.Add(id);
        }

        return result.Distinct().ToList();
    }

    private static string dateLiteral(DateTime date) => @"'" + date.ToString(@"yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + @"'";
}
