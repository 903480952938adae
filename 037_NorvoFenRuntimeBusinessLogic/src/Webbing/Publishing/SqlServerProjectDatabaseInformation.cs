using NorvoFen.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

/// <summary>
/// The database of a project that keeps its content on a SQL Server: the project's database
/// configuration file (content/database.config) holds the connection string (its first line that
/// is not empty).
/// </summary>
public sealed class SqlServerProjectDatabaseInformation : ProjectDatabaseInformationBase
{
    /// <summary>The provider of the SQL Server connection strings (selects the SQL Server querier).</summary>
    public const string ProviderName = @"Microsoft.Data.SqlClient";

    public SqlServerProjectDatabaseInformation(DirectoryInfo projectFolder)
    {
        ProjectFolder = projectFolder ?? throw new ArgumentNullException(nameof(projectFolder));
    }

    public DirectoryInfo ProjectFolder { get; }

    public override ProjectDatabaseConfigurationFileSettings ConfigurationFileSettings =>
        new(Path.Combine(ProjectFolder.FullName, ProjectDatabaseInformationSqlCe.DatabaseFolderName, ProjectDatabaseConfigurationFileSettings.FileName));

    /// <summary>The connection string of the configuration file; null when there is none.</summary>
    public override string? ConnectionString =>
        File.Exists(ConfigurationFileSettings.ConfigFilePath)
            ? File.ReadAllLines(ConfigurationFileSettings.ConfigFilePath).Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0)
            : null;

    public override bool Exists => !string.IsNullOrEmpty(ConnectionString);

    public override WebDatabaseType DatabaseType => WebDatabaseType.SqlServer;

    public override IDataQuerier CreateQuerier(DataCacheManager? cacheManager, bool isReadOnly = false)
    {
        var connectionString = new SmartConnectionString(
            ConnectionString ?? throw new InvalidOperationException($"Die Datenbankkonfiguration „{ConfigurationFileSettings.ConfigFilePath}“ nennt keine Datenbank."), ProviderName);
        var querier = new ConnectionStringInfo(connectionString).CreateQuerierInstance();
        querier.Initialize(cacheManager!, connectionString);
        return querier;
    }

    public override void CompactDatabase(bool throwOnError)
    {
        // A server database is kept by its server.
    }
}
