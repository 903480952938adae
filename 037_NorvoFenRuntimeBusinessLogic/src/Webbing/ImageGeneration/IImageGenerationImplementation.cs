namespace NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

/// <summary>
/// Turns a web page into an image file: each program's host hands in its own (the main program,
/// the taskbar buddy), as a screenshot of a page needs a browser that only the host has.
/// </summary>
public interface IImageGenerationImplementation
{
    /// <summary>Writes a picture of <paramref name="url"/>, seen in a window of the given size after <paramref name="sleepSeconds"/>, to <paramref name="destinationFilePath"/>.</summary>
    void GenerateImage(string url, string destinationFilePath, int width, int height, int sleepSeconds);
}
