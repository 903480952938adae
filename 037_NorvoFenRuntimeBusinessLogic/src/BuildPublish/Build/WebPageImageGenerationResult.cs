namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

/// <summary>The picture <see cref="WebPageImageGenerationController"/> took, in a temporary file.</summary>
public sealed class WebPageImageGenerationResult
{
    public FileInfo? ImageFilePath { get; set; }
}
