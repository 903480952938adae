using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;

/// <summary>
/// Whether a time planning entry needs a notice: it is due once the begin or the end of its period
/// has come, and was notified when a record for it is newer than the last of these moments (so a
/// period that begins and later ends gives two notices, and a changed period a new one).
/// </summary>
public sealed class TimePlanningUserNotifyManager
{
    private const string Subfolder = "content";
    private const string Filename = "time-planning-notified.json";

    private readonly DirectoryInfo _projectBaseFolderPath;

    public TimePlanningUserNotifyManager(DirectoryInfo projectBaseFolderPath)
    {
        _projectBaseFolderPath = projectBaseFolderPath ?? throw new ArgumentNullException(nameof(projectBaseFolderPath));
    }

    public static bool IsDue(TimePlanningGeneralItemModel item) => lastPassedMoment(item) != null;

    public bool WasNotified(TimePlanningGeneralItemModel item)
    {
        var moment = lastPassedMoment(item);
        if (moment == null) return false;

        return Read(_projectBaseFolderPath).Any(r =>
            r.ForeignId == item.ID && r.ForeignType == item.Type && r.NotifiedDate >= moment.Value);
    }

    internal static FileInfo GetFilePath(DirectoryInfo projectBaseFolderPath) =>
        new(Path.Combine(projectBaseFolderPath.FullName, Subfolder, Filename));

    internal static List<TimePlanningUserNotifiedModel> Read(DirectoryInfo projectBaseFolderPath)
    {
        var file = GetFilePath(projectBaseFolderPath);
        if (!file.Exists) return new List<TimePlanningUserNotifiedModel>();

        return JsonConvert.DeserializeObject<List<TimePlanningUserNotifiedModel>>(File.ReadAllText(file.FullName))
               ?? new List<TimePlanningUserNotifiedModel>();
    }

    private static DateTime? lastPassedMoment(TimePlanningGeneralItemModel item)
    {
        var now = DateTime.Now;
        var passed = item.Moments.Where(m => m <= now).ToList();
        return passed.Count == 0 ? null : passed.Max();
    }
}
