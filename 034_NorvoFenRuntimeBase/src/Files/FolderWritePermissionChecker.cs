using System;
using System.IO;

namespace NorvoFen.RuntimeBase.Files
{
    /// <summary>
    /// Whether the current user may write into a folder: tried by creating and deleting a small
    /// file in it (the access rules alone do not tell about virtualization or read-only media).
    /// </summary>
    public static class FolderWritePermissionChecker
    {
        public static bool HasUserWritePermissions(DirectoryInfo folderPath)
        {
            if (folderPath == null) throw new ArgumentNullException(nameof(folderPath));
            if (!folderPath.Exists) return false;

            var probeFilePath = Path.Combine(folderPath.FullName, $".write-probe-{Guid.NewGuid():N}.tmp");
            try
            {
                using (new FileStream(probeFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
