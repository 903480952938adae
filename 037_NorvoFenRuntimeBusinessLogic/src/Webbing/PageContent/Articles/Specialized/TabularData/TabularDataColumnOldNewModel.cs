namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

/// <summary>A column before and after editing the columns (Old is null for a new column).</summary>
public class TabularDataColumnOldNewModel
{
    public TabularDataColumnModel? Old { get; set; }

    public TabularDataColumnModel? New { get; set; }
}
