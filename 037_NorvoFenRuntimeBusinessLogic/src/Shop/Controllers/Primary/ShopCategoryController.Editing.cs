using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

// What the main program's category tree and editors change: places in the tree, and the first category of an empty shop.
public partial class ShopCategoryController
{
    /// <summary>The name of the category that <see cref="EnsureAtLeastOneCategory"/> makes.</summary>
    public const string DefaultCategoryName = @"Alle Artikel";

    /// <summary>The place of one category in the tree: its parent (0: the top level) and its position there.</summary>
    public sealed class CategoryTreePlacement
    {
        public int CategoryId { get; set; }

        public int ParentId { get; set; }

        public int OrderPosition { get; set; }
    }

    /// <summary>An article must be in a category: a shop without any gets one at the top level, which is returned.</summary>
    public ShopCategoryModel EnsureAtLeastOneCategory()
    {
        var existing = GetRootCategories().FirstOrDefault();
        if (existing != null) return existing;

        var category = new ShopCategoryModel().Initialize(Context, 0);
        category.GetLanguage(new ShopLegalEntityController(Context).DefaultLanguageCode, Context).Name = DefaultCategoryName;
        Store(category);
        return category;
    }

    /// <summary>The categories with these IDs, in that order; IDs of categories that are gone are left out.</summary>
    public ShopCategoryModel[] GetCategories(IEnumerable<int>? ids)
    {
        var all = GetAll();
        return (ids ?? Enumerable.Empty<int>()).Distinct()
            .Select(id => all.FirstOrDefault(c => c.Id == id))
            .Where(c => c != null).ToArray()!;
    }

    public void StoreOrderPosition(int? categoryId, int orderPosition)
    {
        var category = GetCategoryById(Normalize(categoryId)) ?? throw gone(Normalize(categoryId));
        category.OrderPosition = orderPosition;
        Store(category);
    }

    /// <summary>Puts the category below another one (0 or null: to the top level); a move below itself is refused.</summary>
    public void SetNewParent(int? categoryId, int? parentId)
    {
        var category = GetCategoryById(Normalize(categoryId)) ?? throw gone(Normalize(categoryId));
        category.ParentId = Normalize(parentId);
        Store(category);
    }

    /// <summary>Stores the new places of several categories together (as the reordering dialog gives them).</summary>
    public void StoreTreePlacements(IEnumerable<CategoryTreePlacement> placements)
    {
        var list = (placements ?? throw new ArgumentNullException(nameof(placements))).ToList();
        WrapInTransaction(() =>
        {
            var changed = list.Select(p =>
            {
                var category = GetCategoryById(p.CategoryId) ?? throw gone(p.CategoryId);
                category.ParentId = Normalize(p.ParentId);
                category.OrderPosition = p.OrderPosition;
                return category;
            }).ToList();

            // Parents first, so that each check of the tree sees the places already stored above it.
            foreach (var category in changed.OrderBy(c => depth(c, changed))) Store(category);
        });
    }

    private int depth(ShopCategoryModel category, List<ShopCategoryModel> changed)
    {
        var result = 0;
        var seen = new HashSet<int>();
        for (var id = Normalize(category.ParentId); id > 0 && seen.Add(id); result++)
        {
            id = Normalize((changed.FirstOrDefault(c => c.Id == id) ?? GetCategoryById(id))?.ParentId);
        }

        return result;
    }
}
