using System.IO;

namespace NorvoFen.RuntimeBase.TemporaryFiles
{
    /// <summary>
    /// Writes content to a file in a new folder of its own below the temporary folder; the file keeps
    /// the extension of the name given (image loaders tell the format by it). The file stays for the
    /// program's session (<see cref="TemporaryFileManager"/> deletes it at the end).
    /// </summary>
    public static class TemporaryFileInTemporaryFolderHelper
    {
        /// <summary>The full path of the new file holding <paramref name="content"/>.</summary>
        public static string CreateFromContentWithExtension(byte[] content, string fileName)
        {
            var folder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString(@"N"));
            Directory.CreateDirectory(folder);

            var name = string.IsNullOrEmpty(fileName) ? null : Path.GetFileName(fileName);
            var file = new FileInfo(Path.Combine(folder, string.IsNullOrEmpty(name) ? @"file.tmp" : name));
            File.WriteAllBytes(file.FullName, content ?? new byte[0]);

            TemporaryFileManager.Instance.Remember(file);
            return file.FullName;
        }
    }
}
