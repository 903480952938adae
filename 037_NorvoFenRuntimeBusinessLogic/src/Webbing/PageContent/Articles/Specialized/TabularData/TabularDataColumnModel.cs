namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>One column of a table field: its heading, type and position in the rows' cells.</summary>
public class TabularDataColumnModel
{
    public string? Name { get; set; }

    /// <summary>The <see cref="TabularDataColumnType"/> as text.</summary>
    public string? Type { get; set; }

    /// <summary>The position of the column's cell in each row.</summary>
    public int Index { get; set; }

    /// <summary>A text column edited with several lines.</summary>
    public bool MultiLine { get; set; }

    /// <summary>Extra HTML attributes of the column's cells (<c>attribute1="value1" …</c>).</summary>
    public string? HtmlAttributes { get; set; }

    /// <summary>The choices of a list column, separated by semicolons.</summary>
    public string? RawListValues { get; set; }

    /// <summary>The type; text when none or an unknown one is stored.</summary>
    public TabularDataColumnType GetRealType() =>
        Enum.TryParse<TabularDataColumnType>(Type, true, out var type) && Enum.IsDefined(typeof(TabularDataColumnType), type)
            ? type
            : TabularDataColumnType.Text;

    /// <summary>The choices of a list column, trimmed, without empty ones.</summary>
    public string[] GetListValues() =>
        (RawListValues ?? string.Empty).Split(new[] { ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(v => v.Trim()).Where(v => v.Length > 0).ToArray();

    /// <summary>A column that has neither name nor type (not yet filled in).</summary>
    public bool IsEmpty() => string.IsNullOrWhiteSpace(Name) && string.IsNullOrWhiteSpace(Type);

    public TabularDataColumnModel Clone() => (TabularDataColumnModel)MemberwiseClone();

    public override string ToString() => $"{Name} ({Type})";
}
