using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

public sealed partial class ProjectMover
{
    private DirectoryInfo? _closedProjectFolder;

    /// <summary>Closes the project (without asking) so that its database can be moved; <see cref="ReopenProject"/> loads it again.</summary>
    public void CloseProject()
    {
        if (!_project.IsLoaded) return;
        _closedProjectFolder = _project.BaseFolderPath;
        _project.Close(WaitFinishedInfo.All, true);
    }

    /// <summary>Loads the project that <see cref="CloseProject"/> closed again (into the same object).</summary>
    public void ReopenProject()
    {
        if (_project.IsLoaded || _closedProjectFolder == null) return;
        _project.Load(new ZspFileOrDirectoryInfo(_closedProjectFolder));
        _closedProjectFolder = null;
    }

    /// <summary>The database of the project that <see cref="CloseProject"/> closed, as loading picks it; null when none was closed.</summary>
    private ProjectDatabaseInformationBase? closedProjectDatabase()
    {
        if (_closedProjectFolder == null) return null;
        ProjectDatabaseInformationBase database = new ProjectDatabaseInformationSqlCe(_closedProjectFolder);
        return database.SafeConfigFilePath != null ? new SqlServerProjectDatabaseInformation(_closedProjectFolder) : database;
    }
}
