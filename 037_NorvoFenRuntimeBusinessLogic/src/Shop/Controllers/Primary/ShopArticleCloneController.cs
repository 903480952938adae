using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>Copies an article with all that belongs to it.</summary>
public class ShopArticleCloneController
{
    private readonly ShopContext _context;

    public ShopArticleCloneController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>
    /// Stores a copy of the article under the next free number, with copies of its options and
    /// values, its variants (made of the copied values), its attribute values, its places in the
    /// categories (at their ends) and, with <paramref name="cloneImageReferences"/>, its pictures
    /// (naming the same image assets). Returns the stored copy.
    /// </summary>
    public ShopArticleModel CloneArticle(ShopArticleModel? source, bool cloneImageReferences = true)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        var articles = new ShopArticleController(_context);
        var original = articles.GetArticleById(source.Id ?? 0) ?? throw new InvalidOperationException($"Der Shop-Artikel mit ID {source.Id} wurde nicht gefunden.");
        ShopArticleModel clone = null!;

        articles.WrapInTransaction(() =>
        {
            clone = copy(original);
            clone.Id = null;
            clone.Number = articles.CreateNextArticleNumber();
            articles.Store(clone);

            var valueIds = new Dictionary<int, ShopArticleOptionValueModel>();
            foreach (var option in original.Options ?? new())
            {
                var optionCopy = copy(option);
                optionCopy.Id = null;
                optionCopy.ArticleId = clone.Id!.Value;
                new ShopArticleOptionController(_context).Store(optionCopy);
                foreach (var value in option.Values ?? new())
                {
                    var valueCopy = copy(value);
                    valueCopy.Id = null;
                    valueCopy.ArticleOptionId = optionCopy.Id;
                    new ShopArticleOptionValueController(_context).Store(valueCopy);
                    valueIds[value.Id!.Value] = valueCopy;
                }
            }

            foreach (var variant in original.Variants ?? new())
            {
                var variantCopy = copy(variant);
                variantCopy.Id = null;
                variantCopy.ArticleId = clone.Id!.Value;
                variantCopy.OptionValues = variant.OptionValues.Where(v => valueIds.ContainsKey(v.Id!.Value)).Select(v => valueIds[v.Id!.Value]).ToList();
                new ShopArticleVariantController(_context).Store(variantCopy);
            }

            foreach (var value in original.Attributes ?? new())
            {
                var valueCopy = copy(value);
                valueCopy.Id = null;
                valueCopy.ArticleId = clone.Id!.Value;
                new ShopArticleAttributeValueController(_context).Store(valueCopy);
            }

            if (cloneImageReferences)
            {
                foreach (var image in original.Images ?? new())
                {
                    new ShopArticleImageController(_context).Store(new ShopArticleImageModel { ArticleId = clone.Id!.Value, ImageOid = image.ImageOid, OrderPosition = image.OrderPosition });
                }
            }

            articles.SetCategoriesForArticle(clone, articles.GetCategoriesForArticle(original).Select(c => c.Id!.Value));
        });

        return articles.GetArticleById(clone.Id!.Value)!;
    }

    private static T copy<T>(T item) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(item))!;
}
