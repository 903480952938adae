using System.Text;
using Newtonsoft.Json;
using NorvoFen.HtmlImporter.MainConsole.Shared;
using ZetaIpc.Runtime.Client;

namespace NorvoFen.HtmlImporter.MainConsole;

/// <summary>
/// Sends the importer's messages to the client library's IPC server. Every answer is read: an
/// answer with exit=True stops the run.
/// </summary>
internal sealed class ClientConnection
{
    private readonly IpcClient _client = new();
    private readonly string? _logFilePath;

    public ClientConnection(int port, string logFolderPath)
    {
        _client.Initialize(port);

        if (!string.IsNullOrEmpty(logFolderPath))
        {
            Directory.CreateDirectory(logFolderPath);
            _logFilePath = Path.Combine(logFolderPath, "zetahtmlimporter.log");
        }
    }

    /// <summary>
    /// Writes the text to the log file and sends it to the client as a ping.
    /// </summary>
    public void Log(string text)
    {
        if (_logFilePath != null)
            File.AppendAllText(_logFilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {text}{Environment.NewLine}");

        send(new StringBuilder()
            .AddIt(ExchangeFileEntries.ParamMessageType, ExchangeFileEntries.MessagePing)
            .AddIt(ExchangeFileEntries.ParamLogText, text));
    }

    /// <summary>
    /// Asks the client to download the URL into the folder; returns when the client answered.
    /// </summary>
    public void NeedDownload(string url, string destinationFolderPath)
    {
        send(new StringBuilder()
            .AddIt(ExchangeFileEntries.ParamMessageType, ExchangeFileEntries.MessageNeedDownload)
            .AddIt(ExchangeFileEntries.ParamNeedDownloadUrl, url)
            .AddIt(ExchangeFileEntries.ParamNeedDownloadDestinationFolder, destinationFolderPath));
    }

    /// <summary>
    /// The result goes as hex of its UTF-8 JSON, the form the client decodes.
    /// </summary>
    public void SendImportResult(ImportedModel model)
    {
        var json = JsonConvert.SerializeObject(model);
        send(new StringBuilder()
            .AddIt(ExchangeFileEntries.ParamMessageType, ExchangeFileEntries.MessageCmsFinishedImporting)
            .AddIt(ExchangeFileEntries.ParamImportResult, DictionaryReaderExtensions.ByteArrayToHexString(Encoding.UTF8.GetBytes(json))));
    }

    private void send(StringBuilder message)
    {
        var answer = StringToDictionaryParser.Parse(_client.Send(message.ToString()));
        if (answer.GetBool(ExchangeFileEntries.MessageExit))
            throw new ClientExitRequestedException();
    }
}

/// <summary>
/// The client answered a message with exit=True.
/// </summary>
internal sealed class ClientExitRequestedException : Exception
{
}
