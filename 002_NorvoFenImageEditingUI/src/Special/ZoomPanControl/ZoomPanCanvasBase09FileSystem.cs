/*
 * Loads the canvas's content image from a file and saves the cropped result into a folder. Loading
 * remembers the file path, and saving reuses that file's name. The name's extension is switched to
 * .png when the crop result asks for it, or otherwise to the extension FileTypeHelper picks. The
 * name then passes through an optional caller-supplied normalizer, any existing file is
 * overwritten, and the cropped image is disposed afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    public class ZoomPanCanvasBase09FileSystem : ZoomPanCanvasBase08External
    {
        // == Fields section ==================================================

        private string _imageLoadedFromFilePath;

        // == Functions section ===============================================

        public void LoadInMemoryContentImage(string filePath)
        {
            // Checked up front so that a missing file gives a FileNotFoundException naming the
            // path.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("Datei '" + filePath + "' wurde nicht gefunden.");
            }

            InMemoryContentImage = doLoadImage(filePath);
            // Stored only after loading succeeds, so a failed load keeps the previous path.
            _imageLoadedFromFilePath = filePath;
        }

        // == Delegate types section ========================================

        public delegate string NormalizeImageFileNameDelegate(string fileName);

        // == Functions section ===============================================

        public string SaveCroppedImage(string folderPath, NormalizeImageFileNameDelegate normalizeImageFileName, bool useEmbeddedColorManagement)
        {
            // Overload that discards the transformation XML.
            return SaveCroppedImage(folderPath, normalizeImageFileName, out _, useEmbeddedColorManagement);
        }

        [SuppressMessage("Major Code Smell", "S1125:Boolean literals should not be redundant", Justification = "Nötig ecause of serializer")]
        [SuppressMessage("Sonar", "S1125:Boolean literals should not be redundant", Justification = "Nötig ecause of serializer")]
        [SuppressMessage("Code Smell", "S1066:Collapsible \"if\" statements should be merged", Justification = "Nötig ecause of serializer")]
        public string SaveCroppedImage(string folderPath, NormalizeImageFileNameDelegate normalizeImageFileName, out string transformationXml,
            bool useEmbeddedColorManagement)
        {
            // Empty as well as null paths throw ArgumentNullException.
            if (string.IsNullOrEmpty(folderPath))
            {
                throw new ArgumentNullException(nameof(folderPath));
            }

            var dir = new DirectoryInfo(folderPath);
            if (!dir.Exists)
            {
                throw new Exception("Ordner '" + folderPath + "' wurde nicht gefunden.");
            }

            // These locals carry results out of the lambda, because C# does not allow an out
            // parameter to be used inside a lambda. They are copied out after Protect returns and
            // stay null if the body does not finish.
            string result = null;
            string localTransformationXml = null;

            ImageExceptionProtector.Protect(() =>
                                            {
                                                var croppedImage = GetCroppedImage(out var wantPng, out localTransformationXml, useEmbeddedColorManagement);

                                                try
                                                {
                                                    // If no file was ever loaded, for example when the
                                                    // image was set directly, the file is named "image"
                                                    // and only the extension step shapes it.
                                                    string fileName = Path.GetFileName(_imageLoadedFromFilePath) ?? "image";

                                                    if (wantPng)
                                                    {
                                                        fileName = Path.ChangeExtension(fileName, ".png");
                                                    }
                                                    else
                                                    {
                                                        // The current extension is mapped through
                                                        // FileTypeHelper.GetBestWebTypeForFileType.
                                                        string normalizedExtension = normalizeExtension(Path.GetExtension(fileName));
                                                        fileName = Path.ChangeExtension(fileName, normalizedExtension);
                                                    }

                                                    // Example: a file loaded as photo.jpg with wantPng
                                                    // true becomes photo.png. A null normalizer keeps
                                                    // the name unchanged.
                                                    var fi = new FileInfo(Path.Combine(dir.FullName, normalizeImageFileName == null ? fileName : normalizeImageFileName(fileName)));

                                                    // An existing file with that name is deleted first,
                                                    // so saving replaces it.
                                                    if (fi.Exists)
                                                    {
                                                        fi.Delete();
                                                    }

                                                    CoreImageHelper.SaveImage(croppedImage, fi.FullName);

                                                    result = fi.FullName;
                                                }
                                                finally
                                                {
                                                    // Disposed even when naming or saving throws; the
                                                    // caller gets only the path.
                                                    croppedImage?.Dispose();
                                                }
                                            }
            );

            transformationXml = localTransformationXml;

            return result;
        }

        private static string normalizeExtension(string ext)
        {
            return FileTypeHelper.GetBestWebTypeForFileType(ext);
        }

        private static Image doLoadImage(string filePath)
        {
            try
            {
                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (var br = new BinaryReader(fs))
                    {
                        // The whole file is copied into memory and the image is decoded from a
                        // MemoryStream. This lets the file stream close when the using blocks end,
                        // while GDI+ keeps the memory stream it needs for the image's lifetime.
                        var bytes = new byte[fs.Length];

                        br.Read(bytes, 0, (int) fs.Length);
                        var ms = new MemoryStream(bytes);
                        return Image.FromStream(ms);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown with the same message, the original exception as the inner one, and the
                // path added to Data under the "File path" key.
                throw new Exception(ex.Message, ex)
                    {
                        Data = { ["File path"] = filePath }
                    }
                    ;
            }
        }
    }
}
