namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>
/// How a column of a table field holds and edits its cells. The column keeps its type as text
/// (<see cref="TabularDataColumnModel.Type"/>); the other names the editors use are aliases.
/// </summary>
public enum TabularDataColumnType
{
    Text = 0,
    EditText = Text,

    Numeric = 1,
    Number = Numeric,
    PositiveNumber = Numeric,
    Data = Numeric,

    List = 2,

    Date = 3,
    EditDate = Date,

    /// <summary>Formatted text (HTML), written into the cell as it is.</summary>
    Wysiwyg = 4,
    FormattedText = Wysiwyg,
    Html = Wysiwyg,

    HyperLink = 5,
}
