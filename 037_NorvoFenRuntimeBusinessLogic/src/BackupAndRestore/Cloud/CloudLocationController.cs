using System.Diagnostics;
using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;

/// <summary>
/// Finds the synchronised folders of the cloud storage services on this computer: OneDrive (its
/// environment variables), Dropbox (the folders its info.json names), Google Drive and iCloud Drive
/// (their folders in the user's profile).
/// </summary>
public static class CloudLocationController
{
    /// <summary>
    /// The known services, in a fixed order; without <paramref name="showInvisible"/> only those with a
    /// folder on this computer.
    /// </summary>
    public static CloudLocation[] GetLocations(bool showInvisible)
    {
        var home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        var locations = new[]
        {
            location(@"OneDrive", @"OneDrive",
                Environment.GetEnvironmentVariable(@"OneDrive"),
                Environment.GetEnvironmentVariable(@"OneDriveConsumer"),
                Environment.GetEnvironmentVariable(@"OneDriveCommercial")),
            location(@"Dropbox", @"Dropbox", dropboxFolders(home).ToArray()),
            location(@"GoogleDrive", @"Google Drive", combine(home, @"Google Drive"), combine(home, @"My Drive")),
            location(@"iCloudDrive", @"iCloud Drive", combine(home, @"iCloudDrive")),
        };

        return showInvisible ? locations : locations.Where(l => l.BaseFolderPaths.Length > 0).ToArray();
    }

    /// <summary>The service of that name (any case); null when it is not known.</summary>
    public static CloudLocation? GetLocation(string uniqueName) =>
        GetLocations(true).FirstOrDefault(l => string.Equals(l.UniqueName, uniqueName, StringComparison.OrdinalIgnoreCase));

    private static CloudLocation location(string uniqueName, string name, params string?[] folders) =>
        new()
        {
            UniqueName = uniqueName,
            Name = name,
            BaseFolderPaths = folders
                .Where(f => !string.IsNullOrWhiteSpace(f) && Directory.Exists(f))
                .Select(f => new DirectoryInfo(f!))
                .GroupBy(d => d.FullName.TrimEnd(Path.DirectorySeparatorChar), StringComparer.OrdinalIgnoreCase)
                .Select(g => g.First())
                .ToArray(),
        };

    private static string? combine(string home, string name) => string.IsNullOrEmpty(home) ? null : Path.Combine(home, name);

    /// <summary>The "path" values of Dropbox's info.json (personal and business accounts), else ~/Dropbox.</summary>
    private static IEnumerable<string?> dropboxFolders(string home)
    {
        foreach (var baseFolder in new[] { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData })
        {
            var info = Path.Combine(Environment.GetFolderPath(baseFolder), @"Dropbox", @"info.json");
            if (!File.Exists(info)) continue;

            JObject? json = null;
            try
            {
                json = JObject.Parse(File.ReadAllText(info));
            }
            catch (Exception x)
            {
                Trace.WriteLine($"Dropbox info.json unreadable: {x.Message}");
            }

            if (json == null) continue;
            foreach (var account in json.Properties()) yield return (account.Value as JObject)?[@"path"]?.ToString();
        }

        yield return combine(home, @"Dropbox");
    }
}
