/*
 * Derives folders from the entry assembly's file location: a logging subfolder beside it, and a
 * packaging folder six levels up under Bin\Packaging.
 */
using System.Reflection;
using ZetaShortPaths;

namespace NorvoFen.AdHocWebserver.App;

public static class FolderHelper
{
    private static FileInfo ExecutableFolderPath =>
        new(Assembly.GetEntryAssembly()?.Location ?? string.Empty);

    public static DirectoryInfo LoggingBaseFolderPath =>
        ExecutableFolderPath.Directory!.CombineDirectory("logging");

    public static DirectoryInfo PackagingFolderPath =>
        ExecutableFolderPath.Directory!.CombineDirectory("..\\..\\..\\..\\..\\..\\Bin\\Packaging\\");
}
