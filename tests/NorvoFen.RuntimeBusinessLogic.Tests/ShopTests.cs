using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Model;
using ZetaAsync;
using Xunit;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public class ShopTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    private static ShopArticleModel newArticle(ShopContext shop, string name, decimal price)
    {
        var article = new ShopArticleModel().Initialize(shop);
        var language = article.GetLanguage("DE", shop);
        language.Name = name;
        language.Price = price;
        return article;
    }

    private static ShopCategoryModel newCategory(ShopContext shop, string name)
    {
        var category = new ShopCategoryModel().Initialize(shop, 0);
        category.GetLanguage("DE", shop).Name = name;
        new ShopCategoryController(shop).Store(category);
        return category;
    }

    [Fact]
    public void ProductWithCategoryOptionAndDiscountIsKeptAcrossReopening()
    {
        int articleId, categoryId, discountId;
        using (var project = _fixture.Open())
        {
            var shop = project.CreateShopContext();
            new ShopSettingsController(shop).WantOnlineShop = true;
            new ShopLegalEntityController(shop).EnsureLegalEntitesSetUp();
            var category = newCategory(shop, "Hemden");
            var article = newArticle(shop, "Leinenhemd", 49.90m);
            new ShopArticleController(shop).Store(article);
            new ShopArticleController(shop).SetCategoriesForArticle(article, new[] { category.Id!.Value });

            var option = new ShopArticleOptionModel().Initialize(article, shop);
            option.GetLanguage("DE", shop).Name = "Größe";
            new ShopArticleOptionController(shop).Store(option);
            var value = new ShopArticleOptionValueModel().Initialize(option, shop);
            value.GetLanguage("DE", shop).Value = "XL";
            new ShopArticleOptionValueController(shop).Store(value);

            var discount = new ShopDiscountModel { Code = "SOMMER", AmountMode = ShopAmountMode.Percentage, Languages = { new ShopDiscountLanguageModel { LanguageCode = "EUR", Amount = 10 } } };
            var discounts = new ShopDiscountController(shop);
            discounts.Store(discount);
            discounts.StoreRestrictionsForAutomation(discount.Id!.Value, Array.Empty<int>(), new[] { category.Id.Value });
            (articleId, categoryId, discountId) = (article.Id!.Value, category.Id.Value, discount.Id.Value);
            project.Close(WaitFinishedInfo.None, false);
        }

        using (var project = _fixture.Open())
        {
            var shop = project.CreateShopContext();
            Assert.True(new ShopSettingsController(shop).WantOnlineShop);
            var articles = new ShopArticleController(shop);
            var article = articles.GetArticleById(articleId)!;
            Assert.Equal("1", article.Number);
            Assert.Equal(49.90m, article.GetLanguage("DE", shop).Price);
            Assert.Equal(new[] { categoryId }, articles.GetCategoriesForArticle(article).Select(c => c.Id!.Value));
            var option = Assert.Single(article.Options!);
            Assert.Equal("Größe", option.GetLanguage("DE", shop).Name);
            Assert.Equal("XL", Assert.Single(option.Values!).GetLanguage("DE", shop).Value);
            Assert.Equal(new[] { categoryId }, new ShopDiscountController(shop).GetCategoryRestrictionIdsForAutomation(discountId));

            article.GetLanguage("DE", shop).Price = 39.90m;
            articles.Store(article);
            option.GetLanguage("DE", shop).Name = "Kragenweite";
            new ShopArticleOptionController(shop).Store(option);
            project.Close(WaitFinishedInfo.None, false);
        }

        using (var project = _fixture.Open(ReadOnlyMode.ReadOnly))
        {
            var shop = project.CreateShopContext();
            var article = new ShopArticleController(shop).GetArticleById(articleId)!;
            Assert.Equal(39.90m, article.GetLanguage("DE", shop).Price);
            Assert.Equal("Kragenweite", Assert.Single(article.Options!).GetLanguage("DE", shop).Name);
        }
    }

    [Fact]
    public void DiscountHoldsOnlyWithinItsRestrictionsDatesAndUses()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var articles = new ShopArticleController(shop);
        var shirts = newCategory(shop, "Hemden");
        var inCategory = newArticle(shop, "Hemd", 20m);
        var other = newArticle(shop, "Hose", 3m);
        articles.Store(inCategory);
        articles.Store(other);
        articles.SetArticlesForCategory(shirts, new[] { inCategory.Id!.Value });

        var discounts = new ShopDiscountController(shop);
        var percent = new ShopDiscountModel { Code = "P10", AmountMode = ShopAmountMode.Percentage, Languages = { new ShopDiscountLanguageModel { LanguageCode = "EUR", Amount = 10 } } };
        discounts.Store(percent);
        discounts.StoreRestrictionsForAutomation(percent.Id!.Value, Array.Empty<int>(), new[] { shirts.Id!.Value });
        var today = DateTime.Today;
        Assert.Equal(18m, discounts.ApplyToPrice(percent, inCategory, "EUR", 20m, today));
        Assert.Equal(3m, discounts.ApplyToPrice(percent, other, "EUR", 3m, today));
        Assert.Equal(20m, discounts.ApplyToPrice(percent, inCategory, "CHF", 20m, today));

        var absolute = new ShopDiscountModel
        {
            Code = "MINUS5", AmountMode = ShopAmountMode.Absolute, LimitValidUntil = true, ValidUntil = today,
            LimitCount = true, UsageCount = 1, Languages = { new ShopDiscountLanguageModel { LanguageCode = "EUR", Amount = 5 } },
        };
        discounts.Store(absolute);
        discounts.StoreRestrictionsForAutomation(absolute.Id!.Value, new[] { other.Id!.Value }, Array.Empty<int>());
        Assert.Equal(0m, discounts.ApplyToPrice(absolute, other, "EUR", 3m, today));
        Assert.Equal(20m, discounts.ApplyToPrice(absolute, inCategory, "EUR", 20m, today));
        Assert.Equal(3m, discounts.ApplyToPrice(absolute, other, "EUR", 3m, today.AddDays(1)));
        absolute.UsageCount = 0;
        Assert.Equal(3m, discounts.ApplyToPrice(absolute, other, "EUR", 3m, today));

        articles.Delete(other);
        Assert.Empty(discounts.GetArticleRestrictionIdsForAutomation(absolute.Id.Value));
        absolute.UsageCount = 1;
        Assert.Equal(15m, discounts.ApplyToPrice(absolute, inCategory, "EUR", 20m, today));
    }

    [Fact]
    public void ControllersRefuseAGoneProductAndAnInvalidPrice()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var articles = new ShopArticleController(shop);
        var article = newArticle(shop, "Hemd", -1m);
        var error = Assert.Throws<InvalidOperationException>(() => articles.Store(article));
        Assert.Contains("Preis", error.Message);
        Assert.Null(article.Id);

        article.GetLanguage("DE", shop).Price = 10m;
        articles.Store(article);
        var id = article.Id!.Value;
        var stale = articles.GetArticleById(id)!;
        articles.DeleteArticleById(id);

        Assert.Null(articles.GetArticleById(id));
        Assert.Throws<InvalidOperationException>(() => articles.Store(stale));
        Assert.Throws<InvalidOperationException>(() => articles.ToggleActive(id));
        var option = new ShopArticleOptionModel { ArticleId = id };
        option.GetLanguage("DE", shop).Name = "Größe";
        Assert.Throws<InvalidOperationException>(() => new ShopArticleOptionController(shop).Store(option));
    }

    [Fact]
    public void AVariantTakesOnlyItsArticlesOptionValuesAndKeepsThemInUse()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var articles = new ShopArticleController(shop);
        var shirt = newArticle(shop, "Hemd", 20m);
        var trousers = newArticle(shop, "Hose", 30m);
        articles.Store(shirt);
        articles.Store(trousers);
        ShopArticleOptionValueModel valueOf(ShopArticleModel article, string name)
        {
            var option = new ShopArticleOptionModel().Initialize(article, shop);
            option.GetLanguage("DE", shop).Name = "Größe";
            new ShopArticleOptionController(shop).Store(option);
            var value = new ShopArticleOptionValueModel().Initialize(option, shop);
            value.GetLanguage("DE", shop).Value = name;
            new ShopArticleOptionValueController(shop).Store(value);
            return value;
        }

        var xl = valueOf(shirt, "XL");
        var foreign = valueOf(trousers, "52");
        var variants = new ShopArticleVariantController(shop);
        var wrong = new ShopArticleVariantModel { OptionValues = { foreign } }.Initialize(shirt, shop);
        Assert.Throws<InvalidOperationException>(() => variants.Store(wrong));

        var variant = new ShopArticleVariantModel { Number = "1-XL", OptionValues = { xl } }.Initialize(shirt, shop);
        variant.GetLanguage("DE", shop).Price = 22m;
        variants.Store(variant);
        var read = articles.GetArticleById(shirt.Id!.Value)!;
        Assert.Equal("XL", Assert.Single(Assert.Single(read.Variants!).OptionValues).GetLanguage("DE", shop).Value);
        Assert.True(new ShopArticleOptionController(shop).IsOptionInUse(read.Options![0]));
        Assert.True(new ShopArticleOptionValueController(shop).IsOptionValueInUse(xl));
        Assert.False(new ShopArticleOptionValueController(shop).IsOptionValueInUse(foreign));
    }

    [Fact]
    public void TheLocalExcelExportHoldsTheShopAndLeavesOutWhatItCannotFetch()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        new ShopArticleController(shop).Store(newArticle(shop, "Hemd", 20m));
        var file = new FileInfo(Path.Combine(_fixture.Root.FullName, "export", "shop.xlsx"));

        var skipped = NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel.ShopLocalDataExportController.Export(
            new NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel.ShopLocalDataExportInformation { DestinationFilePath = file, Project = project });

        Assert.Equal(2, skipped.Length);
        using var package = new OfficeOpenXml.ExcelPackage(file);
        var articles = package.Workbook.Worksheets["Artikel"];
        Assert.Equal("Hemd", articles.Cells[2, 3].Value);
        Assert.Equal(20m, Convert.ToDecimal(articles.Cells[2, 4].Value));
        Assert.Null(package.Workbook.Worksheets["Bestellungen"]);
    }

    [Fact]
    public void AnArticleHoldsValuesOnlyOfItsSetsAttributesAndKeepsTheSetInUse()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var sets = new ShopArticleAttributeSetController(shop);
        ShopArticleAttributeModel attributeOf(string setName)
        {
            var set = new ShopArticleAttributeSetModel { Name = setName };
            sets.Store(set);
            var attribute = new ShopArticleAttributeModel { Type = ShopArticleAttribute.Text }.Initialize(set, shop);
            attribute.GetLanguage("DE", shop).Name = "Material";
            new ShopArticleAttributeController(shop).Store(attribute);
            return attribute;
        }

        var material = attributeOf("Textilien");
        var other = attributeOf("Möbel");
        var article = newArticle(shop, "Hemd", 20m);
        article.AttributeSetId = material.ArticleAttributeSetId;
        new ShopArticleController(shop).Store(article);
        var values = new ShopArticleAttributeValueController(shop);
        Assert.Throws<InvalidOperationException>(() => values.Store(new ShopArticleAttributeValueModel { ArticleId = article.Id!.Value, ArticleAttributeId = other.Id!.Value }));

        var value = new ShopArticleAttributeValueModel { ArticleId = article.Id!.Value, ArticleAttributeId = material.Id!.Value };
        value.GetLanguage("DE", shop).Value = "Leinen";
        values.Store(value);
        var read = new ShopArticleController(shop).GetArticleById(article.Id.Value)!;
        Assert.Equal("Textilien", read.AttributeSet!.Name);
        Assert.Equal("Leinen", Assert.Single(read.Attributes!).GetLanguage("DE", shop).Value);
        Assert.Throws<InvalidOperationException>(() => sets.Delete(read.AttributeSet));
        sets.Delete(sets.GetArticleAttributeSetById(other.ArticleAttributeSetId)!);
        Assert.Null(new ShopArticleAttributeController(shop).GetArticleAttributeById(other.Id.Value));
    }

    [Fact]
    public void ACopiedArticleGetsItsOwnOptionsVariantsAndNumberInTheSameCategories()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var articles = new ShopArticleController(shop);
        var category = newCategory(shop, "Hemden");
        var original = newArticle(shop, "Hemd", 20m);
        articles.Store(original);
        articles.SetCategoriesForArticle(original, new[] { category.Id!.Value });
        var option = new ShopArticleOptionModel().Initialize(original, shop);
        option.GetLanguage("DE", shop).Name = "Größe";
        new ShopArticleOptionController(shop).Store(option);
        var xl = new ShopArticleOptionValueModel().Initialize(option, shop);
        xl.GetLanguage("DE", shop).Value = "XL";
        new ShopArticleOptionValueController(shop).Store(xl);
        new ShopArticleVariantController(shop).Store(new ShopArticleVariantModel { OptionValues = { xl } }.Initialize(original, shop));

        var clone = new ShopArticleCloneController(shop).CloneArticle(original, false);

        Assert.NotEqual(original.Id, clone.Id);
        Assert.Equal("2", clone.Number);
        Assert.Equal("Hemd", clone.GetLanguage("DE", shop).Name);
        var clonedValue = Assert.Single(Assert.Single(clone.Options!).Values!);
        Assert.NotEqual(xl.Id, clonedValue.Id);
        Assert.Equal(clonedValue.Id, Assert.Single(Assert.Single(clone.Variants!).OptionValues).Id);
        Assert.Equal(new[] { original.Id, clone.Id }, articles.GetArticlesForCategory(category.Id.Value).Select(a => a.Id));

        articles.SortArticlesForCategory(category, SortArticleType.Number, false);
        Assert.Equal(new[] { clone.Id, original.Id }, articles.GetArticlesForCategory(category.Id.Value).Select(a => a.Id));
    }

    [Fact]
    public void AHeadStartWorkbookBecomesArticlesOfTheCategory()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        var category = newCategory(shop, "Hemden");
        var file = new FileInfo(Path.Combine(_fixture.Root.FullName, "headstart.xlsx"));
        using (var package = new OfficeOpenXml.ExcelPackage())
        {
            var sheet = package.Workbook.Worksheets.Add("Artikel");
            sheet.Cells["A1:C1"].LoadFromArrays(new[] { new object[] { "Nummer", "NAME", "Preis" } });
            sheet.Cells["A2:C2"].LoadFromArrays(new[] { new object[] { "H-1", "Leinenhemd", "12,50" } });
            sheet.Cells["A3:C3"].LoadFromArrays(new[] { new object[] { "H-2", "", 1 } });
            sheet.Cells["A4:C4"].LoadFromArrays(new[] { new object[] { "H-3", "Polohemd", 9.9 } });
            package.SaveAs(file);
        }

        NorvoFen.RuntimeBusinessLogic.Shop.Import.ShopLocalDataHeadstartImportController.Import(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All,
            new NorvoFen.RuntimeBusinessLogic.Shop.Import.ShopLocalDataHeadstartImportInformation { SourceFilePath = file, Project = project, DestinationCategory = category },
            out var count);

        Assert.Equal(2, count);
        var imported = new ShopArticleController(shop).GetArticlesForCategory(category.Id!.Value);
        Assert.Equal(new[] { "H-1", "H-3" }, imported.Select(a => a.Number));
        Assert.Equal(new[] { 12.50m, 9.9m }, imported.Select(a => a.GetLanguage("DE", shop).Price));
    }

    [Fact]
    public void ArticleMovedToTheTopOfItsCategoryKeepsItsNewPlace()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        new ShopLegalEntityController(shop).EnsureLegalEntitesSetUp();
        var category = newCategory(shop, "Hemden");
        var articles = new ShopArticleController(shop);
        var first = newArticle(shop, "Leinenhemd", 49.90m);
        articles.Store(first);
        var second = newArticle(shop, "Flanellhemd", 39.90m);
        articles.Store(second);
        articles.SetCategoriesForArticle(first, new[] { category.Id!.Value });
        articles.SetCategoriesForArticle(second, new[] { category.Id.Value });

        var links = new ShopArticlesCategoriesController(shop);
        Assert.Equal(new[] { first.Id!.Value, second.Id!.Value }, links.GetFor(category).Select(l => l.ArticleId));
        var link = links.GetFor(second, category)!;
        links.Store(link.Id!.Value, second.Id.Value, category.Id.Value, 0);

        Assert.Equal(new[] { second.Id.Value, first.Id.Value }, links.GetFor(category).Select(l => l.ArticleId));
    }

    [Fact]
    public void OptionValueDraggedBetweenTwoOthersIsListedBetweenThem()
    {
        using var project = _fixture.Open();
        var shop = project.CreateShopContext();
        new ShopLegalEntityController(shop).EnsureLegalEntitesSetUp();
        var article = newArticle(shop, "Leinenhemd", 49.90m);
        new ShopArticleController(shop).Store(article);
        var option = new ShopArticleOptionModel().Initialize(article, shop);
        option.GetLanguage("DE", shop).Name = "Größe";
        var options = new ShopArticleOptionController(shop);
        options.Store(option);
        foreach (var size in new[] { "S", "M", "L" })
        {
            var value = new ShopArticleOptionValueModel().Initialize(option, shop);
            value.GetLanguage("DE", shop).Value = size;
            new ShopArticleOptionValueController(shop).Store(value);
        }

        // As the option's value list does it: unnumbered values get their positions, then "S" is
        // dropped between "M" and "L".
        var rows = options.GetArticleOptionById(option.Id!.Value)!.Values!.Select(v => v.ToViewModel(shop, "DE", true)).ToList();
        var information = new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous, ShopContext = shop };
        OrderPositionHelper.EnsureOrderPositionsSet(rows, information);
        rows[0].OrderPosition = (rows[1].OrderPosition + rows[2].OrderPosition) / 2d;
        rows[0].StoreOrderPosition(information);

        Assert.Equal(new[] { "M", "S", "L" }, options.GetArticleOptionById(option.Id.Value)!.Values!.Select(v => v.GetLanguage("DE", shop).Value));
    }
}
