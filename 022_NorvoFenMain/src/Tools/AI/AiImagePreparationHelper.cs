/*
 * Turns an image asset's local file into a size-bounded, Base64-encoded copy for AI alt-text
 * requests. PrepareImageForAltText picks the first existing file, rejects unsupported types and
 * images that are too small on both edges, loads the bitmap, and passes it to encodePreparedImage.
 * encodePreparedImage walks through shrinking long-edge sizes. At each size it tries PNG (only
 * when the image has alpha) and then JPEG at falling quality, until the bytes fit the limit.
 * createScaledBitmap and flattenAlphaToWhite do the drawing, and encodeBitmap and encodeJpeg write
 * to memory. Warnings collected along the way are returned with the result in
 * AiPreparedImageInput.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Tools.AI
{
    internal static class AiImagePreparationHelper
    {
        /// <summary>
        /// Byte limit for the encoded image, checked against the raw bytes before Base64 encoding
        /// (1572864 = 1.5 × 1024 × 1024).
        /// </summary>
        public const int DefaultMaxPreparedImageBytes = 1572864;
        public const int DefaultMaxPreparedImageLongEdgePixels = 1024;
        public const int DefaultMinInputEdgePixels = 64;

        /// <summary>
        /// Long edges to try, largest first; encodePreparedImage clamps each one to the caller's
        /// maximum before using it.
        /// </summary>
        private static readonly int[] CandidateLongEdges = [1024, 896, 768, 640, 512];

        /// <summary>
        /// Runs the synchronous preparation on a thread-pool thread with the default limits; the
        /// token is also passed to Task.Run, so a token that is already cancelled stops the work
        /// before it starts.
        /// </summary>
        public static async Task<AiPreparedImageInput> PrepareImageForAltTextAsync(
            WebImageAsset imageAsset,
            CancellationToken cancellationToken = default)
        {
            return await Task.Run(
                () => PrepareImageForAltText(
                    imageAsset,
                    maxPreparedImageBytes: DefaultMaxPreparedImageBytes,
                    maxPreparedLongEdgePixels: DefaultMaxPreparedImageLongEdgePixels,
                    minInputEdgePixels: DefaultMinInputEdgePixels,
                    cancellationToken: cancellationToken),
                cancellationToken);
        }

        /// <summary>
        /// Each rejection throws InvalidOperationException with a user-facing German message; all
        /// checks run before any encoding, and the loaded image is disposed when the method
        /// returns.
        /// </summary>
        public static AiPreparedImageInput PrepareImageForAltText(
            WebImageAsset imageAsset,
            int maxPreparedImageBytes = DefaultMaxPreparedImageBytes,
            int maxPreparedLongEdgePixels = DefaultMaxPreparedImageLongEdgePixels,
            int minInputEdgePixels = DefaultMinInputEdgePixels,
            CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(imageAsset);

            // Null here means that neither the report file nor the source file exists on disk.
            var sourceFile = getBestSourceFile(imageAsset)
                ?? throw new InvalidOperationException("Für dieses Bild wurde keine lokale Bilddatei gefunden.");

            if (imageAsset.IsWebPImage && !imageAsset.CanProcessWebPImage)
                throw new InvalidOperationException("Animierte oder nicht lesbare WebP-Bilder werden für KI-Alt-Texte nicht unterstützt.");

            // The type comes from the file extension only, not from the file content; unknown
            // extensions map to application/octet-stream and are rejected by the next check.
            var originalMimeType = detectMimeTypeFromFileName(sourceFile.Name);

            if (isExplicitlyUnsupportedMimeType(originalMimeType))
            {
                throw new InvalidOperationException(
                    $"Der Bildtyp „{sourceFile.Extension}“ wird für KI-Alt-Texte nicht unterstützt.");
            }

            // Last cancellation checkpoint before the file, which may be large, is loaded.
            cancellationToken.ThrowIfCancellationRequested();

            // Colour-profile loading follows the project setting and is off when the asset has no
            // project.
            using var image = new ZetaImagingLoaderSaver().LoadImage(
                sourceFile,
                imageAsset.WebProject?.SettingsImages.LoadImagesWithColorProfile ?? false);

            if (image.Width <= 0 || image.Height <= 0)
                throw new InvalidOperationException("Die Bildgröße konnte nicht ermittelt werden.");

            // Rejects only when both edges are below the minimum: with 64, a 50×200 image passes
            // and a 50×60 image does not.
            if (image.Width < minInputEdgePixels && image.Height < minInputEdgePixels)
            {
                throw new InvalidOperationException(
                    $"Das Bild ist für eine sinnvolle KI-Beschreibung zu klein. "
                    + $"Mindestens eine Kante muss {minInputEdgePixels} Pixel haben.");
            }

            // Alpha decides the encoding path: PNG is tried first only for pixel formats with
            // alpha.
            var hasAlpha = Image.IsAlphaPixelFormat(image.PixelFormat);
            var warnings = new List<string>();

            PreparedImageBytes encoded;
            encoded = encodePreparedImage(
                image,
                hasAlpha,
                maxPreparedImageBytes,
                maxPreparedLongEdgePixels,
                warnings,
                cancellationToken);

            // Original dimensions come from the loaded image and prepared ones from the chosen
            // encoding; PreparedBytes counts raw bytes, not the length of the Base64 text.
            var preparedImage = new AiPreparedImageInput
            {
                SourceFilePath = sourceFile.FullName,
                OriginalFileName = sourceFile.Name,
                OriginalMimeType = originalMimeType,
                OriginalWidth = image.Width,
                OriginalHeight = image.Height,
                PreparedMimeType = encoded.MimeType,
                PreparedWidth = encoded.Width,
                PreparedHeight = encoded.Height,
                PreparedBytes = encoded.Bytes.Length,
                ImageDataBase64 = Convert.ToBase64String(encoded.Bytes),
                Warnings = warnings,
            };

            return preparedImage;
        }
        /// <summary>
        /// Prefers the InReport version over the Source version; blank paths are skipped, and the
        /// first file that exists is returned, or null if none does.
        /// </summary>
        private static FileInfo? getBestSourceFile(WebImageAsset imageAsset)
        {
            var candidateFilePaths = new[]
            {
            imageAsset.GetFilePath(ImageFileVersion.InReport),
            imageAsset.GetFilePath(ImageFileVersion.Source)
        };

            return candidateFilePaths
                .Where(path => !string.IsNullOrWhiteSpace(path))
                .Select(path => new FileInfo(path))
                .FirstOrDefault(file => file.Exists);
        }

        /// <summary>
        /// Returns the first encoding within maxPreparedImageBytes, trying larger sizes and higher
        /// quality first; if nothing fits, it returns the last attempt (smallest edge, lowest JPEG
        /// quality) and adds a warning.
        /// </summary>
        private static PreparedImageBytes encodePreparedImage(
            Image sourceImage,
            bool hasAlpha,
            int maxPreparedImageBytes,
            int maxPreparedLongEdgePixels,
            ICollection<string> warnings,
            CancellationToken cancellationToken)
        {
            // Floors the limit at 64 pixels, so a tiny or negative maximum cannot produce a
            // zero-size target.
            var effectiveMaxLongEdge = Math.Max(DefaultMinInputEdgePixels, maxPreparedLongEdgePixels);

            // Clamps each candidate to the limit, adds the limit itself, removes duplicates and
            // sorts descending. With 1024 the list stays 1024, 896, 768, 640, 512; with 800 it
            // becomes 800, 768, 640, 512; with 100 it collapses to just 100.
            var candidateLongEdges = CandidateLongEdges
                .Select(edge => Math.Min(edge, effectiveMaxLongEdge))
                .Append(effectiveMaxLongEdge)
                .Distinct()
                .OrderByDescending(edge => edge)
                .ToArray();

            // Holds the most recent attempt, so an oversized result can still be returned after
            // every candidate fails the size check.
            PreparedImageBytes? lastEncoded = null;

            foreach (var candidateLongEdge in candidateLongEdges)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // Disposed at the end of each iteration, after any flattened copy made from it.
                using var scaledBitmap = createScaledBitmap(sourceImage, candidateLongEdge, hasAlpha);

                // PNG keeps transparency, so for alpha images it is tried first and returned if it
                // is small enough; otherwise the JPEG attempts below follow at the same size.
                if (hasAlpha)
                {
                    var pngBytes = encodeBitmap(scaledBitmap, ImageFormat.Png);
                    lastEncoded = new PreparedImageBytes(
                        "image/png",
                        scaledBitmap.Width,
                        scaledBitmap.Height,
                        pngBytes);

                    if (pngBytes.Length <= maxPreparedImageBytes)
                        return lastEncoded.Value;
                }

                // Qualities 84, 78 and 70 are tried in that order at this size before moving on to
                // the next smaller edge.
                foreach (var quality in JpegQualities)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // JPEG has no alpha channel, so alpha images are drawn onto white first; a
                    // fresh copy is made for each quality.
                    var jpegSource = hasAlpha
                        ? flattenAlphaToWhite(scaledBitmap)
                        : scaledBitmap;

                    try
                    {
                        var jpegBytes = encodeJpeg(jpegSource, quality);
                        lastEncoded = new PreparedImageBytes(
                            "image/jpeg",
                            jpegSource.Width,
                            jpegSource.Height,
                            jpegBytes);

                        if (jpegBytes.Length <= maxPreparedImageBytes)
                        {
                            // The transparency warning is added only when a flattened JPEG is the
                            // result that gets returned.
                            if (hasAlpha)
                                warnings.Add("Transparenz wurde für die KI-Fassung auf weißem Hintergrund zusammengeführt.");

                            return lastEncoded.Value;
                        }
                    }
                    finally
                    {
                        // Disposes only the flattened copy; the scaled bitmap is released by the
                        // outer using.
                        if (!ReferenceEquals(jpegSource, scaledBitmap))
                            jpegSource.Dispose();
                    }
                }
            }

            // Reached when every size and quality exceeded the limit; the caller still gets the
            // smallest attempt, together with a size warning.
            if (lastEncoded is not null)
            {
                warnings.Add(
                    $"Das vorbereitete Bild ist trotz Verkleinerung noch größer als "
                    + $"{StringHelper.FormatFileSize(maxPreparedImageBytes)}.");

                return lastEncoded.Value;
            }

            throw new InvalidOperationException("Das Bild konnte nicht für die KI-Alt-Text-Generierung vorbereitet werden.");
        }

        /// <summary>
        /// Never upscales, because scale stays 1.0 when the image already fits. A 2000×1000 image
        /// at 1024 gives scale 0.512 and a 1024×512 bitmap; a 600×400 image stays 600×400 for every
        /// candidate of 600 or more.
        /// </summary>
        private static Bitmap createScaledBitmap(Image sourceImage, int maxLongEdge, bool hasAlpha)
        {
            var originalLongEdge = Math.Max(sourceImage.Width, sourceImage.Height);
            var scale = originalLongEdge > maxLongEdge
                ? (double)maxLongEdge / originalLongEdge
                : 1.0;

            // Rounding plus the floor of 1 keeps extreme aspect ratios from producing a zero-pixel
            // edge; for example, 4000×2 at 512 gives 512×1 rather than 512×0.
            var width = Math.Max(1, (int)Math.Round(sourceImage.Width * scale));
            var height = Math.Max(1, (int)Math.Round(sourceImage.Height * scale));

            // 24-bit RGB drops alpha for opaque images; 32-bit ARGB keeps it for the PNG path and
            // for later flattening.
            var pixelFormat = hasAlpha ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
            var bitmap = new Bitmap(width, height, pixelFormat);

            using var graphics = Graphics.FromImage(bitmap);

            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            // Clears to transparent when alpha must survive, otherwise to white, so that unpainted
            // pixels match the output format.
            if (hasAlpha)
                graphics.Clear(Color.Transparent);
            else
                graphics.Clear(Color.White);

            graphics.DrawImage(sourceImage, new Rectangle(0, 0, width, height));

            return bitmap;
        }

        /// <summary>
        /// Draws the image at the same size onto an opaque white 24-bit canvas, so transparent
        /// pixels become white; the caller owns and disposes the returned bitmap.
        /// </summary>
        private static Bitmap flattenAlphaToWhite(Image sourceImage)
        {
            var bitmap = new Bitmap(sourceImage.Width, sourceImage.Height, PixelFormat.Format24bppRgb);

            using var graphics = Graphics.FromImage(bitmap);

            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            graphics.Clear(Color.White);
            graphics.DrawImage(sourceImage, new Rectangle(0, 0, sourceImage.Width, sourceImage.Height));

            return bitmap;
        }

        /// <summary>
        /// Encodes into memory with the format's default encoder settings.
        /// </summary>
        private static byte[] encodeBitmap(Image bitmap, ImageFormat format)
        {
            using var stream = new MemoryStream();
            bitmap.Save(stream, format);

            return stream.ToArray();
        }

        /// <summary>
        /// Uses the installed JPEG encoder with an explicit quality; if no such encoder is
        /// registered, it falls back to default JPEG settings and the quality argument has no
        /// effect.
        /// </summary>
        private static byte[] encodeJpeg(Image bitmap, long quality)
        {
            var jpegCodec = ImageCodecInfo.GetImageEncoders()
                .FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);

            if (jpegCodec is null)
                return encodeBitmap(bitmap, ImageFormat.Jpeg);

            using var encoderParameters = new EncoderParameters(1);

            encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);

            using var stream = new MemoryStream();
            bitmap.Save(stream, jpegCodec, encoderParameters);

            return stream.ToArray();
        }

        /// <summary>
        /// Lower-casing makes the mapping case-insensitive; a name with no extension yields
        /// application/octet-stream.
        /// </summary>
        private static string detectMimeTypeFromFileName(string fileName)
        {
            var extension = Path.GetExtension(fileName).ToLowerInvariant();

            return extension switch
            {
                ".jpg" or ".jpeg" => "image/jpeg",
                ".png" => "image/png",
                ".gif" => "image/gif",
                ".webp" => "image/webp",
                ".bmp" => "image/bmp",
                ".tif" or ".tiff" => "image/tiff",
                ".svg" => "image/svg+xml",
                ".ico" => "image/x-icon",
                _ => "application/octet-stream",
            };
        }

        /// <summary>
        /// SVG, ICO and unknown types are rejected; GIF, BMP, TIFF and the other mapped types go on
        /// to loading.
        /// </summary>
        private static bool isExplicitlyUnsupportedMimeType(string mimeType)
        {
            return mimeType == "image/svg+xml"
                   || mimeType == "image/x-icon"
                   || mimeType == "application/octet-stream";
        }
        /// <summary>
        /// Outcome of one encoding attempt: the chosen MIME type, the pixel size and the encoded
        /// bytes.
        /// </summary>
        private readonly record struct PreparedImageBytes(
            string MimeType,
            int Width,
            int Height,
            byte[] Bytes);
        /// <summary>
        /// JPEG quality levels, highest first; lower values give smaller files at the cost of
        /// detail.
        /// </summary>
        private static readonly long[] JpegQualities =
        [
            84L,
            78L,
            70L
        ];
    }
}
