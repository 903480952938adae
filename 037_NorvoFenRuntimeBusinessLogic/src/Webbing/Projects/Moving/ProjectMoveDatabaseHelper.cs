namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

/// <summary>Makes the move configurations of a project from its database configuration file.</summary>
public sealed class ProjectMoveDatabaseHelper
{
    private readonly string? _configFilePath;

    public ProjectMoveDatabaseHelper(string? configFilePath)
    {
        _configFilePath = configFilePath;
    }

    public SqlCeMoveConfiguration MakeSqlCeMoveConfiguration(bool isReadOnly) =>
        new() { ConfigFilePath = _configFilePath, IsReadOnly = isReadOnly };
}
