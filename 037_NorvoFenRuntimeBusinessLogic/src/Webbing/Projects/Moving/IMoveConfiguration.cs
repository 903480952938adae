using NorvoFen.Data.Abstract;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>Where a project's database is moved to (<see cref="ProjectMover"/>).</summary>
public interface IMoveConfiguration
{
    WebDatabaseType DatabaseType { get; }

    /// <summary>The querier of the target database where the move goes to a server; null for a database file.</summary>
    IDataQuerier? DataQuerier { get; }
}
