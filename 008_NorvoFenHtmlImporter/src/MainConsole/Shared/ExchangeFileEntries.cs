/*
 * Shared key and value constants for the name=value lines in the parameters file and in IPC
 * messages. All keys are lowercase, matching the lowercased lookups in DictionaryReaderExtensions.
 */
namespace NorvoFen.HtmlImporter.MainConsole.Shared;

public static class ExchangeFileEntries
{
    // KEYS
    public const string ParamMessageType = "messagetype";
    public const string ParamImportResult = "importresult";
    public const string ParamLogText = "logtext";

    public const string ParamSourceFolderPath = "sourcefolderpath";
    public const string ParamPort = "port";
    public const string ParamLogFolderLocation = "logfolderlocation";

    public const string ParamNeedDownloadUrl = "dlneeddownloadurl";
    public const string ParamNeedDownloadDestinationFolder = "dldestinationfolderpath";

    // VALUES
    public const string MessageExit = "exit";
    public const string MessagePing = "ping";

    public const string MessageCmsFinishedImporting = "finishedimporting";
    public const string MessageNeedDownload = "needdownload";
}
