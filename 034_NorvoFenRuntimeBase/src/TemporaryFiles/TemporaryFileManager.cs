using System;
using System.Collections.Generic;
using System.IO;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase.TemporaryFiles
{
    /// <summary>
    /// Owns temporary files that live as long as the program runs (downloaded images that the user
    /// may still import, ...): the files handed in are deleted when the process ends.
    /// </summary>
    public sealed class TemporaryFileManager
    {
        private readonly object _lock = new object();
        private readonly List<FileInfo> _files = new List<FileInfo>();

        private TemporaryFileManager()
        {
            AppDomain.CurrentDomain.ProcessExit += (_, _) => DeleteAll();
        }

        public static TemporaryFileManager Instance { get; } = new TemporaryFileManager();

        /// <summary>The file is deleted at the end of the program.</summary>
        public void Remember(FileInfo file)
        {
            if (file == null) return;
            lock (_lock) _files.Add(file);
        }

        /// <summary>Deletes the remembered files that still exist; a file that can't be deleted is logged.</summary>
        public void DeleteAll()
        {
            FileInfo[] files;
            lock (_lock)
            {
                files = _files.ToArray();
                _files.Clear();
            }

            foreach (var file in files)
            {
                try
                {
                    file.Refresh();
                    if (file.Exists) file.Delete();
                }
                catch (Exception x) when (x is IOException or UnauthorizedAccessException)
                {
                    LogCentral.SafeLogWarn(x, $"Could not delete the temporary file „{file.FullName}“.");
                }
            }
        }
    }
}
