/*
 * Turns a shop article list model into a display row for the category-and-article listing. The row
 * holds the price formatted with its currency code, a check mark or dash for the active state, a
 * CSS class for inactive rows, and a combined search string. It also holds a 192x192 thumbnail
 * URL, which the project's asset manager and the preview web server resolve, using the variant
 * image when one is set.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

namespace NorvoFen.Main.Shop.UI.CategoriesAndArticles;

public sealed class ShopArticleListRow
{
    public int ArticleId { get; init; }
    public int CategoryId { get; init; }
    public int ArticlesCategoriesId { get; init; }

    public string Name { get; init; } = string.Empty;
    public int OrderPosition { get; init; }
    public string Number { get; init; }
    public string Price { get; init; } = string.Empty;
    public string IsActive { get; init; } = string.Empty;
    public bool IsActiveBool { get; init; }
    public string ImageUrl { get; init; }

    /// <summary>
    /// Only inactive rows get an extra class; active rows return an empty string.
    /// </summary>
    public string RowCssClass
    {
        get
        {
            if (!IsActiveBool)
                return "zp-shop-categories-articles-inactive";

            return string.Empty;
        }
    }

    public string FilterSearchString { get; init; } = string.Empty;

    public static ShopArticleListRow FromModel(ShopArticleInListModel model)
    {
        // A blank variant image id falls back to the article's own image id.
        var imageObjectId = string.IsNullOrWhiteSpace(model.VariantImageOid)
            ? model.ImageOid
            : model.VariantImageOid;

        return new ShopArticleListRow
        {
            ArticleId = model.Id,
            CategoryId = model.CategoryId,
            ArticlesCategoriesId = model.ArticlesCategoriesId,
            OrderPosition = model.OrderPosition,
            Name = string.IsNullOrWhiteSpace(model.Name) ? "Artikel" : model.Name,
            Number = model.Number,
            Price = ShopHelper.FormatCurrency(model.Price) + " " + model.CurrencyCode,
            IsActive = model.IsActive ? "✓" : "—",
            IsActiveBool = model.IsActive,
            ImageUrl = buildImageUrl(imageObjectId),
            FilterSearchString = $"{model.Name} {model.Number} {model.Description}"
        };
    }

    private static string buildImageUrl(string imageObjectId)
    {
        // Returns null when there is no id, no asset, or no file path, so the row shows no image.
        if (string.IsNullOrWhiteSpace(imageObjectId))
            return null;

        var image = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(objectID: imageObjectId);
        var filePath = image?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.Figure192x192);
        if (string.IsNullOrWhiteSpace(filePath))
            return null;

        var relativeUrl = AppHost.MainHost.Instance.PreviewWebServer.MakeGetFileUrl(filePath);
        // Picks & when the URL already has a query, otherwise ?, e.g. /f?a=1 becomes
        // /f?a=1&shopArticleId=12 for an image ID of 12.
        var separator = relativeUrl.Contains('?') ? '&' : '?';
        return $"{relativeUrl}{separator}shopArticleId={image?.ID ?? 0}";
    }
}
