/*
 * Supplies the image-generation implementation that CoreScreenshotGenerator hands to the
 * screenshotter; its GenerateImage body is empty and returns at once.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration
{
    public sealed class ImageGenerationImplementation
        : IImageGenerationImplementation
    {
        void IImageGenerationImplementation.GenerateImage(string url, string destinationFilePath, int width, int height, int sleepSeconds)
        {
        }
    }
}
