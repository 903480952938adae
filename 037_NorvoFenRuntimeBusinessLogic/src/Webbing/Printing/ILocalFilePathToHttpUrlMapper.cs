namespace NorvoFen.RuntimeBusinessLogic.Webbing.Printing;

/// <summary>Makes a local file reachable over the program's web server under an address of its path (e.g. "/preview/print.html").</summary>
public interface ILocalFilePathToHttpUrlMapper
{
    /// <summary>The full address (http://…) under which the server now sends <paramref name="localFilePath"/>.</summary>
    string MapLocalFilePathToHttpUrl(string localFilePath, string absoluteUrl);
}
