/*
 * Builds the four display strings for an image file: type, pixel dimensions, formatted size and
 * date. The values come either from an item info provider or from reading a file path on disk.
 */
using System;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    public class ImageFileInformation
    {
        public string Type { get; set; }
        public string Dimensions { get; set; }
        public string Size { get; set; }
        public string Date { get; set; }
    }

    public static class ImageFileInformationHelper
    {
        /// <summary>
        /// Type is the uppercased extension with surrounding dots trimmed, so .jpg becomes JPG, or
        /// null when the provider has no extension. Date uses the current culture's short date and
        /// short time pattern.
        /// </summary>
        public static ImageFileInformation GetInformation(IImageListViewItemInfoProvider infoProvider)
        {
            return new ImageFileInformation
            {
                Type = infoProvider.FileExtension?.ToUpperInvariant().Trim('.'),
                Dimensions = $"{infoProvider.PixelWidth}x{infoProvider.PixelHeight}",
                Size = FormatSize(infoProvider.FileSize),
                Date = infoProvider.FileDate.ToString("g")
            };
        }

        public static ImageFileInformation GetInformation(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            var fi = new ImageFileInformation
            {
                Type = ZspPathHelper.GetExtension(filePath)?.ToUpperInvariant().Trim('.'),
            };
            // For a path that does not exist, only Type is set; Dimensions, Size and Date stay
            // null.
            if (System.IO.File.Exists(filePath))
            {
                var dims = ImageHelper.GetImageDimensions(filePath);
                fi.Dimensions = $"{dims.Width}x{dims.Height}";
                fi.Size = FormatSize(ZspIOHelper.GetFileLength(filePath));
                fi.Date = new System.IO.FileInfo(filePath).LastWriteTime.ToString("g");
            }

            return fi;
        }

        internal static string FormatSize(long length)
        {
            // The callback rounds d per rounding category and throws on any unlisted category. For
            // the two low categories, d is rounded to a whole number and then to the nearest ten,
            // never below 1: 123.4 gives 120, 3 gives 1, and 125 gives 120 because Math.Round
            // rounds halves to even.
            var str = length.FormatFileSize((d, type, i) =>
            {
                switch (type)
                {
                    case StringHelper.RoundType.File_00:
                    case StringHelper.RoundType.File_Low:
                        return Math.Max((Math.Round((float)(ulong)Math.Round(d, 0) / 10) * 10), 1);
                    case StringHelper.RoundType.File_2stel:
                        return Math.Round(d, 1);
                    case StringHelper.RoundType.File_High:
                    case StringHelper.RoundType.File_Big:
                        return Math.Round(d, 2);
                    default:
                        throw new ArgumentOutOfRangeException(nameof(type));
                }
            });
            return str;
        }
    }
}
