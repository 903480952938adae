using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

/// <summary>What a new website project is made from.</summary>
public class WebProjectCreateInformation
{
    /// <summary>The name of the website; also the name of its folder in the projects folder.</summary>
    public string? WebName { get; set; }

    /// <summary>The host's folders; the project is created in its projects folder.</summary>
    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

    /// <summary>Another folder to create the project in, instead of one in the projects folder.</summary>
    public DirectoryInfo? ProjectFolderPath { get; set; }
}
