using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;

/// <summary>
/// Records that the user was told about time planning entries of a project, in the file
/// content/time-planning-notified.json of the project folder (one record per entry, the newest kept).
/// </summary>
public sealed class TimePlanningUserNotifyController
{
    private readonly DirectoryInfo _projectBaseFolderPath;

    public TimePlanningUserNotifyController(DirectoryInfo projectBaseFolderPath)
    {
        _projectBaseFolderPath = projectBaseFolderPath ?? throw new ArgumentNullException(nameof(projectBaseFolderPath));
    }

    public void StoreNotified(TimePlanningUserNotifiedModel[] items)
    {
        if (items == null || items.Length == 0) return;

        var now = DateTime.Now;
        var all = TimePlanningUserNotifyManager.Read(_projectBaseFolderPath)
            .Where(r => !items.Any(i => i.ForeignId == r.ForeignId && i.ForeignType == r.ForeignType))
            .ToList();
        all.AddRange(items.Select(i => new TimePlanningUserNotifiedModel { ForeignId = i.ForeignId, ForeignType = i.ForeignType, NotifiedDate = now }));

        var file = TimePlanningUserNotifyManager.GetFilePath(_projectBaseFolderPath);
        file.Directory?.Create();
        File.WriteAllText(file.FullName, JsonConvert.SerializeObject(all, Formatting.Indented));
    }
}
