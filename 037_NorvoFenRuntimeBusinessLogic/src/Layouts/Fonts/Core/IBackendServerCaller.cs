namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>
/// How the core asks the program's backend connection: a command as name/value pairs ("cmd" names
/// it; "getWebFontsJson" answers "content" with the font catalogue, "downloadFile" with the file's
/// bytes), and a download straight from an address.
/// </summary>
public interface IBackendServerCaller
{
    IEnumerable<Tuple<string, object>> CallServer(IEnumerable<Tuple<string, object>> information, bool allowOffline);

    bool IsOnline { get; }

    byte[] DirectDownloadData(string url, string userAgent);
}
