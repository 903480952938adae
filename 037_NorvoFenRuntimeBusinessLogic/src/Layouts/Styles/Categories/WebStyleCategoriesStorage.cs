using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

/// <summary>
/// The categories of a project's article styles: <c>&lt;project&gt;/article-styles/categories.json</c> once they
/// were set for the project, else the user's <c>WidgetsFolder/categories.json</c> (downloaded with the widgets; see
/// <see cref="WebStyleRootCategoryCollection"/>); categories that styles name and the file
/// lacks (or all, without a file) are added from the styles' "rootCategory"/"childCategory", after the
/// listed ones, with their internal name as UI name. Without any, one default category "Allgemein".
/// </summary>
public static class WebStyleCategoriesStorage
{
    public const string FileName = @"categories.json";

    /// <summary>The categories of the first file that is there (the project's, then the user's downloaded ones), completed from the styles.</summary>
    public static WebStyleRootCategoryCollection Read(IEnumerable<string?> filePaths, IEnumerable<WebArticleStyle> styles)
    {
        var result = new WebStyleRootCategoryCollection();
        var paths = filePaths.ToList();
        var index = paths.FindIndex(p => p != null && File.Exists(p));
        if (index >= 0)
        {
            result.LoadFromJsonFile(new FileInfo(paths[index]!));
            // The first file is the project's own.
            if (index == 0)
                foreach (var category in result) category.Scope = FolderScope.Project;
        }

        var position = result.Count == 0 ? 0 : result.Max(c => c.OrderPosition) + 1;
        foreach (var style in styles.Where(s => !string.IsNullOrWhiteSpace(s.RootCategoryInternalName)))
        {
            var root = result.GetByInternalName(style.RootCategoryInternalName);
            if (root == null)
            {
                root = new WebStyleRootCategory { InternalName = style.RootCategoryInternalName, UIName = style.RootCategoryInternalName, OrderPosition = position++ };
                result.Add(root);
            }

            if (!string.IsNullOrWhiteSpace(style.ChildCategoryInternalName) && root.ChildCategories.GetByInternalName(style.ChildCategoryInternalName) == null)
            {
                root.ChildCategories.Add(new WebStyleChildCategory
                {
                    InternalName = style.ChildCategoryInternalName, UIName = style.ChildCategoryInternalName, OrderPosition = root.ChildCategories.Count,
                });
            }
        }

        if (result.Count == 0)
        {
            result.Add(new WebStyleRootCategory { InternalName = @"general", UIName = WebStyleRootCategory.DefaultName, IsDefaultCategory = true });
        }

        result.Sort();
        foreach (var root in result) root.ChildCategories.Sort();
        return result;
    }

    public static void Write(string filePath, IEnumerable<WebStyleRootCategory> categories) =>
        new WebStyleRootCategoryCollection(categories).StoreToJsonFile(new FileInfo(filePath));
}
