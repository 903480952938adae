using System.Drawing;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public partial class WebImageAsset
{
    public string? GetFilePath(ImageFileVersion version) => GetFilePath((ImageFileVersion1)version);

    public string? GetFileName(ImageFileVersion version) => GetFileName((ImageFileVersion1)version);

    public bool DoesFileExist(ImageFileVersion version) => DoesFileExist((ImageFileVersion1)version);

    public Image GetImage(ImageFileVersion version) => GetImage((ImageFileVersion1)version);

    /// <summary>The file name of the image in the output (all copies of an image share it).</summary>
    public string? GetVisualOutputFileName(ImageFileVersion3 version) => GetVisualOutputFileName();

    /// <summary>The output file name without its extension, as the name fields show it.</summary>
    public string? GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3 version = ImageFileVersion3.None) =>
        GetVisualOutputFileName() is { } name ? Path.GetFileNameWithoutExtension(name) : null;

    public string? GetVisualOutputFileNameWithoutPrefix(ImageFileVersion version) => GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.None);

    /// <summary>An SVG image (by its imported file): shown as it is, not edited or scaled.</summary>
    public bool IsSvgImage => hasExtension(@".svg", @".svgz");

    public bool IsWebPImage => hasExtension(@".webp");

    /// <summary>True unless it is a WebP image that the imaging here can't read (to edit it or make thumbnails).</summary>
    public bool CanProcessWebPImage
    {
        get
        {
            if (!IsWebPImage) return true;
            var path = GetFilePath(ImageFileVersion1.Original);
            if (path == null || !File.Exists(path)) return false;
            try
            {
                using var image = new ZetaImagingLoaderSaver().LoadImage(new FileInfo(path), false);
                return image != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>The width and height in pixels of the given file (the stored size of the working copy when that is asked for).</summary>
    public Size GetImageSizeInPixel(OutputFlavor flavor, ImageFileVersion version)
    {
        var v = (ImageFileVersion1)version;
        if (v == ImageFileVersion1.WorkingCopy && Width > 0 && Height > 0) return Size;
        if (!DoesFileExist(v)) return Size.Empty;
        using var image = GetImage(v);
        return image.Size;
    }

    public Size GetImageSizeInPixel() => GetImageSizeInPixel(OutputFlavor.All, ImageFileVersion.Normal);

    private bool hasExtension(params string[] extensions)
    {
        var name = SourceFileName ?? WorkingCopyFileName;
        return !string.IsNullOrEmpty(name) && extensions.Contains(Path.GetExtension(name)!, StringComparer.OrdinalIgnoreCase);
    }
}
