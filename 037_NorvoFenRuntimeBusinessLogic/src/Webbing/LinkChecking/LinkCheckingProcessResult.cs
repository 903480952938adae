namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>The broken links found, or the failure that stopped the check.</summary>
public sealed class LinkCheckingProcessResult
{
    public List<ProgressInfo> ResultItems { get; set; } = new();

    public Exception? Exception { get; set; }
}
