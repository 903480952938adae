// Stand-in for ZetaShortPaths.DirectoryInfoExtensions (the maker's path library): folder checks
// called in static form; the extension method form is ZspExtensions.IsEmpty.
namespace ZetaShortPaths;

public static class DirectoryInfoExtensions
{
    /// <summary>Whether the folder holds neither files nor folders.</summary>
    public static bool IsEmpty(DirectoryInfo folder) => ZspExtensions.IsEmpty(folder);
}
