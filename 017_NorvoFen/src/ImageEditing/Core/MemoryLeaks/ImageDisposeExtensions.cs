using System.Drawing;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.ImageEditing.Core.MemoryLeaks;

/// <summary>
/// Disposes cached images before they are replaced, without letting a GDI+ error of an image
/// that is already gone break the refresh.
/// </summary>
public static class ImageDisposeExtensions
{
    public static void SafeDispose(this Image? image)
    {
        if (image == null) return;

        try
        {
            image.Dispose();
        }
        catch (Exception x)
        {
            LogCentral.SafeLogWarn(x, $"Disposing an image failed, ignored: {x.Message}");
        }
    }
}
