using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class AttributeTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void APageSeesItsOwnThenTheEntailedThenTheGlobalValue()
    {
        using var project = _fixture.Open();
        var manager = project.AttributeManager;
        var folder = project.PageManager.RootProjectFolder!;
        var section = WebPageManager.FactorNewPage(folder);
        section.Name = "Bereich";
        section.Store(StoreInformation.All);
        var page = WebPageManager.FactorNewPage(section);
        page.Name = "Seite";
        page.Store(StoreInformation.All);

        new WebAttribute(project) { Name = "breadcrumb", Value = "Template", IsTemplateAttribute = true }.Store(StoreInformation.All);
        Assert.Null(manager.GetGlobalAttribute("breadcrumb", null));
        Assert.Equal("Template", manager.GetGlobalAttribute("breadcrumb", null, recursively: true));

        Assert.True(manager.SetGlobalAttributeIfModified("breadcrumb", "Sie sind hier:"));
        Assert.False(manager.SetGlobalAttributeIfModified("breadcrumb", "Sie sind hier:"));
        Assert.Equal("Sie sind hier:", page.GetInheritedAttributeValue("breadcrumb"));

        new WebAttribute(section) { Name = "breadcrumb", Value = "Bereich:", Entail = false }.Store(StoreInformation.All);
        Assert.Equal("Bereich:", section.GetInheritedAttributeValue("breadcrumb"));
        Assert.Equal("Sie sind hier:", page.GetInheritedAttributeValue("breadcrumb"));

        section.SetAttribute("breadcrumb", null, null);
        section.SetAttribute("breadcrumb", "Bereich (vererbt):", null);
        Assert.Equal("Bereich (vererbt):", page.GetInheritedAttributeValue("breadcrumb"));
        page.SetAttribute("breadcrumb", "Eigen:", null);
        Assert.Equal("Eigen:", manager.GetAllCumulatedEffectiveAttributes(page).Single(a => a.Name == "breadcrumb").Value);
        page.SetAttribute("breadcrumb", null, null);
        Assert.Null(page.GetAttributeValue("breadcrumb"));

        section.Delete(StoreInformation.All);
        Assert.Empty(manager.GetAllPageAttributes());
        Assert.Throws<InvalidOperationException>(() => new WebAttribute(project) { Name = "breadcrumb" }.Store(StoreInformation.All));
    }
}
