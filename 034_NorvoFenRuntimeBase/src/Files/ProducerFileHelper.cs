using System;
using System.IO;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase.Files
{
    public static class ProducerFileHelper
    {
        /// <summary>
        /// Deletes the files and sub folders of the folder and keeps the folder; what can't be
        /// deleted (in use, no access) is logged and left.
        /// </summary>
        public static void SafeDeleteDirectoryContents(DirectoryInfo folder)
        {
            if (folder == null) return;

            SafeDeleteDirectoryContents(folder.FullName);
            folder.Refresh();
        }

        public static void SafeDeleteDirectoryContents(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath)) return;

            foreach (var file in Directory.GetFiles(folderPath))
            {
                try
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch (Exception x) when (x is IOException or UnauthorizedAccessException)
                {
                    LogCentral.SafeLogWarn(x, $"Could not delete the file „{file}“.");
                }
            }

            foreach (var folder in Directory.GetDirectories(folderPath))
            {
                SafeDeleteDirectoryContents(folder);

                try
                {
                    Directory.Delete(folder, false);
                }
                catch (Exception x) when (x is IOException or UnauthorizedAccessException)
                {
                    LogCentral.SafeLogWarn(x, $"Could not delete the folder „{folder}“.");
                }
            }
        }

        /// <summary>
        /// True when the text is a local or network file path (not a URL).
        /// </summary>
        public static bool IsFilePath(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return false;

            text = text.Trim();
            return Regex.IsMatch(text, @"^[a-zA-Z]:[\\/]") ||
                   text.StartsWith(@"\\", StringComparison.Ordinal) ||
                   (text.StartsWith(@"/", StringComparison.Ordinal) && !text.StartsWith(@"//", StringComparison.Ordinal));
        }

        /// <summary>
        /// The full path of a folder in the parent folder that does not exist yet: the desired name,
        /// else the name with " (2)", " (3)", ... appended.
        /// </summary>
        public static string GetUniqueFolderNameInFolder(string parentFolderPath, string desiredName)
        {
            var name = string.IsNullOrWhiteSpace(desiredName) ? @"New folder" : desiredName.Trim();
            var path = Path.Combine(parentFolderPath, name);

            for (var index = 2; Directory.Exists(path) || File.Exists(path); index++)
            {
                path = Path.Combine(parentFolderPath, $@"{name} ({index})");
            }

            return path;
        }

        /// <summary>
        /// Copies the folder with all its sub folders and files into the destination folder
        /// (created where missing; existing files are overwritten). The events sink, where it decides
        /// (ICopyFileEventsSink2), can skip folders and files, and hears the progress
        /// (ICopyFileEventsSink).
        /// </summary>
        public static void CopyFolderTree(string sourceFolderPath, string destinationFolderPath, object eventsSink = null)
        {
            var totalBytes = 0L;
            copyFolder(new DirectoryInfo(sourceFolderPath), new DirectoryInfo(destinationFolderPath), eventsSink, ref totalBytes);
        }

        private static void copyFolder(DirectoryInfo source, DirectoryInfo destination, object eventsSink, ref long totalBytes)
        {
            if (eventsSink is ICopyFileEventsSink2 decider && !decider.OnProgressFolder(source, destination)) return;

            destination.Create();

            foreach (var file in source.GetFiles())
            {
                var target = new FileInfo(Path.Combine(destination.FullName, file.Name));
                if (eventsSink is ICopyFileEventsSink2 fileDecider && !fileDecider.OnProgressFile(file, target)) continue;

                file.CopyTo(target.FullName, true);
                totalBytes += file.Length;

                (eventsSink as ICopyFileEventsSink)?.OnProgress(file.FullName, (int)Math.Min(int.MaxValue, totalBytes));
            }

            foreach (var folder in source.GetDirectories())
            {
                copyFolder(folder, new DirectoryInfo(Path.Combine(destination.FullName, folder.Name)), eventsSink, ref totalBytes);
            }
        }
    }
}
