using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Xunit;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What the main program's shop editors do with the shop of a project.</summary>
public class ShopEditingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void TextsAndPricesPerLanguageGoThroughTheEditorsGroupAndAreStored()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var article = new ShopArticleModel().Initialize(shop);
        article.GetLanguage("DE", shop).Name = "Tasse";
        new ShopCategoryController(shop).EnsureAtLeastOneCategory();

        var group = article.ToMultiLanguageText(shop);
        Assert.Equal("Tasse", group["Name"]["de"].Text);
        group["Price"]["DE"].Text = "12.5";
        group["Name"]["EN"].Text = "Cup";
        group["Price"]["EN"].Text = "14";
        article.FromMultiLanguageText(group, shop);
        new ShopArticleController(shop).Store(article);

        var stored = new ShopArticleController(project.CreateShopContext()).GetArticleById(article.Id!.Value)!;
        Assert.Equal(12.5m, stored.GetLanguage("DE", shop).Price);
        Assert.Equal("Cup", stored.GetLanguage("EN", shop).Name);
        Assert.Equal(14m, stored.GetLanguage("EN", shop).Price);

        group["Price"]["EN"].Text = "zwölf";
        Assert.Throws<FormatException>(() => article.FromMultiLanguageText(group, shop));

        var value = new ShopArticleOptionValueModel();
        value.GetLanguage("DE", shop).Value = "Rot";
        value.GetLanguage("EN", shop).Value = "Red";
        var values = value.ToMultiLanguageText(shop);
        values["Value"]["EN"].Text = "";
        value.FromMultiLanguageText(values, shop, cascadeDelete: true);
        Assert.Equal(new[] { "DE" }, value.Languages.Select(l => l.LanguageCode).ToArray());
    }

    [Fact]
    public void EmptyValuesOfOtherLegalEntitiesAreFilledFromTheMainOnePricesOnlyInItsCurrency()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var entities = new ShopLegalEntityController(shop);
        entities.EnsureLegalEntitesSetUp();
        entities.Store(new ShopLegalEntityModel { Name = "AT", LanguageCode = "AT", CurrencyCode = "EUR" });
        entities.Store(new ShopLegalEntityModel { Name = "CH", LanguageCode = "CH", CurrencyCode = "CHF" });
        var article = new ShopArticleModel().Initialize(shop);
        article.GetLanguage("DE", shop).Name = "Tasse";
        article.GetLanguage("DE", shop).Price = 9.9m;
        article.GetLanguage("CH", shop).Name = "Häferl";

        var filler = new NorvoFen.RuntimeBusinessLogic.Shop.Preparation.All.ShopFillMissingLanguagesController(shop);
        Assert.True(filler.Fill(article));
        Assert.Equal(("Tasse", 9.9m), (article.GetLanguage("AT", shop).Name, article.GetLanguage("AT", shop).Price));
        Assert.Equal(("Häferl", 0m), (article.GetLanguage("CH", shop).Name, article.GetLanguage("CH", shop).Price));
        Assert.False(filler.Fill(article));
    }

    [Fact]
    public void AnArticlesThumbnailIsDroppedUnderTheKeyTheListsUse()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        new ShopCategoryController(shop).EnsureAtLeastOneCategory();
        var article = new ShopArticleModel().Initialize(shop);
        article.GetLanguage("DE", shop).Name = "Tasse";
        new ShopArticleController(shop).Store(article);

        var cache = new RecordingImageCache();
        article.InvalidateImageCache(cache, shop);
        Assert.Equal(new[] { $"{project.UniqueID}|{article.Id}" }, cache.Removed.ToArray());
        using var again = _fixture.Open(ReadOnlyMode.ReadOnly);
        Assert.Equal(project.UniqueID, again.UniqueID);
    }

    private sealed class RecordingImageCache : NorvoFen.RuntimeBusinessLogic.Common.IGenericImageCachingContext
    {
        public List<string> Removed { get; } = new();

        public System.Drawing.Image? GetScaledImageFromCache(string key, string? originatingImageFilePath, bool loadImagesWithColorProfile) => null;

        public void PutScaledImageToCache(string key, System.Drawing.Image? image)
        {
            if (image == null) Removed.Add(key);
        }
    }

    [Fact]
    public void CategoriesGetOneWhenEmptyAndMoveOnlyBelowOthersThanThemselves()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var categories = new ShopCategoryController(shop);
        var first = categories.EnsureAtLeastOneCategory();
        Assert.Equal(first.Id, categories.EnsureAtLeastOneCategory().Id);
        Assert.Single(categories.GetAll());

        var child = new ShopCategoryModel().Initialize(shop, first.Id!.Value);
        child.GetLanguage("DE", shop).Name = "Tassen";
        categories.Store(child);

        Assert.Throws<InvalidOperationException>(() => categories.StoreTreePlacements(new[]
        {
            new ShopCategoryController.CategoryTreePlacement { CategoryId = first.Id!.Value, ParentId = child.Id!.Value },
        }));

        categories.StoreTreePlacements(new[]
        {
            new ShopCategoryController.CategoryTreePlacement { CategoryId = child.Id!.Value, ParentId = 0, OrderPosition = 1 },
            new ShopCategoryController.CategoryTreePlacement { CategoryId = first.Id!.Value, ParentId = child.Id!.Value, OrderPosition = 0 },
        });
        Assert.Equal(child.Id, new ShopCategoryController(project.CreateShopContext()).GetCategoryById(first.Id!.Value)!.ParentId);
        Assert.Equal(new[] { child.Id!.Value }, categories.GetCategories(new[] { child.Id!.Value, 999 }).Select(c => c.Id!.Value).ToArray());
    }

    [Fact]
    public void ACountryBelongsToOneShipmentCostSetOfALegalEntity()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var entity = new ShopLegalEntityController(shop).EnsureLegalEntitesSetUp();
        var sets = new ShopShipmentCostSetController(shop);
        var europe = new ShopShipmentCostSetModel { Name = "EU", CountryCodes = new() { "de", "AT" } }.Initialize(entity, shop);
        sets.Store(europe);
        var swiss = new ShopShipmentCostSetModel { Name = "CH", CountryCodes = new() { "CH" } }.Initialize(entity, shop);
        sets.Store(swiss);

        Assert.Equal(new[] { "AT", "CH", "DE" }, sets.GetAllUsedCountryCodes(entity, 0).ToArray());
        Assert.Equal(new[] { "CH" }, sets.GetAllUsedCountryCodes(entity, europe.Id!.Value).ToArray());
    }

    [Fact]
    public void TheShopOutputIsDirtyPerFlavourUntilCleared()
    {
        using var project = _fixture.Open();
        var dirty = new ShopDirtyController(project.CreateShopContext(), wantNavigateToErrorPage: false);
        Assert.False(dirty.IsAnythingDirty(OutputFlavor.All));

        dirty.SetDirty(OutputFlavor.Preview, true, ShopDirtyItem.Shop, "Shop wurde aktiviert und gefüllt.");
        Assert.True(dirty.IsAnythingDirty(OutputFlavor.Preview));
        Assert.False(dirty.IsAnythingDirty(OutputFlavor.Production));
        Assert.True(new ShopDirtyController(project.CreateShopContext(), true).IsDirty(OutputFlavor.All, ShopDirtyItem.Shop));

        dirty.SetDirty(OutputFlavor.Preview, false, ShopDirtyItem.Shop, null);
        Assert.False(dirty.IsAnythingDirty(OutputFlavor.All));
    }

    [Fact]
    public void AnOwnGuaranteeNeedsItsLabelTermsAndAnOfficialLanguage()
    {
        Assert.Equal("de", ShopGuaranteeDocuments.ResolveOfficialNoticeLanguage("DE-at"));
        Assert.Throws<InvalidOperationException>(() => ShopGuaranteeDocuments.ResolveOfficialNoticeLanguage("ja"));

        ShopGuaranteeDocuments.ValidateDraftSet("img-1", null, "https://example.org/garantie", "de");
        Assert.Throws<InvalidOperationException>(() => ShopGuaranteeDocuments.ValidateDraftSet(null, "file-1", null, "de"));
        Assert.Throws<InvalidOperationException>(() => ShopGuaranteeDocuments.ValidateDraftSet("img-1", null, " ", "de"));
        Assert.Throws<InvalidOperationException>(() => ShopGuaranteeDocuments.ValidateDraftSet("img-1", null, "ftp://example.org/x", "de"));
        Assert.Throws<InvalidOperationException>(() => ShopGuaranteeDocuments.ValidateLocalizedMode(ShopGuaranteeDocuments.ModeInherited, isVariant: false));

        using var project = _fixture.Open();
        Assert.Throws<InvalidOperationException>(() => ShopGuaranteeDocuments.ValidateFiles(project.CreateShopContext(), "no-such-image", null));
    }
}
