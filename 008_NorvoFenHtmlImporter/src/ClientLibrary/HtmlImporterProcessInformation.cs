/*
 * Input to HtmlImporterManager.Process. The paths locate the executable and fill the parameters
 * file, and the optional callbacks run when matching IPC messages arrive.
 */
namespace NorvoFen.HtmlImporter.ClientLibrary;

public sealed class HtmlImporterProcessInformation
{
    public string ExecutableFolderPath { get; set; }          // mandatory
    public string SourceFolderPath { get; set; }              // mandatory
    public string LogFolderLocation { get; set; }         // mandatory

    public Action<Dictionary<string, string>>? ProgressAction { get; set; }
    public Action<string, string>? NeedDownload { get; set; }
    public Action<string>? FinishedImporting { get; set; }
    public Action<Exception>? NotifyAboutException { get; set; }
}
