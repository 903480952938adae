using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NorvoFen.Main.Tools;

/// <summary>Image files dragged onto an image field or an image list from the file manager.</summary>
public static class ImageDragDropHelper
{
    private static readonly string[] bitmapExtensions = { ".jpg", ".jpeg", ".jpe", ".png", ".gif", ".bmp", ".webp", ".tif", ".tiff" };

    /// <summary>The dragged image files that exist (SVG only when allowed; only the first without multi-select); none on other data.</summary>
    public static string[] SafeGetFiles(this DragEventArgs e, bool allowSvg = true, bool multiSelect = true)
    {
        var files = getImageFiles(e, allowSvg);
        return multiSelect ? files : files.Take(1).ToArray();
    }

    /// <summary>The drag brings image files (only one, without multi-select).</summary>
    public static bool IsValidForDrop(this DragEventArgs e, bool allowSvg = true, bool multiSelect = true)
    {
        var files = getImageFiles(e, allowSvg);
        return files.Length > 0 && (multiSelect || files.Length == 1);
    }

    private static string[] getImageFiles(DragEventArgs? e, bool allowSvg)
    {
        try
        {
            if (e?.Data == null || !e.Data.GetDataPresent(DataFormats.FileDrop)) return Array.Empty<string>();
            var paths = e.Data.GetData(DataFormats.FileDrop) as string[] ?? Array.Empty<string>();
            return paths.Where(p => File.Exists(p) && isImage(p, allowSvg)).ToArray();
        }
        catch (Exception x) when (x is IOException or UnauthorizedAccessException or System.Runtime.InteropServices.COMException)
        {
            // The drag source can fail to hand out its data (e.g. a source that has ended meanwhile).
            return Array.Empty<string>();
        }
    }

    private static bool isImage(string path, bool allowSvg)
    {
        var extension = Path.GetExtension(path).ToLowerInvariant();
        return bitmapExtensions.Contains(extension) || (allowSvg && extension == ".svg");
    }
}
