namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;

public sealed partial class LinkCheckingPersistanceManager
{
    /// <summary>Forgets the stored results (the next check starts anew).</summary>
    public void Invalidate()
    {
        var file = FilePath;
        if (file is { Exists: true }) file.Delete();
    }
}
