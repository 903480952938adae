namespace NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

/// <summary>The kind of database a website project keeps its content in.</summary>
public enum WebDatabaseType
{
    /// <summary>The database file in the project folder (SQL Server Compact).</summary>
    SqlCe = 0,
    MSSQLSERVERCE = SqlCe,
    Embedded = SqlCe,

    /// <summary>A database on a SQL Server, named by the project's database configuration file.</summary>
    SqlServer = 1,
    MSSQLSERVER = SqlServer,
}
