using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The helpers of the branch content tools (zp_project_branch_content_export/_import/_reapply):
/// the export's name and target, the package's XML file, and the counts compared around an import.
/// </summary>
public sealed partial class ProjectReadService
{
    /// <summary>The name given (trimmed), else the project's title, else its folder's name.</summary>
    private static string ResolveBranchContentExportName(WebProject project, DirectoryInfo projectFolder, string? exportName)
    {
        if (!string.IsNullOrWhiteSpace(exportName)) return exportName!.Trim();
        var title = project.SettingsGeneral.Title;
        return string.IsNullOrWhiteSpace(title) ? projectFolder.Name : title.Trim();
    }

    /// <summary>An export never writes over an earlier one: its file (or its non-empty folder) must not exist yet.</summary>
    private static void EnsureBranchContentExportTargetDoesNotExist(BranchContentExportInformation information)
    {
        var file = information.GetDestinationFilePathIntelligent();
        if (file.Exists)
            throw new InvalidOperationException($"Das Export-Ziel „{file.FullName}“ existiert bereits.");

        if (!information.ExportAsSingleFile)
        {
            var folder = information.GetDestinationBaseFolderPathIntelligent();
            if (folder.Exists && folder.EnumerateFileSystemInfos().Any())
                throw new InvalidOperationException($"Der Export-Zielordner „{folder.FullName}“ existiert bereits und ist nicht leer.");
        }
    }

    /// <summary>
    /// The package's XML file: the file given, or in a folder given its branch.xml (else its only
    /// XML file).
    /// </summary>
    private static (FileInfo XmlFile, string ResolvedSourcePath, bool WasDirectoryInput) ResolveBranchContentPackageXmlFile(string sourcePath)
    {
        if (string.IsNullOrWhiteSpace(sourcePath))
            throw new ArgumentException("Ein Quellpfad des Branchen-/Content-Pakets muss angegeben werden.", nameof(sourcePath));

        var fullPath = Path.GetFullPath(Environment.ExpandEnvironmentVariables(sourcePath.Trim()));
        if (File.Exists(fullPath)) return (new FileInfo(fullPath), fullPath, false);

        var folder = new DirectoryInfo(fullPath);
        if (!folder.Exists)
            throw new FileNotFoundException("Das Branchen-/Content-Paket wurde nicht gefunden.", fullPath);

        var branchXml = new FileInfo(Path.Combine(folder.FullName, @"branch.xml"));
        if (branchXml.Exists) return (branchXml, folder.FullName, true);

        var xmlFiles = folder.GetFiles(@"*.xml");
        return xmlFiles.Length == 1
            ? (xmlFiles[0], folder.FullName, true)
            : throw new FileNotFoundException("Im Ordner wurde keine eindeutige Paket-XML-Datei (branch.xml) gefunden.", folder.FullName);
    }

    private static (int ImageCount, int FileCount) CountBranchAssets(WebProject project) =>
        (project.AssetManager.GetAllImageAssets().Count(), project.AssetManager.GetAllFileAssets().Count());

    /// <summary>The stored keywords of all pages refreshed, as the clean-up step does it.</summary>
    private static void UpdateAllPageKeywords(WebProject project) =>
        RunCleanupPrepare(project, null, CancellationToken.None, null);
}
