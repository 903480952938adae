namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>The kind of website (the generator of the system it was made with) the download found.</summary>
public sealed class CmsTypeDetectedInfo
{
    public string? CmsType { get; set; }
}
