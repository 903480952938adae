using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

/// <summary>
/// The categories of a project's article styles: <c>&lt;project&gt;/article-styles/categories.json</c> (a JSON
/// array of <see cref="WebStyleRootCategory"/>) once they were set; categories that styles name and the file
/// lacks (or all, without a file) are added from the styles' "rootCategory"/"childCategory", after the
/// listed ones, with their internal name as UI name. Without any, one default category "Allgemein".
/// </summary>
public static class WebStyleCategoriesStorage
{
    public const string FileName = @"categories.json";

    public static WebStyleRootCategoryCollection Read(string? filePath, IEnumerable<WebArticleStyle> styles)
    {
        var result = new WebStyleRootCategoryCollection();
        if (filePath != null && File.Exists(filePath))
        {
            foreach (var category in JsonConvert.DeserializeObject<List<WebStyleRootCategory>>(File.ReadAllText(filePath)) ?? new())
            {
                category.LoadedFromJsonFilePath = filePath;
                category.Scope = FolderScope.Project;
                result.Add(category);
            }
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

    public static void Write(string filePath, IEnumerable<WebStyleRootCategory> categories)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
        File.WriteAllText(filePath, JsonConvert.SerializeObject(categories.ToList(), Formatting.Indented));
    }
}
