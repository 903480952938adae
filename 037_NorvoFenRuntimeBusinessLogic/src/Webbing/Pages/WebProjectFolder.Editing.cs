namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebProjectFolder
{
    public const string AddNewArticleOnNewPageKey = @"addNewArticleOnNewPage";

    /// <summary>A new page of this project folder gets an article (a name/value setting of the folder; on when not set).</summary>
    public bool ProjectFolderAddNewArticleOnNewPage
    {
        get => !DynamicSettings.TryGetValue(AddNewArticleOnNewPageKey, out var value) || !string.Equals(value, @"false", StringComparison.OrdinalIgnoreCase);
        set => DynamicSettings[AddNewArticleOnNewPageKey] = value ? @"true" : @"false";
    }
}
