using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace NorvoFen.RuntimeBase.Images
{
    /// <summary>
    /// What kind of image a file is and what the program can do with it. WebP images are known by
    /// their RIFF header; their size is read from it without decoding the picture.
    /// </summary>
    public static class ProducerImageHelper
    {
        /// <summary>
        /// The extensions of the pixel image files that can be imported as image assets.
        /// </summary>
        public static readonly string[] ImportableRasterImageExtensions =
        {
            @".jpg", @".jpeg", @".png", @".gif", @".bmp", @".webp",
        };

        private static readonly string[] _svgExtensions = { @".svg" };

        public static bool IsWebPImageFilePath(string filePath)
        {
            return !string.IsNullOrEmpty(filePath) &&
                   string.Equals(Path.GetExtension(filePath), @".webp", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the file is a WebP image whose header can be read (a lossy, lossless or
        /// extended WebP file).
        /// </summary>
        public static bool CanProcessWebPImageFilePath(string filePath)
        {
            return IsWebPImageFilePath(filePath) && TryGetWebPImageDimensions(filePath, out _);
        }

        /// <summary>
        /// True when the file is an image the program processes: an importable pixel image, or an SVG
        /// image where SVG is allowed. onlyConsiderConfigured keeps to the configured extensions
        /// without looking into the file.
        /// </summary>
        public static bool IsProcessableImageFilePath(string filePath, bool allowSvg = false, bool onlyConsiderConfigured = false)
        {
            if (string.IsNullOrEmpty(filePath)) return false;

            var extension = Path.GetExtension(filePath);
            if (allowSvg && _svgExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase)) return true;
            if (!ImportableRasterImageExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase)) return false;

            return onlyConsiderConfigured || !IsWebPImageFilePath(filePath) || CanProcessWebPImageFilePath(filePath);
        }

        public static bool TryGetWebPImageDimensions(FileInfo file, out Size size)
        {
            return TryGetWebPImageDimensions(file?.FullName, out size);
        }

        /// <summary>
        /// The width and height a WebP file states in its header; false for other or damaged files.
        /// </summary>
        public static bool TryGetWebPImageDimensions(string filePath, out Size size)
        {
            size = Size.Empty;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return false;

            try
            {
                var header = new byte[30];
                int read;
                using (var stream = File.OpenRead(filePath))
                {
                    read = stream.Read(header, 0, header.Length);
                }

                if (read < 30 || ascii(header, 0) != @"RIFF" || ascii(header, 8) != @"WEBP") return false;

                switch (ascii(header, 12))
                {
                    case @"VP8 ":
                        // Lossy: key frame start code, then 14-bit width and height.
                        if (header[23] != 0x9d || header[24] != 0x01 || header[25] != 0x2a) return false;
                        size = new Size((header[26] | (header[27] << 8)) & 0x3fff, (header[28] | (header[29] << 8)) & 0x3fff);
                        break;
                    case @"VP8L":
                        // Lossless: signature byte, then 14 bits each of width-1 and height-1.
                        if (header[20] != 0x2f) return false;
                        var bits = header[21] | (header[22] << 8) | (header[23] << 16) | (header[24] << 24);
                        size = new Size((bits & 0x3fff) + 1, ((bits >> 14) & 0x3fff) + 1);
                        break;
                    case @"VP8X":
                        // Extended: 24 bits each of canvas width-1 and height-1.
                        size = new Size(
                            (header[24] | (header[25] << 8) | (header[26] << 16)) + 1,
                            (header[27] | (header[28] << 8) | (header[29] << 16)) + 1);
                        break;
                    default:
                        return false;
                }

                return size.Width > 0 && size.Height > 0;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static string ascii(byte[] bytes, int offset)
        {
            return new string(bytes.Skip(offset).Take(4).Select(b => (char)b).ToArray());
        }
    
        /// <summary>
        /// The width and height of an image file: WebP from its header, others as the image states
        /// them; empty when the file is no readable image.
        /// </summary>
        public static Size GetImageDimensionsIntelli(FileInfo file)
        {
            if (file == null || !file.Exists) return Size.Empty;
            if (IsWebPImageFilePath(file.FullName)) return TryGetWebPImageDimensions(file, out var webPSize) ? webPSize : Size.Empty;

            try
            {
                return Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions(file);
            }
            catch (Exception x) when (x is ArgumentException or IOException or OutOfMemoryException)
            {
                return Size.Empty;
            }
        }

        /// <summary>
        /// The web image type (file extension) a file of the given type is best stored as: JPEG and
        /// PNG, GIF and WebP stay, photos in other formats (TIFF) become JPEG, everything else PNG.
        /// </summary>
        public static string GetBestWebTypeForFileType(string extension)
        {
            var normalized = (extension ?? string.Empty).Trim().ToLowerInvariant();
            if (normalized.Length > 0 && normalized[0] != '.') normalized = @"." + normalized;

            switch (normalized)
            {
                case @".jpg":
                case @".jpeg":
                case @".jpe":
                case @".png":
                case @".gif":
                case @".webp":
                    return normalized;
                case @".tif":
                case @".tiff":
                case @".jfif":
                    return @".jpg";
                default:
                    return @".png";
            }
        }

        /// <summary>
        /// True when the image has to be stored as PNG to keep its transparency: the output is
        /// asked to be transparent, or the preferred type can't hold transparency (JPEG) while the
        /// image has transparent pixels.
        /// </summary>
        public static bool ShouldUsePngForTransparency(Image image, string preferredExtension, bool forceTransparentOutput)
        {
            if (forceTransparentOutput) return true;
            if (image == null) return false;

            var extension = (preferredExtension ?? string.Empty).ToLowerInvariant();
            if (extension is @".png" or @".gif" or @".webp") return false;
            if (!Image.IsAlphaPixelFormat(image.PixelFormat)) return false;

            using var bitmap = new Bitmap(image);
            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    if (bitmap.GetPixel(x, y).A < 255) return true;
                }
            }

            return false;
        }
}
}
