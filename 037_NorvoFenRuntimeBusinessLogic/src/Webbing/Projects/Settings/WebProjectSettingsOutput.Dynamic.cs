using System.Xml;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// The output folder as the dynamic settings keep it (<c>&lt;settings outputBaseFolder="..\output"/&gt;</c>
/// under <see cref="OutputSettingsKey"/>, relative to <see cref="WebProjectSettingsGeneral.WebFolder"/>),
/// and the file path of a page's local preview.
/// </summary>
public sealed partial class WebProjectSettingsOutput
{
    public const string OutputSettingsKey = @"outputSettings";
    public const string OutputBaseFolderAttributeName = @"outputBaseFolder";

    /// <summary>Sets the folder of the built website for this session; null for the default one.</summary>
    public void SetOutputBaseFolder(DirectoryInfo? folder) => OutputFolderPath = folder?.FullName;

    private string? readOutputFolderFromDynamicSettings()
    {
        if (WebProject.SettingsDynamic[OutputSettingsKey] is not string xml || string.IsNullOrWhiteSpace(xml)) return null;

        var document = new XmlDocument();
        document.LoadXml(xml);
        var folder = document.DocumentElement?.GetAttribute(OutputBaseFolderAttributeName);
        if (string.IsNullOrWhiteSpace(folder)) return null;

        folder = folder!.Replace('\\', Path.DirectorySeparatorChar);
        return Path.GetFullPath(Path.Combine(WebProject.SettingsGeneral.WebFolder.FullName, folder));
    }
}
