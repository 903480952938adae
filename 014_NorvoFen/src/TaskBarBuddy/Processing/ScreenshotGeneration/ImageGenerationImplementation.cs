/*
 * Implements IImageGenerationImplementation with a GenerateImage that ignores its arguments and
 * returns at once; CoreScreenshotGenerator passes a new instance in.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration;

public sealed class ImageGenerationImplementation : IImageGenerationImplementation
{
    void IImageGenerationImplementation.GenerateImage (string url,
        string destinationFilePath,
        int width,
        int height,
        int sleepSeconds)
    {
    }
}
