using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Import;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.Validation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Xunit;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public class ShopOptionValueAndTextTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void AnOptionKeepsItsOwnValueUntilResetAndRefusesAValueOfTheWrongKind()
    {
        using var project = _fixture.Open();
        var options = new ShopOptionValueController(project.CreateShopContext());
        var perPage = options.GetByKey("ARTICLES-PER-PAGE")!;
        Assert.Equal(12, perPage.GetTypedOptionValue());

        perPage.SetTypedOptionValue(24);
        options.Store(perPage);
        Assert.Equal(24, new ShopOptionValueController(project.CreateShopContext()).GetByKey("articles-per-page")!.GetTypedOptionValue());

        perPage.Value = "500";
        Assert.Throws<InvalidOperationException>(() => options.Store(perPage));
        Assert.Throws<InvalidOperationException>(() => options.Store(new ShopOptionValueModel { Key = "no-such-option", Value = "1" }));
        Assert.Null(options.GetByKey("no-such-option"));

        options.ResetToDefault(options.GetByKey("articles-per-page")!);
        Assert.Empty(options.GetAll(false));
        Assert.Equal(12, options.GetByKey("articles-per-page")!.GetTypedOptionValue());

        var sameAsDefault = new ShopOptionValueModel { Key = "email-smtp-port", Value = "587" };
        sameAsDefault.CheckResetIfDefault(project.CreateShopContext());
        Assert.Null(sameAsDefault.Value);
    }

    [Fact]
    public void OptionValidationAsksForRequiredValuesAndForThoseAnotherOptionCallsFor()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var validation = new ShopOptionValueValidationController(shop);
        var options = new ShopOptionValueController(shop);

        Assert.Single(validation.Validate(new ShopOptionValueValidationInformation()).ValidationErrors);

        options.Store(new ShopOptionValueModel { Key = "email-use-smtp", Value = bool.TrueString });
        Assert.Equal(2, validation.Validate(new ShopOptionValueValidationInformation()).ValidationErrors.Count);
        Assert.Empty(validation.Validate(new ShopOptionValueValidationInformation { CategoryId = "view" }).ValidationErrors);

        options.Store(new ShopOptionValueModel { Key = "email-sender-address", Value = "shop@example.com" });
        options.Store(new ShopOptionValueModel { Key = "email-smtp-server", Value = "smtp.example.com" });
        Assert.False(validation.Validate(new ShopOptionValueValidationInformation()).HasErrors());
    }

    [Fact]
    public void AShopTextKeepsOneWordingPerLanguageAndDropsOneEqualToItsDefault()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var texts = new ShopTextController(shop);
        var text = new ShopTextModel
        {
            Key = " basket-title ",
            Languages = { new ShopTextLanguageModel { LanguageCode = "en", Value = "Cart" }, new ShopTextLanguageModel { LanguageCode = "EN", Value = "Basket" } },
        };
        texts.Store(text);
        texts.Store(new ShopTextModel { Key = "BASKET-TITLE", Languages = { new ShopTextLanguageModel { LanguageCode = "DE", Value = "Korb" } } });

        var stored = Assert.Single(new ShopTextController(project.CreateShopContext()).GetAll(false));
        Assert.Equal("BASKET-TITLE", stored.Key);
        Assert.Equal("DE", Assert.Single(stored.Languages).LanguageCode);
        var listed = new ShopTextController(shop).GetAllTexts();
        Assert.Equal("Korb", listed.Single(t => t.Info.Key == "basket-title").ValueFullIntelli);
        Assert.Equal("In den Warenkorb", listed.Single(t => t.Info.Key == "add-to-basket").ValueFullIntelli);

        var html = new ShopTextLanguageModel { LanguageCode = "DE", Value = "<p>Ihr Warenkorb\n   ist leer.</p>" };
        html.CheckResetIfDefault(new ShopTextModel { Key = "basket-empty" }, shop, false);
        Assert.NotNull(html.Value);
        html.CheckResetIfDefault(new ShopTextModel { Key = "basket-empty" }, shop, true);
        Assert.Null(html.Value);

        var addToBasket = KnownShopTextHelper.GetInfo(null, "add-to-basket")!;
        Assert.Equal("Add to cart", addToBasket.GetDefaultValue("FR"));
    }

    [Fact]
    public void VatFactorsAreKeptAsTextAndAFactorOfOneOrMoreIsRefused()
    {
        var legalEntity = new ShopLegalEntityModel { VatFactorsRaw = "0.19; 0.07" };
        Assert.Equal(new[] { 0.19m, 0.07m }, legalEntity.GetVatFactors());
        Assert.Equal("0.19;0.07", legalEntity.VatFactorsRaw);
        Assert.Throws<ArgumentOutOfRangeException>(() => legalEntity.VatFactorsRaw = "1.19");
        Assert.False(ShopLegalEntityModelExtensions.IsSelectableVatFactor(-0.01m));
    }

    [Fact]
    public void TheUnitPriceIsThePricePerBaseQuantityWithinOneUnitGroup()
    {
        var perKilo = ShopGrundpreisCalculator.CalculateGrundpreis(2.49m, "eur", 250m, "g", 1m, "KG")!;
        Assert.Equal(9.96m, perKilo.Value1);
        Assert.Equal("9,96 EUR / 1 kg", perKilo.Formatted);
        Assert.Equal(1.99m, ShopGrundpreisCalculator.CalculateGrundpreis(0.995m, "EUR", 50m, "cl", 1m, "l")!.Value1);
        Assert.Null(ShopGrundpreisCalculator.CalculateGrundpreis(2.49m, "EUR", 250m, "g", 1m, "l"));
        Assert.Null(ShopGrundpreisCalculator.CalculateGrundpreis(2.49m, "EUR", 0m, "g", 1m, "kg"));
    }

    [Fact]
    public void AHeadStartRowsPictureBecomesTheArticlesImageAndAMissingOneIsReported()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var category = new ShopCategoryModel().Initialize(shop, 0);
        category.GetLanguage("DE", shop).Name = "Hemden";
        new ShopCategoryController(shop).Store(category);
        Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "bilder"));
        using (var bitmap = new Bitmap(40, 30)) bitmap.Save(Path.Combine(_fixture.Root.FullName, "bilder", "hemd.png"), System.Drawing.Imaging.ImageFormat.Png);
        var file = new FileInfo(Path.Combine(_fixture.Root.FullName, "headstart.xlsx"));
        using (var package = new OfficeOpenXml.ExcelPackage())
        {
            var sheet = package.Workbook.Worksheets.Add("Artikel");
            sheet.Cells["A1:C3"].LoadFromArrays(new[] { new object[] { "Name", "Number", "ImageFile" }, new object[] { "Leinenhemd", "H-1", "bilder/hemd.png" }, new object[] { "Polohemd", "H-2", "fehlt.png" } });
            package.SaveAs(file);
        }

        var messages = new List<string>();
        ShopLocalDataHeadstartImportController.Import(StoreInformation.All,
            new ShopLocalDataHeadstartImportInformation { SourceFilePath = file, Project = project, DestinationCategory = category, ReportProgress = messages.Add },
            out var count);

        Assert.Equal(2, count);
        var picture = Assert.Single(new ShopArticleImageController(shop).GetAll(false));
        var image = project.AssetManager.GetAllImageAssets().Single(a => a.ObjectID == picture.ImageOid);
        Assert.Equal("hemd.png", image.SourceFileName);
        Assert.Contains(messages, m => m.Contains("fehlt.png"));
    }

    [Fact]
    public void TheListsShowArticlesInTheirCategorysOrderAndCategoriesWithTheirChildren()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var categories = new ShopCategoryController(shop);
        var shirts = new ShopCategoryModel().Initialize(shop, 0);
        shirts.GetLanguage("DE", shop).Name = "Hemden";
        categories.Store(shirts);
        var linen = new ShopCategoryModel().Initialize(shop, shirts.Id!.Value);
        linen.GetLanguage("DE", shop).Name = "Leinen";
        categories.Store(linen);

        var articles = new ShopArticleController(shop);
        ShopArticleModel store(string number, string name, decimal price)
        {
            var article = new ShopArticleModel { Number = number };
            article.GetLanguage("DE", shop).Name = name;
            article.GetLanguage("DE", shop).Price = price;
            articles.Store(article);
            return article;
        }

        var first = store("A-1", "Leinenhemd", 49.90m);
        var second = store("A-2", "Polohemd", 19.90m);
        store("A-3", "Socken", 4.50m);
        new ShopArticleImageController(shop).Store(new NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany.ShopArticleImageModel { ArticleId = first.Id!.Value, ImageOid = "hemd", OrderPosition = 1 });
        articles.SetArticlesForCategory(shirts, new[] { second.Id!.Value, first.Id.Value });

        var listed = new ShopArticleInListController(shop).GetArticlesInCategory(shirts.Id.Value);
        Assert.Equal(new[] { "Polohemd", "Leinenhemd" }, listed.Select(a => a.Name));
        Assert.Equal(("hemd", 49.90m, "EUR"), (listed[1].ImageOid, listed[1].Price, listed[1].CurrencyCode));
        var all = new ShopArticleInListController(shop).GetArticlesInAllCategories();
        Assert.Equal(new[] { "A-1", "A-2", "A-3" }, all.Select(a => a.Number));
        Assert.Equal(0, all[2].CategoryId);

        var root = Assert.Single(new ShopCategoryInListController(shop).GetRootCategories());
        Assert.Equal(("Hemden", 1, 2), (root.Name, root.ChildrenCount, root.ArticleCount));
        Assert.Equal("Leinen", Assert.Single(new ShopCategoryInListController(shop).GetChildCategories(root.Id)).Name);
    }
}
