// Imports a website folder through the client library, which starts zetahtmlimporter.exe (042) from
// the given tool folder and receives its messages over IPC; files on other servers that the tool asks
// for are downloaded here.
// Usage: mono NorvoFen.HtmlImporter.Example.exe <tool folder> <source folder>

using System;
using System.IO;
using System.Net;
using NorvoFen.HtmlImporter.ClientLibrary;

var info = new HtmlImporterProcessInformation
{
    ExecutableFolderPath = args.Length > 0 ? Path.GetFullPath(args[0]) : AppDomain.CurrentDomain.BaseDirectory,
    SourceFolderPath = args.Length > 1 ? args[1] : Environment.CurrentDirectory,
    LogFolderLocation = Path.GetTempPath(),
    ProgressAction = values => Console.WriteLine($"Progress: {string.Join(", ", values)}"),
    NeedDownload = (url, folder) =>
    {
        Console.WriteLine($"Tool asks to download {url} to {folder}.");
        var filePath = Path.Combine(folder, Path.GetFileName(new Uri(url).AbsolutePath));
        try
        {
            using var client = new WebClient();
            client.DownloadFile(url, filePath);
        }
        catch (WebException exception)
        {
            // An empty folder tells the tool that the file could not be had; it imports on without it.
            File.Delete(filePath);
            Console.WriteLine($"Could not download {url}: {exception.Message}");
        }
    },
    FinishedImporting = json => Console.WriteLine($"Import result: {json}"),
    NotifyAboutException = exception => Console.WriteLine($"Error in a message: {exception.Message}"),
};

try
{
    HtmlImporterManager.Process(info);
    Console.WriteLine("Importer finished.");
    return 0;
}
catch (Exception exception)
{
    Console.WriteLine($"Failed: {exception.Message}");
    return 1;
}
