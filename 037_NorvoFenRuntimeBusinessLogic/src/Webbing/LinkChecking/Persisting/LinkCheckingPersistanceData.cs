using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;

/// <summary>The last link check of a project (content/link-checking.json).</summary>
public sealed class LinkCheckingPersistanceData
{
    /// <summary>Results older than this are too old to be shown as current.</summary>
    public static readonly TimeSpan MaxAge = TimeSpan.FromHours(24);

    public DateTime LastScanDate { get; set; }

    /// <summary>The program that ran the check ("zp-main", "AutomationServer", the taskbar buddy).</summary>
    public string? LastScanGenerator { get; set; }

    public bool IsCompleted { get; set; }

    public ProgressInfo[] LastScanResults { get; set; } = Array.Empty<ProgressInfo>();

    [JsonIgnore]
    public bool IsTooOld => LastScanDate == default || DateTime.Now - LastScanDate > MaxAge;
}
