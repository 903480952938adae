using NorvoFen.CommonInterfaces;
using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Database;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

/// <summary>
/// The wish for a picture of a project's website, kept beside its database as "content/want-screenshot.json"
/// (the main program sets it when it closes a project, the taskbar buddy takes the picture and clears it).
/// </summary>
public static class WebProjectScreenshotHelper
{
    public const string WantScreenshotFileName = @"want-screenshot.json";

    private static string getFilePath(DirectoryInfo projectBaseFolderPath) =>
        Path.Combine(projectBaseFolderPath.FullName, ProjectDatabaseInformationSqlCe.DatabaseFolderName, WantScreenshotFileName);

    /// <summary>The options kept for the project folder; null when no picture is wanted (or the file can't be read).</summary>
    public static WantScreenshotOptions? GetWantScreenshot(DirectoryInfo? projectBaseFolderPath)
    {
        if (projectBaseFolderPath == null) return null;
        var path = getFilePath(projectBaseFolderPath);
        if (!File.Exists(path)) return null;
        try
        {
            return JsonConvert.DeserializeObject<WantScreenshotOptions>(File.ReadAllText(path));
        }
        catch (Exception x) when (x is IOException or JsonException)
        {
            LogAndTraceHelper.LogWarn(x, $"Der Screenshot-Wunsch in „{path}“ kann nicht gelesen werden.");
            return null;
        }
    }

    public static void SetWantScreenshot(DirectoryInfo projectBaseFolderPath, WantScreenshotOptions options)
    {
        var path = getFilePath(projectBaseFolderPath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, JsonConvert.SerializeObject(options, Formatting.Indented));
    }

    public static void SetWantNoScreenshot(DirectoryInfo projectBaseFolderPath)
    {
        var path = getFilePath(projectBaseFolderPath);
        if (File.Exists(path)) File.Delete(path);
    }
}
