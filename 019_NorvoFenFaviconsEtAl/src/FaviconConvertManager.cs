/*
 * Turns one source image into a single .ico file that holds one image per requested bit depth and
 * size. Convert fills empty size or depth lists with the defaults, writes them back into the
 * passed info, and rejects any value outside the allowed tables. GetReader opens the source and
 * picks an SVG or bitmap reader from its first characters. exportIcon then renders every depth and
 * size pair through that reader into an IconFileReader and writes the file. The result carries a
 * path only when at least one image was rendered.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.FaviconsEtAl.Internal;
using ZetaShortPaths;

namespace NorvoFen.FaviconsEtAl;

public sealed class FaviconConvertManager
{
    public FaviconConvertResult Convert(FaviconConvertInformation info)
    {
        // Falls nichts angegeben, Standard-Rasterung nutzen.
        if (info.Sizes == null || info.Sizes.Length <= 0)
            info.Sizes = FaviconConvertInformation.CommonSizes;
        if (info.BitsPerPixel == null || info.BitsPerPixel.Length <= 0)
            info.BitsPerPixel = FaviconConvertInformation.CommonBitsPerPixel;
        // Zulässige Größen und Tiefen prüfen.
        if (info.Sizes.Any(s => _iconSizes.All(t => t != s)))
            throw new Exception("Unzulässige Icon-Größen angegeben.");
        if (info.BitsPerPixel.Any(s => _iconBitsPerPixel.All(t => t != s)))
            throw new Exception("Unzulässige Icon-Bittiefen angegeben.");

        var result = new FaviconConvertResult();
        var sourceReader = GetReader(info.SourceFilePath);

        exportIcon(sourceReader, info, ref result);
        return result;
    }

    private void exportIcon(IImageFileReader reader, FaviconConvertInformation info, ref FaviconConvertResult result)
    {
        var outDir = new DirectoryInfo(info.DestinationFolderPath).CheckCreate();

        var destName = info.DestinationFileName;
        // Without a given name the output is named after the source, so logo.svg gives logo.ico; a
        // given name gets the .ico extension.
        if (string.IsNullOrEmpty(destName))
            destName = ZspPathHelper.GetFileNameWithoutExtension(info.SourceFilePath) + ".ico";
        else
            destName = ZspPathHelper.ChangeExtension(destName, ".ico");

        var outFile = outDir.CombineFile(destName);

        // The earlier file is removed first, so when nothing is rendered no old icon is left at
        // this path.
        if (outFile.SafeExists())
            outFile.SafeDelete();

        var fileReader = new IconFileReader();
        var hasData = false;
        // There is one image per depth and size pair; depths [32, 8] with sizes [16, 32] give
        // four. The order they are added in does not matter, because WriteToFile sorts them.
        foreach (var bits in info.BitsPerPixel)
        foreach (var size in info.Sizes)
        {
            var usedPngAlternative = false;
            // At size 32, an existing replacement PNG is used for every depth instead of a
            // rendering of the source.
            if (size == 32 && info.Alternative32x32PngFilePath != null && File.Exists(info.Alternative32x32PngFilePath))
            {
                var bitmap = (Bitmap)ImageHelper.LoadImage(info.Alternative32x32PngFilePath, false);
                fileReader.AddIcon(bitmap, size, size, bits);
                hasData = true;
                usedPngAlternative = true;
            }

            if (!usedPngAlternative)
            {
                var bitmap = reader.GenerateBitmap(size, size, bits, 1);
                // A null bitmap is skipped, so that size is just absent from the icon.
                if (bitmap != null)
                {
                    fileReader.AddIcon(bitmap, size, size, bits);
                    hasData = true;
                }
            }
        }

        if (hasData && outFile != null)
        {
            fileReader.WriteToFile(outFile.FullName, true);
            result.DestinationFilePath = outFile.FullName;
            result.DestinationExists = true;
        }
    }

    /// <summary>
    /// The reader is chosen by content, not by extension: eight bytes must be readable, and then up
    /// to 4096 decoded characters are searched for an svg tag.
    /// </summary>
    internal static IImageFileReader GetReader(string sourceFilePath)
    {
        // The stream stays open on success because the returned reader keeps using it.
        var stream = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read);
        try
        {
            var test = new byte[8];
            var read = stream.Read(test, 0, 8);
            stream.Seek(0, SeekOrigin.Begin);
            if (read == 8)
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
            {
                // First 4 KB should be enough to check.
                var data = new char[4096];
                var read2 = reader.Read(data, 0, 4096);
                if (read2 < 4096)
                    Array.Resize(ref data, read2);

                var xmlString = new string(data);
                // The StreamReader has read ahead, so the stream is rewound before a reader takes
                // it.
                stream.Seek(0, SeekOrigin.Begin);
                // Any case of <svg in that text selects the SVG reader; anything else goes to the
                // bitmap reader. A constructor that throws lands in the catch below, which
                // disposes the stream and rethrows.
                if (xmlString.IndexOf("<svg", StringComparison.OrdinalIgnoreCase) >= 0)
                    return new SvgImageFileReader(stream);

                return new BitmapFileReader(stream);
            }
        }
        catch
        {
            // A file that cannot be read as an image does not stay open.
            stream.Dispose();
            throw;
        }

        // Reached only when the file holds fewer than eight bytes.
        stream.Dispose();
        throw new Exception("Unbekannter Dateityp für Datei '" + sourceFilePath + "'.");
    }

    /// <summary>
    /// The sizes Convert accepts; any other value is rejected before rendering starts.
    /// </summary>
    private static readonly int[] _iconSizes =
    {
        16, 18,
        24, 29, 32, 36, 40, 48, 50,
        57, 58, 60, 64, 72, 76, 80, 83, 87,
        96, 100, 114, 120, 128, 144, 152, 167, 180, 192, 256,
        512, 768, 1024
    };

    /// <summary>
    /// The bit depths Convert accepts.
    /// </summary>
    private static readonly int[] _iconBitsPerPixel =
    {
        32, 8, 4, 1
    };
}
