using System;
using System.IO;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase.TemporaryFiles
{
    /// <summary>
    /// A file of the given name in a new folder of its own below the temporary folder, so that the
    /// name stays as it is; the folder and the file are deleted on Dispose.
    /// </summary>
    public sealed class TemporaryFileInTemporaryFolder : IDisposable
    {
        private readonly string _folderPath;

        public TemporaryFileInTemporaryFolder(string fileName)
        {
            _folderPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(@"N"));
            Directory.CreateDirectory(_folderPath);
            FilePath = new FileInfo(Path.Combine(_folderPath, Path.GetFileName(string.IsNullOrEmpty(fileName) ? @"file.tmp" : fileName)));
        }

        public FileInfo FilePath { get; }

        public void Dispose()
        {
            try
            {
                if (Directory.Exists(_folderPath)) Directory.Delete(_folderPath, true);
            }
            catch (Exception x) when (x is IOException or UnauthorizedAccessException)
            {
                LogCentral.SafeLogWarn(x, $"Could not delete the temporary folder „{_folderPath}“.");
            }
        }
    }
}
