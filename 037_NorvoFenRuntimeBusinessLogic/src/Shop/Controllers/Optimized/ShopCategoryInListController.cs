using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;

/// <summary>The categories as the category tree shows them (names in the default language).</summary>
public class ShopCategoryInListController
{
    private readonly ShopContext _context;

    public ShopCategoryInListController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public List<ShopCategoryInListModel> GetRootCategories() => GetChildCategories(0);

    /// <summary>The categories directly below the parent (0: the top level), in their order.</summary>
    public List<ShopCategoryInListModel> GetChildCategories(int parentId)
    {
        var all = read();
        return all.Where(c => c.ParentId == Math.Max(parentId, 0)).OrderBy(c => c.OrderPosition).ThenBy(c => c.Id).ToList();
    }

    /// <summary>The category; null when there is none (any more) with this ID.</summary>
    public ShopCategoryInListModel? GetCategoryById(int id) => read().FirstOrDefault(c => c.Id == id);

    private List<ShopCategoryInListModel> read()
    {
        var storage = _context.Storage;
        var language = new ShopLegalEntityController(_context).DefaultLanguageCode;
        var categories = storage.ReadAll<ShopCategoryModel>(ShopTables.Category);
        var links = storage.ReadAll<ShopArticlesCategoriesModel>(ShopTables.ArticlesCategories);
        return categories.Select(c =>
        {
            var entry = ShopLanguageList.Get(c.Languages ?? new(), language, _context, null, true);
            var id = c.Id!.Value;
            return new ShopCategoryInListModel
            {
                Id = id,
                ParentId = c.ParentId is > 0 ? c.ParentId.Value : 0,
                OrderPosition = c.OrderPosition,
                Name = entry.Name,
                Description = entry.Description,
                IsActive = c.IsActive,
                ImageOid = c.ImageOid,
                ChildrenCount = categories.Count(child => child.ParentId == id),
                ArticleCount = links.Count(l => l.CategoryId == id),
            };
        }).ToList();
    }
}
