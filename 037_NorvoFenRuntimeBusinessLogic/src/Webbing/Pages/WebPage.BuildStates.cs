using System.Data;
using NorvoFen.Data.Caching;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPage
{
    /// <summary>
    /// The preview's build state that is kept for later (while this page object lives): a page whose
    /// preview was put off is built when it is asked for.
    /// </summary>
    public PageBuildState PreviewDelayedBuildState { get; set; }

    /// <summary>Reads this page's row again (another program may have changed it, e.g. its build state).</summary>
    public void Reload()
    {
        if (IsNew) return;
        var table = Querier.ExecuteTable($"SELECT * FROM [{TableName}] WHERE [ID] = @ID",
            Querier.CreateParameterCollection(Querier.CreateParameter("@ID", ID)), new DataCacheInformation(TableName));
        if (table.Rows.Count > 0) LoadFrom(table.Rows[0]);
    }
}
