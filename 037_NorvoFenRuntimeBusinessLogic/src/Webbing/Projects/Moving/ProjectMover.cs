using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>
/// Moves a project's database to the place a move configuration names. Here every project keeps
/// its content in its database file (<see cref="Database.ProjectDatabaseInformationSqlCe"/>): a move
/// to the database file leaves the content where it is and removes a database configuration file
/// that would point elsewhere; a move to a database server needs that server, which this build
/// can't reach.
/// </summary>
public sealed partial class ProjectMover
{
    private readonly WebProject _project;
    private readonly IMoveConfiguration _configuration;

    public ProjectMover(WebProject project, IMoveConfiguration configuration)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    public void Move()
    {
        var database = _project.DatabaseInformation ?? throw new InvalidOperationException("Das Projekt ist nicht geladen.");
        if (_configuration is SqlCeMoveConfiguration sqlCe && database.DatabaseType == sqlCe.DatabaseType)
        {
            if (sqlCe.IsReadOnly) throw new InvalidOperationException("Das Projekt ist schreibgeschützt geöffnet.");
            if (!string.IsNullOrEmpty(sqlCe.ConfigFilePath) && File.Exists(sqlCe.ConfigFilePath))
            {
                File.Delete(sqlCe.ConfigFilePath!);
            }

            report($"Die Datenbank von Projekt '{_project.BaseFolderPath}' liegt bereits in der Projektdatei.");
            return;
        }

        throw new NotSupportedException($"Ein Verschieben der Datenbank nach '{_configuration.DatabaseType}' ist hier nicht möglich.");
    }
}
