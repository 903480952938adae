namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

public static class TabularDataColumnModelExtensions
{
    /// <summary>The same columns in the same order, with the same settings each (two nulls are the same).</summary>
    public static bool IsSameAs(this TabularDataColumnModel[]? columns, TabularDataColumnModel[]? other)
    {
        if (columns == null || other == null) return columns == null && other == null;
        if (columns.Length != other.Length) return false;
        for (var i = 0; i < columns.Length; i++)
        {
            if (!isSame(columns[i], other[i])) return false;
        }

        return true;
    }

    private static bool isSame(TabularDataColumnModel? a, TabularDataColumnModel? b)
    {
        if (a == null || b == null) return a == null && b == null;
        return string.Equals(a.Name ?? string.Empty, b.Name ?? string.Empty, StringComparison.Ordinal) &&
               a.GetRealType() == b.GetRealType() &&
               a.Index == b.Index &&
               a.MultiLine == b.MultiLine &&
               string.Equals(a.HtmlAttributes ?? string.Empty, b.HtmlAttributes ?? string.Empty, StringComparison.Ordinal) &&
               string.Equals(a.RawListValues ?? string.Empty, b.RawListValues ?? string.Empty, StringComparison.Ordinal);
    }
}
