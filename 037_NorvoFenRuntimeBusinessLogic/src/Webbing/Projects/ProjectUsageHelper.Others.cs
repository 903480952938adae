using NorvoFen.RuntimeBusinessLogic.Database;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public static partial class ProjectUsageHelper
{
    /// <summary>
    /// True while another program (or another handle) holds the project's usage (content/usage.lock open
    /// exclusively, see <see cref="TryAcquire"/>); false for a free project and for a path that is no project folder.
    /// </summary>
    public static bool IsInUseByAnotherProcess(string? projectFolderPath)
    {
        if (string.IsNullOrWhiteSpace(projectFolderPath)) return false;
        var file = Path.Combine(projectFolderPath!, ProjectDatabaseInformationSqlCe.DatabaseFolderName, UsageFileName);
        if (!File.Exists(file)) return false;
        try
        {
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                return false;
            }
        }
        catch (IOException)
        {
            return true;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }
}
