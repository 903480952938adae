using System.Drawing;
using NorvoFen.AutomationServer.Mcp;

namespace NorvoFen.AutomationServer.Tests;

/// <summary>An article group's required licence, and the embedded media of a branch package.</summary>
public sealed class ArticleGroupAndBranchPackageTests : IClassFixture<TestProject>
{
    private readonly TestProject _project;

    public ArticleGroupAndBranchPackageTests(TestProject project) => _project = project;

    private string P => _project.ProjectPath;

    private void writeArticleGroup(string name, string json)
    {
        var folder = Directory.CreateDirectory(Path.Combine(P, "article-groups", name));
        File.WriteAllText(Path.Combine(folder.FullName, "articlegroup.json"), json);
        File.WriteAllText(Path.Combine(folder.FullName, "content.json"), """{ "containers": [ { "paragraphs": [ { "columns": [ { "articles": [] } ] } ] } ] }""");
    }

    [Fact]
    public void ArticleGroupThatNeedsALicenceIsRefusedWithoutAKey()
    {
        writeArticleGroup("premium", """{ "name": "Premium", "requiredFeature": "Professional" }""");
        writeArticleGroup("frei", """{ "name": "Frei" }""");
        var page = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type != "ProjectFolder");
        var area = NorvoFenProjectTools.ListPageAreas(_project.Service, P, page.Id).Areas.First();

        var refused = Assert.Throws<InvalidOperationException>(() => NorvoFenProjectTools.InsertArticleGroup(_project.Service, P, page.Id, area.Name, "Premium"));
        Assert.Contains("erlaubt das Einfügen der Artikelgruppe „Premium“ nicht", refused.Message);
        Assert.Equal(1, NorvoFenProjectTools.InsertArticleGroup(_project.Service, P, page.Id, area.Name, "Frei").Imported.ContainerCount);
    }

    [Fact]
    public void SingleFilePackageReportsItsEmbeddedPictures()
    {
        var picture = Path.Combine(_project.Folder.FullName, "brot.png");
        using (var bitmap = new Bitmap(40, 30)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
        NorvoFenProjectTools.ImportImageAsset(_project.Service, P, picture);
        var destination = Directory.CreateTempSubdirectory("norvofen-branch-media-");
        try
        {
            var export = NorvoFenProjectTools.CreateBranchContentExport(_project.Service, P, destination.FullName, "Bilder");
            Assert.True(NorvoFenProjectTools.InspectBranchContentPackage(_project.Service, export.Export.FilePath).Package.ContainsEmbeddedMediaData);
        }
        finally
        {
            destination.Delete(true);
        }
    }
}
