using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Files.Main;
using NorvoFen.Main.Assets.UI.Files.Other.FileSelect;
using NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned;
using NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;
using NorvoFen.Main.Backup.Restore;
using NorvoFen.Main.Backup.Restore.Content;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;
using NorvoFen.Main.Permissions;
using NorvoFen.Main.Recycler.UI;
using NorvoFen.Main.Developer;
using NorvoFen.Main.Program;
using NorvoFen.Main.Publishing;
using NorvoFen.Main.Settings;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.Shell.UI.PagesAndPreview;
using NorvoFen.Main.Shop.UI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Websites.UI;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.Main.Shop.UI.Categories;
using NorvoFen.Main.Shop.UI.CategoriesAndArticles;
using NorvoFen.Main.Shop.UI.LegalEntities;
using NorvoFen.Main.Shop.UI.PaymentMethods;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.Shop.UI.Texts;
using NorvoFen.Main.UserManagement;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using Xunit.Abstractions;
using MainFileAssetFiles = NorvoFen.Main.Assets.UI.Files.Main.Content.FileAssetFilesComponent;
using SelectFileAssetFiles = NorvoFen.Main.Assets.UI.Files.Other.FileSelect.Content.FileAssetFilesComponent;

namespace NorvoFen.Main.Tests;

/// <summary>The main page and its screens render with the main window's services, each with the parameters its caller
/// gives it, in a website (with its shop switched on) open in the main host.</summary>
[Collection("MainHost")]
public sealed class ScreenRenderTests(ITestOutputHelper output)
{
    [Fact]
    public async Task The_main_page_and_the_screens_with_grids_render()
    {
        using var fixture = new ProjectFixture();
        await using var renderer = new MainScreenRenderer();
        renderer.OpenProject(fixture.ProjectFolder);
        // The shop is switched on as in ShopTests (its activation wizard, then its settings stored once).
        var shop = MainHost.Instance.ShopContext;
        ShopFillingController.Fill(new ShopFillingInformation { Context = shop, EMail = "shop@example.org" });
        var settings = new ShopSettingsEditCoordinator(shop, MainHost.Instance.FolderScopeSearchContext, MainHost.Instance.Project);
        settings.Store(new ShopSettingsEditStoreInformation { Model = settings.Load() });
        var category = new ShopCategoryModel().Initialize(shop, 0);

        // The main page (MainIndex, whose own start registers with the command routing of the window): its navigation,
        // pages and preview, and each main menu panel as the navigation shows it.
        var screens = new (Type Type, Dictionary<string, object?>? Parameters)[]
        {
            (typeof(LeftNavigation), null),
            (typeof(PagesAndPreview), null),
            (typeof(WebsiteOptionsMainMenu), null),
            (typeof(SettingOptionsMainMenu), null),
            (typeof(RecyclerMainComponent), null),
            (typeof(PublishingOptionsMainMenu), null),
            (typeof(DeveloperOptionsMainMenu), null),
            (typeof(ShopOptionsMainMenu), null),
            (typeof(ProgramOptionsMainMenu), null),
            (typeof(HelpOptionsMainMenu), null),
            (typeof(BackupRestoreWizardWelcomeComponent), new() { ["Model"] = new BackupRestoreWizardComponentModel() }),
            (typeof(PermissionsEditComponent), new() { ["PageId"] = MainHost.Instance.Project.PageManager.RootProjectFolder!.ID }),
            (typeof(UserGroupEditComponent), new() { ["Group"] = new WebUserGroup(MainHost.Instance.Project), ["Caption"] = "Benutzergruppe anlegen" }),
            (typeof(ShopCategoriesAndArticlesComponent), null),
            (typeof(ShopLegalEntitiesComponent), null),
            (typeof(ShopPaymentMethodsComponent), new() { ["LegalEntity"] = new ShopLegalEntityController(shop).GetDefaultEntity(), ["Caption"] = "Zahlungsarten" }),
            (typeof(ShopTextsComponent), null),
            (typeof(ShopArticleComponent), new() { ["Article"] = new ShopArticleModel().Initialize(shop), ["IsNewModel"] = true, ["Caption"] = "Artikel anlegen", ["InitialCategory"] = category }),
            (typeof(ShopCategoryComponent), new() { ["Category"] = category, ["IsNewModel"] = true }),
            (typeof(MainFileAssetFiles), new() { ["Model"] = new AssetManagementFilesComponentModel() }),
            (typeof(SelectFileAssetFiles), new() { ["Model"] = new SelectFileComponentModel() }),
            (typeof(CheckOrphanedImageAssetsWizardFinishedResultsComponent), new() { ["Model"] = new CheckOrphanedImageAssetsWizardComponentModel() }),
            (typeof(MultiplePageSelectionEditContentComponent), new() { ["Model"] = new MultiplePageSelectionEditComponentModel(), ["Results"] = new MultiplePageSelectionEditComponentResult() }),
        };

        var failures = new List<string>();
        foreach (var (type, parameters) in screens)
        {
            try
            {
                var html = await renderer.RenderAsync(type, parameters,
                    c => c is MainComponentRootPanelsBase panel ? panel.SetVisible(true) : Task.CompletedTask);
                output.WriteLine($"{type.Name}: {html.Length} Zeichen, {System.Text.RegularExpressions.Regex.Count(html, "<th")} Spaltenköpfe");
            }
            catch (Exception exception)
            {
                failures.Add($"{type.Name}: {exception.GetType().Name}: {exception.Message}");
            }
        }

        Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
    }
}
