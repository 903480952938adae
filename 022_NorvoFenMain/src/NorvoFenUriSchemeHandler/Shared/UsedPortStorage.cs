using System.Text.RegularExpressions;

namespace NorvoFenUriSchemeHandler.Shared;

/// <summary>
/// Stores the used port as temp file in format {folderPath}/norvofen.{processId}.{port}.tmp
/// (normally located in this folder: {userName}\AppData\Local\Temp)
/// </summary>
internal static class UsedPortStorage
{
    private const string FileNameFormat = "norvofen.{0}.{1}.tmp";

    private const string FileNameSearchPattern = "norvofen.*.tmp";

    /// <summary>
    /// Matched against the name without its extension, so ".tmp" is absent here. For example
    /// "norvofen.1234.5000" gives process 1234 and port 5000.
    /// </summary>
    private const string FileNameRegexPattern = "^norvofen\\.(\\d+)\\.(\\d+)$";

    /// <returns>Absolute path to local temp folder e.g. "c:\users\{UserName}\appdata\local\temp"</returns>
    private static string getFolderPath()
    {
        var tempFolder = Path.GetTempPath();
        return tempFolder;
    }

    /// <summary>
    /// The process id is part of the name, so two instances on the same port still write separate
    /// files.
    /// </summary>
    private static string getFileName(int port) => string.Format(FileNameFormat, Environment.ProcessId, port);

    /// <summary>
    /// Stores the used port and pid in temp folder at location "c:\users\{UserName}\appdata\local\temp\norvofen.{processId}.{port}.tmp"
    /// </summary>
    /// <param name="port">Used port</param>
    /// <param name="content">File content</param>
    public static void StoreUsedPort(int port, string? content = null)
    {
        var folderPath = getFolderPath();
        // Creates the folder only if it is missing; an existing folder is left as it is.
        Directory.CreateDirectory(folderPath);

        var fileName = getFileName(port);
        var fullPath = Path.Combine(folderPath, fileName);
        // A null content is written as an empty file, so a later read never yields null for this
        // entry.
        File.WriteAllText(fullPath, content ?? string.Empty);
    }

    /// <summary>
    /// Clears the stored port and pid from temp folder at location "c:\users\{UserName}\appdata\local\temp\norvofen.{processId}.{port}.tmp"
    /// </summary>
    /// <param name="port">Used port</param>
    public static void ClearUsedPort(int port)
    {
        var folderPath = getFolderPath();
        var fileName = getFileName(port);

        var fullPath = Path.Combine(folderPath, fileName);
        // A missing file is not an error, so clearing the same port twice does nothing the second
        // time.
        if (File.Exists(fullPath))
            File.Delete(fullPath);
    }

    /// <summary>
    /// Gets a list of all <see cref="int"/> pid's, <see cref="int"/> port's and <see cref="string"/> content's,
    /// stored in temp folder at location "c:\users\{UserName}\appdata\local\temp\norvofen.{processId}.{port}.tmp"
    /// and parsed them to <see cref="ProcessPortInfo"/>
    /// </summary>
    /// <returns>List of all <see cref="ProcessPortInfo"/></returns>
    public static IEnumerable<ProcessPortInfo> GetProcessPortInfos()
    {
        var list = new List<ProcessPortInfo>();
        // The search pattern also matches other names starting with "norvofen."; the regex
        // below drops those.
        var tempFiles = Directory.GetFiles(getFolderPath(), FileNameSearchPattern);
        foreach (var tempFile in tempFiles)
        {
            var fileName = Path.GetFileNameWithoutExtension(tempFile);
            var match = Regex.Match(fileName, FileNameRegexPattern, RegexOptions.Singleline);
            if (match.Success)
            {
                list.Add(new ProcessPortInfo
                {
                    ProcessID = Convert.ToInt32(match.Groups[1].Value),
                    Port = Convert.ToInt32(match.Groups[2].Value),
                    Content = File.ReadAllText(tempFile)
                });
            }
        }

        // Returns a copy of the list, so callers cannot add to it.
        return list.ToArray();
    }

    public class ProcessPortInfo
    {
        public int ProcessID { get; internal set; }

        public int Port { get; internal set; }

        public string Content { get; internal set; }
    }
}
