namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>
/// The configuration of a table field: its columns and the HTML attributes of the table, its head
/// and its rows. The columns are kept apart from the rest (<see cref="TabularDataController"/>).
/// </summary>
public class TabularDataModel
{
    public TabularDataColumnModel[] Columns { get; set; } = Array.Empty<TabularDataColumnModel>();

    public bool ShowTableHead { get; set; } = true;

    public string? HtmlAttributesTable { get; set; }

    public string? HtmlAttributesHeadRow { get; set; }

    public string? HtmlAttributesHeadCells { get; set; }

    public string? HtmlAttributesOddRows { get; set; }

    public string? HtmlAttributesEvenRows { get; set; }

    public string? HtmlAttributesCells { get; set; }
}
