using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Preparation.All;

/// <summary>
/// Fills the empty values of an article in the other legal entities with those of the main one
/// (the first): its texts, and its prices where the other entity has the same currency.
/// </summary>
public sealed class ShopFillMissingLanguagesController
{
    private readonly ShopContext _context;

    public ShopFillMissingLanguagesController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>True when a value was filled (the caller stores the article).</summary>
    public bool Fill(ShopArticleModel article)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        var entities = new ShopLegalEntityController(_context).GetAll();
        var main = entities.FirstOrDefault();
        if (main == null) return false;
        var source = article.Languages?.FirstOrDefault(l => string.Equals(l.LanguageCode, main.LanguageCode, StringComparison.OrdinalIgnoreCase));
        if (source == null) return false;

        var changed = false;
        foreach (var entity in entities.Skip(1).Where(e => !string.Equals(e.LanguageCode, main.LanguageCode, StringComparison.OrdinalIgnoreCase)))
        {
            var target = article.GetLanguage(entity.LanguageCode, _context);
            string? fill(string? value, string? from)
            {
                if (!string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(from)) return value;
                changed = true;
                return from;
            }

            target.Name = fill(target.Name, source.Name);
            target.ShortDescription = fill(target.ShortDescription, source.ShortDescription);
            target.Description = fill(target.Description, source.Description);
            target.SeoName = fill(target.SeoName, source.SeoName);
            target.SeoDescription = fill(target.SeoDescription, source.SeoDescription);

            if (!string.Equals(entity.CurrencyCode, main.CurrencyCode, StringComparison.OrdinalIgnoreCase)) continue;
            if (target.Price == 0 && source.Price != 0) { target.Price = source.Price; changed = true; }
            if (target.NonReducedPrice == 0 && source.NonReducedPrice != 0) { target.NonReducedPrice = source.NonReducedPrice; changed = true; }
        }

        return changed;
    }
}
