using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>
/// Moves a project's database to the place a move configuration names: a move to the database file
/// (<see cref="Database.ProjectDatabaseInformationSqlCe"/>) of a project that keeps its content there
/// removes a database configuration file that would point elsewhere; a move to a SQL Server database
/// creates the project's tables there, copies their rows and writes the database configuration file
/// that names that database, which the project then opens.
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
        var database = _project.DatabaseInformation ?? closedProjectDatabase() ?? throw new InvalidOperationException("Das Projekt ist nicht geladen.");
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

        if (_configuration.DatabaseType == WebDatabaseType.SqlServer && _configuration.DataQuerier is { } target)
        {
            report("Die Tabellen des Projekts werden in der Datenbank angelegt.");
            ProjectDatabaseSchema.Update(target);
            new Publishing.ProjectMover(_project) { Action = Action }.CopyTables(database.CreateQuerier(null, true), target);
            report("Datenbankkonfiguration wird geschrieben.");
            File.WriteAllText(database.ConfigurationFileSettings.ConfigFilePath, target.ConnectionString.ConnectionString + Environment.NewLine);
            report($"Projekt '{_project.BaseFolderPath ?? _closedProjectFolder}' verwendet nun die Datenbank auf dem SQL Server.");
            return;
        }

        throw new NotSupportedException($"Ein Verschieben der Datenbank nach '{_configuration.DatabaseType}' ist hier nicht möglich.");
    }
}
