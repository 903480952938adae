using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>
/// The shop's discount vouchers and their restrictions to articles and categories
/// ([ShopDiscountRestriction], parent: the discount). A discount without restrictions holds for
/// every article; with restrictions, for the articles named and the articles in the categories named.
/// </summary>
public class ShopDiscountController : ShopControllerBase<ShopDiscountModel>
{
    internal const string RestrictionToArticle = @"Article";
    internal const string RestrictionToCategory = @"Category";

    public ShopDiscountController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.Discount;

    protected override ShopDiscountModel Complete(ShopDiscountModel item)
    {
        var articles = new ShopArticleController(Context);
        var categories = new ShopCategoryController(Context);
        item.Articles = GetArticleRestrictionIdsForAutomation(item.Id ?? 0).Select(articles.GetArticleById).OfType<ShopArticleModel>().ToList();
        item.Categories = GetCategoryRestrictionIdsForAutomation(item.Id ?? 0).Select(categories.GetCategoryById).OfType<ShopCategoryModel>().ToList();
        return item;
    }

    public ShopDiscountModel? GetDiscountById(int id) => GetById(id);

    public int[] GetArticleRestrictionIdsForAutomation(int discountId) => restrictions(discountId, RestrictionToArticle);

    public int[] GetCategoryRestrictionIdsForAutomation(int discountId) => restrictions(discountId, RestrictionToCategory);

    /// <summary>Replaces the discount's restrictions with these articles and categories.</summary>
    public void StoreRestrictionsForAutomation(int discountId, IReadOnlyList<int> articleIds, IReadOnlyList<int> categoryIds)
    {
        if (!Storage.Exists(TableName, discountId)) throw new InvalidOperationException($"Der Shop-Gutschein mit ID {discountId} wurde nicht gefunden.");
        foreach (var id in articleIds.Where(id => !Storage.Exists(ShopTables.Article, id))) throw new InvalidOperationException($"Der Shop-Artikel mit ID {id} wurde nicht gefunden.");
        foreach (var id in categoryIds.Where(id => !Storage.Exists(ShopTables.Category, id))) throw new InvalidOperationException($"Die Shop-Kategorie mit ID {id} wurde nicht gefunden.");

        WrapInTransaction(() =>
        {
            Storage.DeleteByParent(ShopTables.DiscountRestriction, discountId);
            foreach (var id in articleIds.Distinct()) Storage.Store(ShopTables.DiscountRestriction, new Restriction { Kind = RestrictionToArticle, TargetId = id }, discountId);
            foreach (var id in categoryIds.Distinct()) Storage.Store(ShopTables.DiscountRestriction, new Restriction { Kind = RestrictionToCategory, TargetId = id }, discountId);
        });
    }

    /// <summary>
    /// The price of the article after the discount, for the currency code of the price: the
    /// price itself when the discount does not hold (inactive, outside its dates, used up, no
    /// amount for the currency, or the article not within its restrictions); never below 0.
    /// </summary>
    public decimal ApplyToPrice(ShopDiscountModel discount, ShopArticleModel article, string currencyCode, decimal price, DateTime date)
    {
        if (discount == null) throw new ArgumentNullException(nameof(discount));
        if (article == null) throw new ArgumentNullException(nameof(article));
        if (price < 0) throw new ArgumentOutOfRangeException(nameof(price), price, "Der Preis darf nicht negativ sein.");

        if (!discount.IsActive ||
            (discount.LimitValidFrom && date.Date < discount.ValidFrom.Date) ||
            (discount.LimitValidUntil && date.Date > discount.ValidUntil.Date) ||
            (discount.LimitCount && discount.UsageCount <= 0) ||
            !holdsFor(discount, article))
        {
            return price;
        }

        var amount = discount.Languages?.FirstOrDefault(l => string.Equals(l.LanguageCode, currencyCode?.Trim(), StringComparison.OrdinalIgnoreCase))?.Amount;
        if (amount is not > 0) return price;

        var reduced = discount.AmountMode == ShopAmountMode.Percentage
            ? price - Math.Round(price * Math.Min(amount.Value, 100m) / 100m, 2, MidpointRounding.AwayFromZero)
            : price - amount.Value;
        return Math.Max(reduced, 0m);
    }

    private bool holdsFor(ShopDiscountModel discount, ShopArticleModel article)
    {
        var id = Normalize(discount.Id);
        var articleIds = id > 0 ? GetArticleRestrictionIdsForAutomation(id) : (discount.Articles ?? new()).Select(a => Normalize(a.Id)).ToArray();
        var categoryIds = id > 0 ? GetCategoryRestrictionIdsForAutomation(id) : (discount.Categories ?? new()).Select(c => Normalize(c.Id)).ToArray();
        if (articleIds.Length == 0 && categoryIds.Length == 0) return true;
        if (articleIds.Contains(Normalize(article.Id))) return true;
        return new ShopArticleController(Context).GetCategoriesForArticle(article).Any(c => categoryIds.Contains(Normalize(c.Id)));
    }

    protected override void Validate(ShopDiscountModel item)
    {
        if (string.IsNullOrWhiteSpace(item.Code)) throw new InvalidOperationException("Bitte geben Sie einen Gutschein-Code ein.");
        item.Code = item.Code!.Trim();
        if (GetAll().Any(d => d.Id != item.Id && string.Equals(d.Code, item.Code, StringComparison.OrdinalIgnoreCase)))
        {
            throw new InvalidOperationException("Der Gutschein-Code ist bereits vorhanden.");
        }

        if (item.Languages == null || item.Languages.Count == 0 || item.Languages.Any(l => l.Amount <= 0))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Gutschein-Wert ein.");
        }

        if (item.LimitValidFrom && item.LimitValidUntil && item.ValidUntil.Date < item.ValidFrom.Date)
        {
            throw new InvalidOperationException("Das Ende der Gültigkeit liegt vor ihrem Beginn.");
        }

        if (item.UsageCount < 0) throw new InvalidOperationException("Die Anzahl der Verwendungen darf nicht negativ sein.");
    }

    protected override void OnDeleting(ShopDiscountModel item) => Storage.DeleteByParent(ShopTables.DiscountRestriction, item.Id!.Value);

    private int[] restrictions(int discountId, string kind) =>
        Storage.ReadByParent<Restriction>(ShopTables.DiscountRestriction, discountId).Where(r => r.Kind == kind).Select(r => r.TargetId).ToArray();

    /// <summary>Removes the restrictions of all discounts to an article or category that is deleted.</summary>
    internal static void RemoveRestrictionsTo(ShopContext context, string kind, int targetId)
    {
        var storage = context.Storage;
        foreach (var restriction in storage.ReadAll<Restriction>(ShopTables.DiscountRestriction).Where(r => r.Kind == kind && r.TargetId == targetId))
        {
            storage.Delete(ShopTables.DiscountRestriction, restriction.Id!.Value);
        }
    }

    private sealed class Restriction : IShopEntity
    {
        [JsonIgnore]
        public int? Id { get; set; }

        public string Kind { get; set; } = RestrictionToArticle;

        public int TargetId { get; set; }
    }
}
