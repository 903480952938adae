namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Where a page's file lies relative to the output (or preview) folder, e.g. "news/index.html".</summary>
public sealed class RelativeOutputFilePath
{
    public RelativeOutputFilePath(string fullName)
    {
        FullName = fullName;
    }

    /// <summary>The relative path, with "/" between its parts.</summary>
    public string FullName { get; }

    public override string ToString() => FullName;
}
