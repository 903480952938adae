/*
 * Copies directory trees recursively with per-file and per-folder filter callbacks, and tests
 * files and folders for the hidden or system attribute so FileEngine can skip them.
 */
using ZetaShortPaths;

namespace SyvaZa.Runtime.Protocols.FileProtocol;

internal static class FileHelper
{
  /// <summary>
  /// Copies the folder's own files first, then recurses into subfolders. Each callback receives
  /// source and destination full paths and returns false to skip; a null callback copies
  /// everything. Existing destination files are overwritten.
  /// </summary>
  public static void CopyFolderTree(
    DirectoryInfo sourceFolderPath, DirectoryInfo destinationFolderPath, Func<string, string, bool>? onCopyFileAction,
    Func<string, string, bool>? onCopyDirectoryAction)
  {
    DirectoryInfo destinationDirectory = destinationFolderPath;

    destinationDirectory.CheckCreate();

    // Copy all files in the source directory
    FileInfo[] files = sourceFolderPath.GetFiles();
    foreach (FileInfo file in files)
    {
      string fileName = file.Name;
      FileInfo destinationFile = new FileInfo(ZspPathHelper.Combine(destinationDirectory.FullName, fileName));
      if (onCopyFileAction == null || onCopyFileAction(file.FullName, destinationFile.FullName))
      {
        File.Copy(file.FullName, destinationFile.FullName, true);
      }
    }

    // Recursively copy subdirectories
    DirectoryInfo[] subDirectories = sourceFolderPath.GetDirectories();
    foreach (DirectoryInfo subDirectory in subDirectories)
    {
      // Strips the source prefix: source C:\src with subfolder C:\src\img gives \img, which is
      // then combined with the destination.
      string subDirectoryPath = subDirectory.FullName.Substring(sourceFolderPath.FullName.Length);
      DirectoryInfo destinationPath = new DirectoryInfo(ZspPathHelper.Combine(destinationDirectory.FullName, subDirectoryPath));
      if (onCopyDirectoryAction == null || onCopyDirectoryAction(subDirectory.FullName, destinationPath.FullName))
      {
        CopyFolderTree(subDirectory, destinationPath, onCopyFileAction, onCopyDirectoryAction);
      }
    }
  }


  /// <summary>
  /// Null or missing entries give false; the Hidden or System attribute gives true.
  /// </summary>
  public static bool IsSystemOrHiddenFile(this FileInfo? filePath, params string[] additionalSubStringsToMatch)
  {
    if (filePath == null || !filePath.Exists)
    {
      return false;
    }
    FileAttributes attributes = filePath.Attributes;
    if ((attributes & FileAttributes.Hidden) != 0 || (attributes & FileAttributes.System) != 0)
    {
      return true;
    }
    if (isSubStringMatch(additionalSubStringsToMatch, filePath.FullName))
    {
      return true;
    }
    return false;
  }
  public static bool IsSystemOrHiddenFolder(DirectoryInfo? folderPath, params string[] additionalSubStringsToMatch)
  {
    if (folderPath == null || !folderPath.Exists)
    {
      return false;
    }
    FileAttributes attributes = folderPath.Attributes;
    if ((attributes & FileAttributes.Hidden) != 0 || (attributes & FileAttributes.System) != 0)
    {
      return true;
    }
    if (isSubStringMatch(additionalSubStringsToMatch, folderPath.FullName))
    {
      return true;
    }
    return false;
  }

  /// <summary>
  /// Matches only when an entry equals the whole path, ignoring case; with no extra strings passed,
  /// as in FileEngine, this is always false and only the attributes decide.
  /// </summary>
  private static bool isSubStringMatch(ICollection<string>? substrings, string name)
  {
    return substrings != null && substrings.Count > 0 && !String.IsNullOrEmpty(name) && substrings.Any(substring => String.Compare(substring, name, StringComparison.OrdinalIgnoreCase) == 0);
  }
}
