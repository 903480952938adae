using NorvoFen.RuntimeBusinessLogic.Database;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

public static class IncompleteProjectTemplateHelper
{
    /// <summary>A template without project.json or without its project database must be downloaded (again) before use.</summary>
    public static bool IsProjectTemplateIncomplete(ProjectTemplate? projectTemplate) =>
        projectTemplate == null ||
        !projectTemplate.ConfigurationFilePath.Exists ||
        !File.Exists(Path.Combine(projectTemplate.BaseFolderPath.FullName, ProjectDatabaseInformationSqlCe.DatabaseFolderName, ProjectDatabaseInformationSqlCe.FixDatabaseFileName));
}
