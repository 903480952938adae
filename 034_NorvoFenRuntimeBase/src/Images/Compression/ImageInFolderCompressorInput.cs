using System.IO;
using System.Text;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBase.Images.Compression
{
    /// <summary>
    /// What ImageCompressor.CompressImagesInFolder works on.
    /// </summary>
    public sealed class ImageInFolderCompressorInput
    {
        /// <summary>
        /// The folder whose images (with those of its sub folders) are compressed.
        /// </summary>
        public DirectoryInfo FolderPath { get; init; }

        /// <summary>
        /// Where the files that could not be compressed are reported, one line each; stays empty
        /// when all went well.
        /// </summary>
        public StringBuilder Message { get; init; }

        /// <summary>
        /// Whether quality may be given up for size (JPEG images are encoded anew).
        /// </summary>
        public bool Lossy { get; init; }

        public Cancelable Cancelable { get; init; }

        /// <summary>
        /// The folder of the program's image compression tools, where installed.
        /// </summary>
        public DirectoryInfo ToolsFolderPath { get; init; }
    }
}
