using System;
using System.Globalization;
using System.IO;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.Images.Usage
{
    /// <summary>
    /// One row of the orphaned images grid: the image asset and the data of its original file
    /// (the file that the preview shows and Open starts). The grid columns bind to the properties
    /// by name.
    /// </summary>
    public sealed class OrphanedImageAssetModel
    {
        public OrphanedImageAssetModel(WebImageAsset image)
        {
            Image = image;
            var path = image.GetFilePath(ImageFileVersion.InOriginalSize);
            var file = path == null ? null : new FileInfo(path);
            FileExists = file is { Exists: true };
            FileSize = FileExists ? file!.Length : 0;
            FileChangeDate = FileExists ? file!.LastWriteTime : DateTime.MinValue;
        }

        public WebImageAsset Image { get; }

        /// <summary>The album (category) of the image.</summary>
        public string VisualPath => Image.CategoryName ?? string.Empty;

        public string Name => Image.Name ?? string.Empty;

        public bool FileExists { get; }

        public long FileSize { get; }

        public DateTime FileChangeDate { get; }

        public string FormattedFileChangeDate => FileExists ? FileChangeDate.ToString("g", CultureInfo.CurrentCulture) : string.Empty;

        public string PrintableFileSize
        {
            get
            {
                double size = FileSize;
                string[] units = { "Bytes", "KB", "MB", "GB" };
                var unit = 0;
                while (size >= 1024 && unit < units.Length - 1)
                {
                    size /= 1024;
                    unit++;
                }

                return unit == 0 ? $"{size:0} {units[unit]}" : $"{size:0.#} {units[unit]}";
            }
        }
    }

    public static class OrphanedImageAssetModelExtensions
    {
        public static OrphanedImageAssetModel ToViewModel(this WebImageAsset image) => new OrphanedImageAssetModel(image);
    }
}
