namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>What one link check looks at.</summary>
public sealed class LinkCheckingProcessInformation
{
    /// <summary>Links to pages, images, files and layout files of the project.</summary>
    public bool CheckInternalHyperLinks { get; set; } = true;

    /// <summary>http(s) links to other sites, each asked once by a request.</summary>
    public bool CheckExternalHyperLinks { get; set; }

    /// <summary>
    /// The results of the previous scan (persisted): a link that is still broken keeps the date it was
    /// first found.
    /// </summary>
    public List<ProgressInfo>? CacheForLastScanResults { get; set; }
}
