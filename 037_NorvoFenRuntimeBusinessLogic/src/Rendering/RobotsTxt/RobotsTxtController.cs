using System.Globalization;
using System.Text;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;

/// <summary>
/// The robots.txt of a website: written by each build into the output while
/// <c>SettingsGeneral.WantGenerateRobotsTxt</c> is on ("User-agent: *", "Allow: /" and the user's
/// additional lines); removed once by the next build after generating was switched off
/// (<see cref="WantDeleteRobotsTxt"/>). The additional lines, the pending delete and the time of the
/// last written file are kept in the dynamic settings ("RobotsTxt.*"; callers flush them).
/// </summary>
public sealed class RobotsTxtController
{
    public const string FileName = @"robots.txt";
    private const string AdditionalLinesKey = @"RobotsTxt.AdditionalLines";
    private const string WantDeleteKey = @"RobotsTxt.WantDelete";
    private const string LatestBuildDateKey = @"RobotsTxt.LatestBuildDate";

    private readonly WebProject? _webProject;

    public RobotsTxtController()
    {
    }

    public RobotsTxtController(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    private WebProject project => _webProject ?? throw new InvalidOperationException("Kein Webprojekt angegeben.");

    public string? AdditionalLines
    {
        get => project.SettingsDynamic.RetrieveValue(AdditionalLinesKey, null) as string;
        set => project.SettingsDynamic.PersistValue(AdditionalLinesKey, string.IsNullOrWhiteSpace(value) ? null : value);
    }

    /// <summary>The next build removes robots.txt from the output (generating was switched off).</summary>
    public bool WantDeleteRobotsTxt
    {
        get => project.SettingsDynamic.RetrieveValue(WantDeleteKey, null) is { } v &&
               (v is true || string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));
        set => project.SettingsDynamic.PersistValue(WantDeleteKey, value ? "true" : null);
    }

    /// <summary>True when the output's robots.txt is not the one the settings give.</summary>
    public bool NeedGenerateRobotsTxt =>
        project.SettingsGeneral.WantGenerateRobotsTxt &&
        !(File.Exists(outputFilePath(project.SettingsOutput.GetOutputBaseFolder())) &&
          File.ReadAllText(outputFilePath(project.SettingsOutput.GetOutputBaseFolder())) == MakeRobotsTxt());

    public string MakeRobotsTxt()
    {
        var sb = new StringBuilder();
        sb.Append("User-agent: *\n");
        sb.Append("Allow: /\n");
        var lines = AdditionalLines;
        if (!string.IsNullOrWhiteSpace(lines))
        {
            sb.Append('\n').Append(lines!.Replace("\r\n", "\n").Trim()).Append('\n');
        }

        return sb.ToString();
    }

    /// <summary>Writes or removes robots.txt in <paramref name="outputFolder"/>; true when the file changed.</summary>
    public bool Process(DirectoryInfo outputFolder)
    {
        var path = outputFilePath(outputFolder);
        if (project.SettingsGeneral.WantGenerateRobotsTxt)
        {
            var text = MakeRobotsTxt();
            if (File.Exists(path) && File.ReadAllText(path) == text) return false;
            File.WriteAllText(path, text, new UTF8Encoding(false));
            project.SettingsDynamic.PersistValue(LatestBuildDateKey, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
            project.SettingsDynamic.Flush();
            return true;
        }

        if (!WantDeleteRobotsTxt) return false;
        var existed = File.Exists(path);
        if (existed) File.Delete(path);
        WantDeleteRobotsTxt = false;
        project.SettingsDynamic.Flush();
        return existed;
    }

    private static string outputFilePath(DirectoryInfo outputFolder) => Path.Combine(outputFolder.FullName, FileName);
}
