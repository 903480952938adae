using System.Data.SqlServerCe;
using NorvoFen.Data.SqlCe;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class ProjectDatabaseSchemaTests : IDisposable
{
    private readonly DirectoryInfo _folder = new(Path.Combine(Path.GetTempPath(), "norvofen-bl-old-" + Guid.NewGuid().ToString("N")));

    public void Dispose()
    {
        try { _folder.Delete(true); } catch (IOException) { }
    }

    [Fact]
    public void AProjectOfAnEarlierVersionGetsTheMissingTablesAndColumnsWhenOpened()
    {
        // An earlier project: its database knows only a smaller [Page] table with one project folder.
        var database = Path.Combine(_folder.FullName, "content", "content.sdf");
        Directory.CreateDirectory(Path.GetDirectoryName(database)!);
        using (var engine = new SqlCeEngine(DataSqlCeQuerier.MakeCsb(database, null, null).ConnectionString)) engine.CreateDatabase();
        var connectionString = DataSqlCeQuerier.GetSqlCeFilePathConnectionString(database);
        var querier = new NorvoFen.Data.Common.ConnectionStringInfo(connectionString).CreateQuerierInstance();
        querier.Initialize(null!, connectionString);
        querier.ExecuteNonQuery("CREATE TABLE [Page] ([ID] INT IDENTITY(1,1) NOT NULL, [ParentPageID] INT NOT NULL DEFAULT 0, [ProjectFolderID] INT NOT NULL DEFAULT 0, [IsProjectFolder] BIT NOT NULL DEFAULT 0, [Name] NVARCHAR(255) NOT NULL, CONSTRAINT [PK_Page] PRIMARY KEY ([ID]))");
        querier.ExecuteNonQuery("INSERT INTO [Page] ([ParentPageID], [ProjectFolderID], [IsProjectFolder], [Name]) VALUES (0, 1, 1, 'Alt')");

        using var project = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
        project.Load(new ZspFileOrDirectoryInfo(_folder));

        var folder = project.PageManager.RootProjectFolder!;
        Assert.Equal("Alt", folder.Name);
        var page = WebPageManager.FactorNewPage(folder);
        page.Name = "Neu";
        page.MetaKeywords = new[] { "a", "b" };
        page.Store(StoreInformation.All);
        new WebUser(project) { SamName = "bert" }.Store(StoreInformation.All);

        project.ClearInMemoryCache();
        Assert.Equal(new[] { "a", "b" }, project.PageManager.GetPageByID(page.ID)!.MetaKeywords);
        Assert.NotNull(project.UserManager.GetUserBySamName("bert"));
    }
}
