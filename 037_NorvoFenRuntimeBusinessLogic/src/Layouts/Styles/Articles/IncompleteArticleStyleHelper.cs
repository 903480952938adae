namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>Whether an article style (widget) has to be downloaded (again) before it can be used.</summary>
public static class IncompleteArticleStyleHelper
{
    /// <summary>A style folder without widget.json or without any HTML template.</summary>
    public static bool IsArticleStyleIncomplete(DirectoryInfo? folderPath) =>
        folderPath != null &&
        (!File.Exists(Path.Combine(folderPath.FullName, WebArticleStyle.JsonFileName)) ||
         !Directory.Exists(folderPath.FullName) || folderPath.GetFiles("*.html").Length == 0);

    public static bool IsArticleStyleIncomplete(WebArticleStyle? style) =>
        style?.LoadedFromJsonFolderPath != null && IsArticleStyleIncomplete(new DirectoryInfo(style.LoadedFromJsonFolderPath));
}
