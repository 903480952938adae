using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class ExtraMenuTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void AProjectFolderOverridesTheGlobalSlotsForItsPagesAndUnsetSlotsAreCleared()
    {
        using var project = _fixture.Open();
        var folder = project.PageManager.RootProjectFolder!;
        var page = project.PageManager.GetPageChildPages(folder).Single();
        var controller = new ExtraMenuController(project);

        controller.SetModels(new[]
        {
            new ExtraMenuModel { Name = "Impressum", Url = "impressum.html" },
            new ExtraMenuModel { Name = "Shop", Url = "https://shop.example", Target = "_blank", NoFollow = true },
        }, null);
        var before = controller.DumpAsJsonString();
        controller.WantExtraMenu = true;
        Assert.NotEqual(before, controller.DumpAsJsonString());
        Assert.False(controller.CanLanguageMenu);

        controller.SetModels(new[] { new ExtraMenuModel { Name = "Kontakt", Url = "kontakt.html" } }, folder);
        var forPage = controller.GetModels(page);
        Assert.Equal(6, forPage.Count);
        Assert.Equal("Kontakt", forPage[0].Name);
        Assert.Equal("Shop", forPage[1].Name);
        Assert.True(forPage[1].NoFollow);

        controller.SetModels(new[] { new ExtraMenuModel { Name = "Impressum", Url = "impressum.html" } }, null);
        Assert.Null(controller.GetModels(null)[1].Name);
        Assert.True(new ExtraMenuController(project).WantExtraMenu);
    }
}
