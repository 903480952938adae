using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// Keeps the connection of a project on a database server alive while it is open: a small query every
/// <see cref="KeepAliveInterval"/> (<see cref="ProcessKeepAlive"/> is called regularly by the host).
/// A project in its own database file needs none.
/// </summary>
public sealed class WebProjectKeepAliveManager
{
    private DateTime _lastKeepAliveUtc = DateTime.MinValue;

    public WebProjectKeepAliveManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public TimeSpan KeepAliveInterval { get; set; } = TimeSpan.FromMinutes(2.5);

    /// <summary>True for a project on a database server.</summary>
    public bool WantUseKeepAlives => WebProject.DatabaseInformation is SqlServerProjectDatabaseInformation;

    /// <summary>Switched on by the host once the project is open.</summary>
    public bool IsKeepAliveActive { get; set; }

    /// <summary>Asks the database once the interval has passed; returns whether it did.</summary>
    public bool ProcessKeepAlive()
    {
        if (!IsKeepAliveActive || !WantUseKeepAlives || WebProject.DataQuerier is not { } querier) return false;
        var now = DateTime.UtcNow;
        if (now - _lastKeepAliveUtc < KeepAliveInterval) return false;
        _lastKeepAliveUtc = now;
        querier.ExecuteValue("SELECT COUNT(*) FROM [Page]", new DataCacheInformation(DataCacheUsage.BypassCache, Pages.WebPage.PageTableName));
        return true;
    }
}
