using Zeta.VoyagerLibrary.Core.Common.IO.Compression;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>Installs a downloaded widget package (a zip of the style's folder) into its folder.</summary>
public static class WidgetPackageStorageCoordinator
{
    /// <summary>
    /// Unpacks the package into a new folder beside the target, checks that it holds a widget.json,
    /// then replaces the target folder with it; a package without widget.json leaves the installed
    /// widget as it was and throws.
    /// </summary>
    public static void Install(byte[]? contentBytes, DirectoryInfo targetFolderPath)
    {
        if (contentBytes == null || contentBytes.Length == 0) throw new ArgumentException("Das Widget-Paket ist leer.", nameof(contentBytes));
        if (targetFolderPath == null) throw new ArgumentNullException(nameof(targetFolderPath));

        var staging = new DirectoryInfo(targetFolderPath.FullName.TrimEnd(Path.DirectorySeparatorChar) + ".installing-" + Guid.NewGuid().ToString("N"));
        try
        {
            DecompressionHelper.DecompressFiles(contentBytes, staging.FullName);
            if (!File.Exists(Path.Combine(staging.FullName, WebArticleStyle.JsonFileName)))
            {
                throw new InvalidOperationException($"Das Widget-Paket für „{targetFolderPath.Name}“ enthält keine {WebArticleStyle.JsonFileName}.");
            }

            if (Directory.Exists(targetFolderPath.FullName)) Directory.Delete(targetFolderPath.FullName, true);
            Directory.Move(staging.FullName, targetFolderPath.FullName);
        }
        finally
        {
            if (Directory.Exists(staging.FullName)) Directory.Delete(staging.FullName, true);
        }
    }
}
