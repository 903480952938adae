using System.Drawing;
using System.Runtime.InteropServices;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.ImageEditing.Core.MemoryLeaks;

/// <summary>
/// An image handed on together with the right to dispose it.
/// </summary>
public sealed class ImageBundle(Image image, bool ownsImage)
{
    private bool _ownsImage = ownsImage;

    public Image Image { get; } = image;

    /// <summary>
    /// True once, when the bundle owned the image: the caller then owns (and disposes) it.
    /// </summary>
    public bool CheckReleaseOwnership()
    {
        var owns = _ownsImage;
        _ownsImage = false;
        return owns;
    }
}

/// <summary>
/// Runs image drawing code and logs instead of throwing the GDI+ errors of images that were
/// disposed or are used by another thread meanwhile.
/// </summary>
public static class ImageExceptionProtector
{
    public static void Protect(Action action)
    {
        try
        {
            action();
        }
        catch (Exception x) when (x is ArgumentException or InvalidOperationException or ExternalException)
        {
            LogCentral.SafeLogWarn(x, $"Image operation failed, ignored: {x.Message}");
        }
    }
}
