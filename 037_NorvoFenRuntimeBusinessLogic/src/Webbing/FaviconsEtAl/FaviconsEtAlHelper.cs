using NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;

/// <summary>
/// The favicon source images of a project in <c>SettingsGeneral.MediaFaviconsEtAlFolder</c>: the
/// source image as "source.&lt;ext&gt;" and an optional hand-made 32x32 PNG as "alt32x32.png".
/// Importing one marks the favicons for the next build (<see cref="FaviconsEtAlController.LatestImportDate"/>).
/// </summary>
public sealed class FaviconsEtAlHelper
{
    private const string SourceFileNameBase = @"source";
    private const string Alt32x32FileName = @"alt32x32.png";

    private readonly WebProject _webProject;

    public FaviconsEtAlHelper(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    private DirectoryInfo folder => _webProject.SettingsGeneral.MediaFaviconsEtAlFolder ??
                                    throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");

    /// <summary>The imported source image, or null when none was imported.</summary>
    public string? GetSourceImageFilePath() =>
        folder.Exists ? folder.GetFiles(SourceFileNameBase + ".*").Select(f => f.FullName).FirstOrDefault() : null;

    /// <summary>The imported 32x32 PNG, or null when none was imported.</summary>
    public string? GetAlt32x32SourcePngImageFilePath()
    {
        var path = Path.Combine(folder.FullName, Alt32x32FileName);
        return File.Exists(path) ? path : null;
    }

    public void ImportSourceImage(string filePath)
    {
        if (!File.Exists(filePath)) throw new FileNotFoundException("Die Bilddatei gibt es nicht.", filePath);
        folder.Create();
        foreach (var old in folder.GetFiles(SourceFileNameBase + ".*")) old.Delete();
        File.Copy(filePath, Path.Combine(folder.FullName, SourceFileNameBase + Path.GetExtension(filePath).ToLowerInvariant()));
        markImported();
    }

    public void ImportAlt32x32SourcePngImage(string filePath)
    {
        if (!File.Exists(filePath)) throw new FileNotFoundException("Die Bilddatei gibt es nicht.", filePath);
        folder.Create();
        File.Copy(filePath, Path.Combine(folder.FullName, Alt32x32FileName), true);
        markImported();
    }

    private void markImported()
    {
        var controller = new FaviconsEtAlController(_webProject);
        controller.LatestImportDate = DateTime.Now;
        controller.DidEverSetNewFavicons = true;
        _webProject.SettingsDynamic.Flush();
    }
}
