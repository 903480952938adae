using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase.Images.Compression
{
    /// <summary>
    /// Makes the images of a folder smaller: PNG images are written anew without their extra data
    /// (lossless); with Lossy, JPEG images are encoded anew at a web quality. A file is only
    /// replaced when the new one is smaller; animated GIFs and other files stay as they are.
    /// </summary>
    public static class ImageCompressor
    {
        private const long LossyJpegQuality = 80L;

        public static void CompressImagesInFolder(ImageInFolderCompressorInput input)
        {
            if (input?.FolderPath == null || !input.FolderPath.Exists) return;

            var files = input.FolderPath.EnumerateFiles(@"*", SearchOption.AllDirectories)
                .Where(f => f.Extension.Equals(@".png", StringComparison.OrdinalIgnoreCase) ||
                            (input.Lossy && (f.Extension.Equals(@".jpg", StringComparison.OrdinalIgnoreCase) ||
                                             f.Extension.Equals(@".jpeg", StringComparison.OrdinalIgnoreCase))))
                .ToList();

            foreach (var file in files)
            {
                input.Cancelable?.CheckThrowCancel(file.FullName);

                try
                {
                    compressFile(file, input.Lossy);
                }
                catch (Exception x) when (x is IOException or UnauthorizedAccessException or ArgumentException or ExternalException)
                {
                    LogCentral.SafeLogWarn(x, $"Could not compress the image „{file.FullName}“.");
                    input.Message?.AppendLine($"{file.FullName}: {x.Message}");
                }
            }
        }

        private static void compressFile(FileInfo file, bool lossy)
        {
            var isPng = file.Extension.Equals(@".png", StringComparison.OrdinalIgnoreCase);
            var temporary = file.FullName + @".compressing";

            try
            {
                using (var stream = new MemoryStream(File.ReadAllBytes(file.FullName)))
                using (var image = Image.FromStream(stream))
                {
                    if (isPng)
                    {
                        image.Save(temporary, ImageFormat.Png);
                    }
                    else
                    {
                        var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        using var parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(Encoder.Quality, LossyJpegQuality);
                        image.Save(temporary, codec, parameters);
                    }
                }

                var compressed = new FileInfo(temporary);
                if (compressed.Length < file.Length)
                {
                    File.Copy(temporary, file.FullName, true);
                }
            }
            finally
            {
                if (File.Exists(temporary)) File.Delete(temporary);
            }
        }
    }
}
