using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>A move into the project's own database file (SQL Server Compact).</summary>
public sealed class SqlCeMoveConfiguration : IMoveConfiguration
{
    public WebDatabaseType DatabaseType => WebDatabaseType.SqlCe;

    /// <summary>A database file has no querier before the move makes it.</summary>
    public NorvoFen.Data.Abstract.IDataQuerier? DataQuerier => null;

    /// <summary>The project's database configuration file, which the move to the database file removes.</summary>
    public string? ConfigFilePath { get; set; }

    /// <summary>The project was opened read-only: nothing of it may be changed.</summary>
    public bool IsReadOnly { get; set; }
}
