namespace NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

/// <summary>A job of <see cref="NativeBranchContentReApplyAction"/>: which package goes into which project.</summary>
public sealed class NativeJobInformation
{
    /// <summary>The project (its folder or database file).</summary>
    public string? ProjectPath { get; set; }

    /// <summary>The branch content package (its folder or XML file).</summary>
    public string? SourcePath { get; set; }

    /// <summary>Removes the project's global attributes, images, files and their categories before the import.</summary>
    public bool ClearAllBefore { get; set; } = true;

    /// <summary>Imports the package's logo after its content.</summary>
    public bool ImportLogo { get; set; } = true;
}
