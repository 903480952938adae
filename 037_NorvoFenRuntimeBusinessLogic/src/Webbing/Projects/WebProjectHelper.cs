using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// Finding website projects on disk: which path is a project, which folder a path inside a
/// project (its database file, a ".zpproject" file) stands for, and the project's name.
/// </summary>
public class WebProjectHelper
{
    public const string ProjectFileExtension = @".zpproject";

    /// <summary>
    /// The project folder that a path stands for: a folder as it is; the database file
    /// (content/content.sdf) the folder above its own; any other file its folder. Null for an
    /// empty path.
    /// </summary>
    public static string? NormalizeWebProjectPath(ZspFileOrDirectoryInfo? fileOrFolderPath) =>
        NormalizeWebProjectPath(fileOrFolderPath?.FullName);

    public static string? NormalizeWebProjectPath(string? fileOrFolderPath)
    {
        if (string.IsNullOrWhiteSpace(fileOrFolderPath)) return null;

        var path = Path.GetFullPath(fileOrFolderPath!.Trim().Trim('"'));
        if (Directory.Exists(path)) return path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        var file = new FileInfo(path);
        var folder = file.Directory;
        if (folder == null) return path;

        if (string.Equals(file.Name, ProjectDatabaseInformationSqlCe.FixDatabaseFileName, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(folder.Name, ProjectDatabaseInformationSqlCe.DatabaseFolderName, StringComparison.OrdinalIgnoreCase) &&
            folder.Parent != null)
        {
            return folder.Parent.FullName;
        }

        return file.Exists ? folder.FullName : path;
    }

    /// <summary>True when the path stands for a folder that holds a project database.</summary>
    public bool IsValidWebPath(ZspFileOrDirectoryInfo? fileOrFolderPath)
    {
        var folder = NormalizeWebProjectPath(fileOrFolderPath);
        return !string.IsNullOrEmpty(folder) &&
               Directory.Exists(folder) &&
               new ProjectDatabaseInformationSqlCe(new DirectoryInfo(folder)).Exists;
    }

    /// <summary>
    /// The name of the website in the project: the name stored in its general settings, else the
    /// name of its folder.
    /// </summary>
    public string? IntelliGetWebProjectName(ZspFileOrDirectoryInfo? fileOrFolderPath)
    {
        var folder = NormalizeWebProjectPath(fileOrFolderPath);
        if (string.IsNullOrEmpty(folder)) return null;

        var settingsFile = Path.Combine(folder, WebProjectSettingsBase.SettingsFolderName, @"general.xml");
        if (File.Exists(settingsFile))
        {
            var storage = new PersistentXmlFilePairStorage { FilePath = settingsFile };
            if (storage.RetrieveValue(nameof(WebProjectSettingsGeneral.WebName), null) is string name && !string.IsNullOrWhiteSpace(name))
            {
                return name;
            }
        }

        return new DirectoryInfo(folder).Name;
    }
}
