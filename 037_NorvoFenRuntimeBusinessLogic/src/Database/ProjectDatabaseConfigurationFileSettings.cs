namespace NorvoFen.RuntimeBusinessLogic.Database;

/// <summary>
/// Where the database configuration file of a project lies ("content/database.config"): it names
/// a SQL Server database when the project keeps its content there; without it the project uses
/// its database file.
/// </summary>
public sealed class ProjectDatabaseConfigurationFileSettings
{
    public const string FileName = @"database.config";

    public ProjectDatabaseConfigurationFileSettings(string configFilePath)
    {
        ConfigFilePath = configFilePath;
    }

    public string ConfigFilePath { get; }
}
