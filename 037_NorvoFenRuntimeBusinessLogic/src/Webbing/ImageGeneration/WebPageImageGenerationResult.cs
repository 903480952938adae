namespace NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

/// <summary>The picture of a page (a temporary PNG file the caller moves or deletes).</summary>
public sealed class WebPageImageGenerationResult
{
    public FileInfo? ImageFilePath { get; set; }
}
