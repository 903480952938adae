namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>One row of a table field; its cells are kept under its index (<see cref="TabularDataController.GetTabularDataCells"/>).</summary>
public class TabularDataRowModel
{
    public int Index { get; set; }
}
