using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using System.Data.SqlServerCe;
using NorvoFen.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;
using NorvoFen.Data.SqlCe;

namespace NorvoFen.RuntimeBusinessLogic.Database;

/// <summary>
/// Where the database of a website project lies and how it is reached: the fixed file
/// "content.sdf" in the sub-folder "content" of the project folder (Project/content/content.sdf),
/// opened through NorvoFen.Data's SQL Server Compact flavour.
/// </summary>
public sealed class ProjectDatabaseInformationSqlCe : ProjectDatabaseInformationBase
{
    public const string FixDatabaseFileName = @"content.sdf";

    public const string DatabaseFolderName = @"content";

    public ProjectDatabaseInformationSqlCe(DirectoryInfo projectFolder)
    {
        ProjectFolder = projectFolder ?? throw new ArgumentNullException(nameof(projectFolder));
    }

    public DirectoryInfo ProjectFolder { get; }

    public override FileInfo DatabaseFilePath => new(Path.Combine(ProjectFolder.FullName, DatabaseFolderName, FixDatabaseFileName));

    public override bool Exists => DatabaseFilePath.Exists;

    public override string ConnectionString => DataSqlCeQuerier.MakeCsb(DatabaseFilePath.FullName, null, null).ConnectionString;

    /// <summary>
    /// Makes the empty database file and runs the schema script on it.
    /// </summary>
    public void CreateDatabase()
    {
        var file = DatabaseFilePath;
        if (file.Exists)
        {
            throw new InvalidOperationException($"Die Datenbank „{file.FullName}“ besteht bereits.");
        }

        Directory.CreateDirectory(file.DirectoryName!);
        using (var engine = new SqlCeEngine(DataSqlCeQuerier.MakeCsb(file.FullName, null, null).ConnectionString))
        {
            engine.CreateDatabase();
        }

        var querier = CreateQuerier(null);
        foreach (var statement in ProjectDatabaseSchema.GetStatements())
        {
            querier.ExecuteNonQuery(statement);
        }
    }

    public override IDataQuerier CreateQuerier(DataCacheManager? cacheManager, bool isReadOnly = false)
    {
        var connectionString = DataSqlCeQuerier.GetSqlCeFilePathConnectionString(DatabaseFilePath.FullName, true, NorvoFen.RuntimeBase.Data.SqlCeHelper.FlushInterval, NorvoFen.RuntimeBase.Data.SqlCeHelper.MaxBufferSize, isReadOnly);
        var querier = new ConnectionStringInfo(connectionString).CreateQuerierInstance();
        querier.Initialize(cacheManager!, connectionString);
        return querier;
    }

    public override WebDatabaseType DatabaseType => WebDatabaseType.SqlCe;


    public override ProjectDatabaseConfigurationFileSettings ConfigurationFileSettings =>
        new(Path.Combine(ProjectFolder.FullName, DatabaseFolderName, ProjectDatabaseConfigurationFileSettings.FileName));

    public override void CompactDatabase(bool throwOnError)
    {
        try
        {
            using var engine = new SqlCeEngine(DataSqlCeQuerier.MakeCsb(DatabaseFilePath.FullName, null, null).ConnectionString);
            engine.Compact(null);
            LogAndTraceHelper.LogInfo($"Datenbank „{DatabaseFilePath.FullName}“ komprimiert.");
        }
        catch (Exception exception) when (!throwOnError)
        {
            LogAndTraceHelper.LogError(exception, $"Datenbank „{DatabaseFilePath.FullName}“ konnte nicht komprimiert werden.");
        }
    }
}
