using System.Reflection;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Categories;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.Categories;
using NorvoFen.Main.Shop.UI.PaymentMethods;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.Shop.UI.ShipmentCosts;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBase.App;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>The shop's category and product editors, as their components run them against the project open in the host.</summary>
[Collection("MainHost")]
public sealed class ShopTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public ShopTests()
    {
        // As the main window opens a project: the open one is cleared, then the host's project loads the folder.
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        // The shop is switched on as its activation wizard does it.
        ShopFillingController.Fill(new ShopFillingInformation { Context = MainHost.Instance.ShopContext, EMail = "shop@example.org" });
        // The new shop's database template (with its first legal entity) is not on this machine: the shop settings
        // are stored once, as the settings editor does, which sets up the simple shop's legal entity.
        var settings = new ShopSettingsEditCoordinator(MainHost.Instance.ShopContext, MainHost.Instance.FolderScopeSearchContext, MainHost.Instance.Project);
        settings.Store(new ShopSettingsEditStoreInformation { Model = settings.Load() });
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    [Fact]
    public void TheFreewareLicenceKeepsTheSimpleShopAndRefusesLicensedArticleGroups()
    {
        // The host's licensing start, as the program runs it: no key is stored here, so the freeware licence is made.
        typeof(RuntimeAppBaseHost).GetMethod("InitializeLicensing", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(MainHost.Instance, null);

        Assert.True(LicenseManager.Instance.IsFreeware);
        Assert.NotNull(ShopSettingsController.FullOnlineShopLicenseChecker);
        Assert.True(new ShopSettingsController(MainHost.Instance.ShopContext).AllowOnlySimpleOnlineShop);
        Assert.NotNull(ArticleGroupHelper.LicenseChecker);
        Assert.True(ArticleGroupHelper.HasSufficientLicenseToInsertArticleGroup(new ArticleGroup { RequiredFeature = MinimumLayoutLicense.Free }));
        Assert.False(ArticleGroupHelper.HasSufficientLicenseToInsertArticleGroup(new ArticleGroup { RequiredFeature = MinimumLayoutLicense.RequiresBasicLicense }));
    }

    [Fact]
    public void AProductIsCreatedInANewCategoryThroughTheEditors()
    {
        var shop = MainHost.Instance.ShopContext;
        var categories = new ShopCategoriesEditCoordinator(shop);
        var category = categories.Create();
        var categoryEdit = categories.CreateEditModel(category);
        categoryEdit.SetSelectedName("  Kaffee ");
        categories.ApplyEditModel(category, categoryEdit);
        categories.Store(category);

        var articles = new ShopArticlesEditCoordinator(shop);
        var article = articles.Create();
        var edit = articles.CreateEditModel(article, category);
        edit.SetSelectedName("Espresso");
        edit.SetSelectedPrice(7.5m);
        edit.Number = " K-1 ";
        articles.ApplyEditModel(article, edit);
        articles.Store(article, edit, category);

        var language = edit.SelectedLanguageCode();
        var stored = new ShopArticleController(shop).GetArticleById(article.Id!.Value)!;
        Assert.Equal("K-1", stored.Number);
        Assert.Equal("Espresso", stored.GetLanguage(language, shop).Name);
        Assert.Equal(7.5m, stored.GetLanguage(language, shop).Price);
        var inCategory = Assert.Single(new ShopArticleController(shop).GetCategoriesForArticle(article.Id!.Value));
        Assert.Equal("Kaffee", inCategory.GetLanguage(language, shop).Name);
    }

    [Fact]
    public void TheCategoryTreeMarksAnActiveCategoryAsActive()
    {
        var shop = MainHost.Instance.ShopContext;
        var categories = new ShopCategoriesEditCoordinator(shop);
        var category = categories.Create();
        var edit = categories.CreateEditModel(category);
        edit.SetSelectedName("Tee");
        categories.ApplyEditModel(category, edit);
        categories.Store(category);

        // As the categories control binds its tree: one node per stored root category.
        var nodes = new ShopCategoryInListController(shop).GetRootCategories().Select(m => new ShopCategoryViewViewModel(m)).ToList();
        IVirtualTreeListData tree = new ShopCategoryViewViewModelCollection(nodes);
        var cell = new VirtualTreeGetCellValueInfo(Assert.Single(nodes), new TreeListColumn { FieldName = "IsActive" }, false);
        tree.VirtualTreeGetCellValue(cell);

        Assert.Equal("✓", cell.CellData);
    }

    [Fact]
    public void TheAllArticlesFilterNodeLoadsNoChildren()
    {
        // The categories control's "Alle Artikel" node has no category behind it.
        var filterNode = new ShopCategoryViewViewModel(null!);

        filterNode.EnsureChildrenPresent();

        Assert.Null(filterNode.Children);
    }

    [Fact]
    public void VatRatesBelowOnePercentKeepTheirLeadingZero()
    {
        // The editors' percentage labels (the payment method and shipment cost lists) and those of the older controls.
        foreach (var round in new Func<decimal, string>[] { Shop.UI.Articles.RoundingHelper.Round, Shop.Articles.RoundingHelper.Round })
        {
            Assert.Equal("0.5", round(0.5m));
            Assert.Equal("0", round(0.001m));
            Assert.Equal("19", round(19m));
        }
    }

    [Fact]
    public void AProductWithoutNumberIsRejectedAndLeftUnchanged()
    {
        var shop = MainHost.Instance.ShopContext;
        var articles = new ShopArticlesEditCoordinator(shop);
        var article = articles.Create();
        var edit = articles.CreateEditModel(article, null!);
        edit.SetSelectedName("Tasse");
        edit.Number = " ";

        var error = Assert.Throws<ValidationException>(() => articles.ApplyEditModel(article, edit));

        Assert.Contains("Artikelnummer", error.Message);
        Assert.Null(article.GetLanguage(edit.SelectedLanguageCode(), shop).Name);
    }

    [Fact]
    public void AStoredShipmentCostSetWithAnActiveRangeIsSaved()
    {
        var shop = MainHost.Instance.ShopContext;
        var sets = new ShopShipmentCostSetsEditCoordinator(shop);
        var set = sets.Create(new ShopLegalEntityController(shop).GetDefaultEntity()!);
        // The first range stores its new set first, as the set's editor does.
        var range = sets.CreateShipmentCost(set, ShopShipmentCostKind.Price, MainHost.Instance.Project);
        sets.ApplyShipmentCostEditModel(range, new ShopShipmentCostEditModel { Kind = ShopShipmentCostKind.Price, Name = "Standard", IsActive = true, Amount = 4.9m });
        sets.StoreShipmentCost(set, range);

        sets.ApplyEditModel(set, new ShopShipmentCostSetEditModel { Name = "Welt", IsActive = true, IsCatchAllCountries = true });
        sets.Store(set);

        Assert.Equal("Welt", new ShopShipmentCostSetController(shop).GetById(set.Id!.Value)!.Name);
    }

    [Fact]
    public void TwoActiveFreeFormPaymentMethodsPassTheLegalEntityCheck()
    {
        var shop = MainHost.Instance.ShopContext;
        var methods = new ShopPaymentMethodsEditCoordinator(shop);
        // A new legal entity, not stored yet: the check takes its payment methods as they are.
        var entity = new RuntimeBusinessLogic.Shop.Models.Primary.ShopLegalEntityModel().Initialize(shop);
        foreach (var name in new[] { "Barzahlung", "Scheck" })
        {
            var method = methods.Create(entity, ShopPaymentMethod.Anything);
            methods.ApplyEditModel(method, methods.CreateEditModel(method) with { Name = name, IsActive = true });
            entity.PaymentMethods.Add(method);
        }

        methods.Validate(entity);
    }
}
