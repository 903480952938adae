namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>One cell of a table field, its value as text.</summary>
public class TabularDataCellModel
{
    public string? Value { get; set; }
}
