using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>Where a project's database is moved to (<see cref="ProjectMover"/>).</summary>
public interface IMoveConfiguration
{
    WebDatabaseType DatabaseType { get; }
}
