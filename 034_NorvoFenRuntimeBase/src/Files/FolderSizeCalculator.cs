using System;
using System.IO;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBase.Files
{
    /// <summary>
    /// The size of a folder's files (e.g. of the media a backup would take): all files at any depth;
    /// a folder or file that can't be read counts as nothing. A missing folder has size 0.
    /// </summary>
    public static class FolderSizeCalculator
    {
        public static long CalculateSizeOfFolder(string folderPath, CancellationToken cancellationToken)
        {
            return calculate(folderPath, cancellationToken.ThrowIfCancellationRequested);
        }

        public static long CalculateSizeOfFolder(string folderPath, Cancelable cancelable)
        {
            return calculate(folderPath, () => cancelable?.CheckThrowCancel());
        }

        private static long calculate(string folderPath, Action checkCancel)
        {
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath)) return 0;

            long size = 0;
            foreach (var file in enumerate(new DirectoryInfo(folderPath)))
            {
                checkCancel();
                try
                {
                    size += file.Length;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            return size;
        }

        private static System.Collections.Generic.IEnumerable<FileInfo> enumerate(DirectoryInfo folder)
        {
            FileInfo[] files;
            DirectoryInfo[] folders;
            try
            {
                files = folder.GetFiles();
                folders = folder.GetDirectories();
            }
            catch (Exception x) when (x is IOException || x is UnauthorizedAccessException)
            {
                yield break;
            }

            foreach (var file in files) yield return file;
            foreach (var sub in folders)
            {
                foreach (var file in enumerate(sub)) yield return file;
            }
        }
    }
}
