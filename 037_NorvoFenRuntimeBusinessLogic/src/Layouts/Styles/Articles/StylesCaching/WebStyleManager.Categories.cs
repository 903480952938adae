using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

public sealed partial class WebStyleManager
{
    /// <summary>The name of the entry that lists the styles of all categories.</summary>
    public static string AllCategoryName => @"Alle";

    private WebStyleRootCategoryCollection? _categories;

    private string categoriesFilePath =>
        Path.Combine(_project.BaseFolderPath!.FullName, FolderScopeSearchHelper.ProjectArticleStylesFolderName, WebStyleCategoriesStorage.FileName);

    /// <summary>The categories of the project's styles (see <see cref="WebStyleCategoriesStorage"/>), read once until <see cref="ClearCache"/>.</summary>
    public WebStyleRootCategoryCollection GetCategories() =>
        _categories ??= WebStyleCategoriesStorage.Read(new[]
        {
            categoriesFilePath,
            _project.Context.GlobalFolderEnvironment?.FolderStorageManager?.WidgetsFolder is { } widgets ? Path.Combine(widgets.FullName, WebStyleCategoriesStorage.FileName) : null,
        }, GetAllArticleStyles());

    /// <summary>Keeps these categories (in this order) for the project.</summary>
    public void SetCategories(IEnumerable<WebStyleRootCategory> categories)
    {
        var list = categories.ToList();
        for (var i = 0; i < list.Count; i++) list[i].OrderPosition = i;
        WebStyleCategoriesStorage.Write(categoriesFilePath, list);
        _categories = null;
    }
}
