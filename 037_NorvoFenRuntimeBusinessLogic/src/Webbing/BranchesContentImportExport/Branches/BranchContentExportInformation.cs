using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>What <see cref="BranchContentExportController.Export"/> exports and where to.</summary>
public sealed class BranchContentExportInformation
{
    public WebProject? WebProject { get; set; }

    /// <summary>The folder the package is written into.</summary>
    public DirectoryInfo? DestinationRootFolderPath { get; set; }

    /// <summary>The package's name: its folder's, or its file's without extension.</summary>
    public string? Name { get; set; }

    /// <summary>One XML file with all files embedded, instead of a folder with branch.xml and media/.</summary>
    public bool ExportAsSingleFile { get; set; }

    /// <summary>A picture that shows the branch in a list of branches; exported when set.</summary>
    public Image? ListImage { get; set; }

    /// <summary>The package's folder (<see cref="DestinationRootFolderPath"/>/&lt;name&gt;); for a single file the folder it goes into.</summary>
    public DirectoryInfo GetDestinationBaseFolderPathIntelligent()
    {
        var root = DestinationRootFolderPath ?? throw new InvalidOperationException("Es ist kein Zielordner für den Export angegeben.");
        return ExportAsSingleFile ? root : new DirectoryInfo(Path.Combine(root.FullName, fileSystemName));
    }

    /// <summary>The package's XML document: &lt;folder&gt;/branch.xml, or &lt;root&gt;/&lt;name&gt;.xml for a single file.</summary>
    public FileInfo GetDestinationFilePathIntelligent() =>
        new(Path.Combine(GetDestinationBaseFolderPathIntelligent().FullName, ExportAsSingleFile ? fileSystemName + @".xml" : BranchPackage.FolderXmlFileName));

    private string fileSystemName
    {
        get
        {
            var name = string.Concat((Name ?? string.Empty).Trim().Split(Path.GetInvalidFileNameChars()));
            return name.Length == 0 ? throw new InvalidOperationException("Der Export braucht einen Namen.") : name;
        }
    }
}
