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
    }
}
