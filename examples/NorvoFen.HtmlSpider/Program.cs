// Downloads a website through the client library, which starts obrizo.exe (043) from the given tool
// folder and receives its messages over IPC.
// Usage: mono NorvoFen.HtmlSpider.Example.exe <tool folder> <url> <destination folder>

using System;
using System.IO;
using System.Threading.Tasks;
using NorvoFen.HtmlSpider.ClientLibrary;

var info = new HtmlSpiderProcessInformation
{
    ExecutableFolderPath = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory,
    DownloadUrl = args.Length > 1 ? args[1] : "http://127.0.0.1:8080/",
    DestinationFolderPath = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "spidered"),
    LogFolderLocation = Path.GetTempPath(),
    ProgressAction = values => Console.WriteLine($"Progress: {string.Join(", ", values)}"),
    NotifyAboutCmsTypeDetected = type =>
    {
        Console.WriteLine($"Site type detected: {type}");
        return Task.FromResult(true);
    },
    NotifyAboutException = exception => Console.WriteLine($"Error in a message: {exception.Message}"),
};

try
{
    var result = HtmlSpiderManager.Process(info);
    Console.WriteLine(result.Aborted ? "Cancelled." : $"Downloaded to {result.BaseFolderPath}.");
    return 0;
}
catch (Exception exception)
{
    Console.WriteLine($"Failed: {exception.Message}");
    return 1;
}
