using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The shop's category tree; siblings in the order of OrderPosition, then ID.</summary>
public partial class ShopCategoryController : ShopControllerBase<ShopCategoryModel>
{
    public ShopCategoryController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.Category;

    protected override int GetParentId(ShopCategoryModel item) => Normalize(item.ParentId);

    /// <summary>The category; null when there is none (any more) with this ID.</summary>
    public ShopCategoryModel? GetCategoryById(int id) => GetById(id);

    /// <summary>The categories directly below the parent (0: the top level).</summary>
    public ShopCategoryModel[] GetChildCategories(int parentId) =>
        GetAll().Where(c => Normalize(c.ParentId) == Math.Max(parentId, 0))
            .OrderBy(c => c.OrderPosition).ThenBy(c => c.Id).ToArray();

    public ShopCategoryModel[] GetRootCategories() => GetChildCategories(0);

    public void ToggleActive(int id)
    {
        var category = GetCategoryById(id) ?? throw gone(id);
        category.IsActive = !category.IsActive;
        Store(category);
    }

    public void DeleteCategoryById(int id) => Delete(GetCategoryById(id) ?? throw gone(id), null);

    /// <summary>
    /// Deletes the category with its sub-categories and their article links; articles that were
    /// in no other category are deleted too.
    /// </summary>
    public override void Delete(ShopCategoryModel category, object? cancelable)
    {
        if (category == null) throw new ArgumentNullException(nameof(category));
        WrapInTransaction(() =>
        {
            foreach (var child in GetChildCategories(Normalize(category.Id))) Delete(child, cancelable);

            var links = new ShopArticlesCategoriesController(Context);
            var articles = new ShopArticleController(Context);
            foreach (var link in links.GetFor(category))
            {
                links.Delete(link);
                if (links.GetAll().All(l => l.ArticleId != link.ArticleId) && articles.GetArticleById(link.ArticleId) is { } orphan)
                {
                    articles.Delete(orphan);
                }
            }

            Delete(category);
        });
    }

    protected override void Validate(ShopCategoryModel item)
    {
        var parentId = Normalize(item.ParentId);
        item.ParentId = parentId > 0 ? parentId : null;
        if (item.Languages == null || item.Languages.All(l => string.IsNullOrWhiteSpace(l.Name)))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Namen für die Shop-Kategorie ein.");
        }

        // Walk up from the new parent: the category itself must not be found (no cycles).
        var seen = new HashSet<int>();
        for (var id = parentId; id > 0; id = Normalize(GetCategoryById(id)?.ParentId))
        {
            if (id == item.Id) throw new InvalidOperationException("Eine Shop-Kategorie kann nicht unter sich selbst oder eine eigene Unterkategorie gestellt werden.");
            if (!seen.Add(id) || GetCategoryById(id) == null) throw new InvalidOperationException($"Die übergeordnete Shop-Kategorie mit ID {id} wurde nicht gefunden.");
        }
    }

    protected override void OnDeleting(ShopCategoryModel item)
    {
        foreach (var link in new ShopArticlesCategoriesController(Context).GetFor(item)) Storage.Delete(ShopTables.ArticlesCategories, link.Id!.Value);
        ShopDiscountController.RemoveRestrictionsTo(Context, ShopDiscountController.RestrictionToCategory, item.Id!.Value);
    }

    private static InvalidOperationException gone(int id) => new($"Die Shop-Kategorie mit ID {id} wurde nicht gefunden.");
}
