using Microsoft.Data.SqlClient;
using NorvoFen.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>A move into a database on a SQL Server, reached through the connection the user entered.</summary>
public sealed class SqlServerMoveConfiguration : IMoveConfiguration
{
    public WebDatabaseType DatabaseType => WebDatabaseType.SqlServer;

    /// <summary>The querier of the target server database; null until <see cref="Initialize"/>.</summary>
    public IDataQuerier? DataQuerier { get; private set; }

    public void Initialize(SqlConnectionStringBuilder connectionStringBuilder)
    {
        if (connectionStringBuilder == null) throw new ArgumentNullException(nameof(connectionStringBuilder));

        var connectionString = new SmartConnectionString(connectionStringBuilder.ConnectionString, SqlServerProjectDatabaseInformation.ProviderName);
        var querier = new ConnectionStringInfo(connectionString).CreateQuerierInstance();
        querier.Initialize(null!, connectionString);
        DataQuerier = querier;
    }
}
