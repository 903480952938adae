/*
 * Renders one square touch icon from an SVG or raster source and saves it as a single image file.
 * Convert accepts sizes from 16 to 512 and renders at 32 bits and scale 1, using the same reader
 * selection as favicons. It fills the result only when a bitmap was produced.
 */
using System.Drawing;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using ZetaShortPaths;

namespace NorvoFen.FaviconsEtAl;

public sealed class TouchIconConvertManager
{
    public TouchIconConvertResult Convert(TouchIconConvertInformation info)
    {
        switch (info.Size)
        {
            case < 16:
                throw new ArgumentOutOfRangeException(nameof(TouchIconConvertInformation.Size), info.Size, "Touch-Icon-Größe zu gering.");
            case > 512:
                throw new ArgumentOutOfRangeException(nameof(TouchIconConvertInformation.Size), info.Size, "Touch-Icon-Größe zu groß.");
        }

        var result = new TouchIconConvertResult();
        var sourceReader = FaviconConvertManager.GetReader(info.SourceFilePath);
        var bitmap = sourceReader.GenerateBitmap(info.Size, info.Size, 32, 1);
        if (bitmap != null)
        {
            var filePath = info.DestinationFileName;
            // Without a name, the source's file name is reused; ForcePng then changes only its
            // extension.
            if (string.IsNullOrEmpty(filePath))
                filePath = ZspPathHelper.GetFileNameFromFilePath(info.SourceFilePath);
            if (info.ForcePng)
                filePath = ZspPathHelper.ChangeExtension(filePath, ".png");
            var file = ZspPathHelper.CombineFile(info.DestinationFolderPath, filePath);
            bitmap.SaveImage(file);
            result.DestinationFilePath = file?.FullName;
            result.DestinationExists = true;
        }

        return result;
    }
}
