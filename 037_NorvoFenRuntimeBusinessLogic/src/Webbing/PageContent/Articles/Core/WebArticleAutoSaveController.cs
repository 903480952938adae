using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>
/// The automatically saved version of an article's field values, kept in the project's temp folder
/// (<c>temp/autosave/article-&lt;ID&gt;.xml</c>, in the format of the column [FieldValues]) while its edit dialog
/// is open: whether there is one, putting it back into the article, and dropping it.
/// </summary>
public sealed class WebArticleAutoSaveController
{
    public const string AutoSaveFolderName = @"autosave";

    private readonly WebArticle _article;

    public WebArticleAutoSaveController(WebArticle article)
    {
        _article = article ?? throw new ArgumentNullException(nameof(article));
    }

    /// <summary>Whether a saved version exists, and when it was saved.</summary>
    public sealed class RestoreInformation
    {
        public bool CanRestore { get; init; }

        public DateTime? SaveDate { get; init; }
    }

    private FileInfo? filePath
    {
        get
        {
            var folder = _article.WebProject?.BaseFolderPath;
            if (folder == null || _article.IsNew) return null;
            return new FileInfo(Path.Combine(folder.FullName, WebProjectSettingsGeneral.TempFolderName, AutoSaveFolderName,
                $@"article-{_article.ID}.xml"));
        }
    }

    public RestoreInformation GetRestoreInfo()
    {
        var file = filePath;
        return file is { Exists: true }
            ? new RestoreInformation { CanRestore = true, SaveDate = file.LastWriteTime }
            : new RestoreInformation { CanRestore = false };
    }

    /// <summary>Replaces the article's field values by the saved ones (not stored yet); nothing without a saved version.</summary>
    public void Restore()
    {
        var file = filePath;
        if (file is not { Exists: true }) return;
        var values = WebArticle.FromXml(File.ReadAllText(file.FullName));
        _article.RawFieldValues.Clear();
        foreach (var pair in values) _article.RawFieldValues[pair.Key] = pair.Value;
    }

    /// <summary>Drops the saved version.</summary>
    public void Clear()
    {
        var file = filePath;
        if (file is { Exists: true }) file.Delete();
    }
}
