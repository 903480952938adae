using System.Data.SqlServerCe;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.SqlCe;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using SqlServerProjectDatabaseInformation = NorvoFen.RuntimeBusinessLogic.Webbing.Publishing.SqlServerProjectDatabaseInformation;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>
/// The move of a project's database to a database server, as the program options' wizard runs it. No SQL Server
/// runs here: the server database is an empty database file, reached through a querier as the server's would be.
/// </summary>
public sealed class ProjectMoveTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    private sealed class ServerDatabase : IMoveConfiguration
    {
        public WebDatabaseType DatabaseType => WebDatabaseType.SqlServer;

        public IDataQuerier? DataQuerier { get; init; }
    }

    [Fact]
    public void AMoveToADatabaseServerCreatesTheTablesCopiesTheRowsAndWritesTheConfiguration()
    {
        var file = Path.Combine(_fixture.Root.FullName, "server.sdf");
        using (var engine = new SqlCeEngine(DataSqlCeQuerier.MakeCsb(file, null, null).ConnectionString)) engine.CreateDatabase();
        var connectionString = DataSqlCeQuerier.GetSqlCeFilePathConnectionString(file);
        var server = new NorvoFen.Data.Common.ConnectionStringInfo(connectionString).CreateQuerierInstance();
        server.Initialize(null!, connectionString);
        using var project = _fixture.Open();
        var page = PageContentTests.AddPage(project, "Kontakt");
        var steps = new List<string>();

        // As the wizard: the project is closed, moved, and opened again by the mover.
        var mover = new ProjectMover(project, new ServerDatabase { DataQuerier = server }) { Action = steps.Add };
        mover.CloseProject();
        mover.Move();

        Assert.Equal("Kontakt", server.ExecuteValue("SELECT [Name] FROM [Page] WHERE [ID] = @ID", server.CreateParameterCollection(server.CreateParameter("@ID", page.ID))));
        Assert.True(server.ContainsTable("ParagraphColumn"));
        Assert.Contains(steps, s => s.Contains("„Page“"));
        // The project opens the server database that its configuration file names.
        var configured = new SqlServerProjectDatabaseInformation(_fixture.ProjectFolder);
        Assert.True(configured.Exists);
        Assert.Equal(connectionString.ConnectionString, configured.ConnectionString);
        Assert.Equal(configured.ConfigurationFileSettings.ConfigFilePath, new ProjectDatabaseInformationSqlCe(_fixture.ProjectFolder).SafeConfigFilePath);
    }
}
