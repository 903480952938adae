/*
 * Runs the external HTML importer executable and exchanges messages with it while it runs. Process
 * starts a local IPC server and writes a temporary parameters file holding the source folder, the
 * log folder and that server's port. It then launches the executable with the file path as its
 * argument. While the child runs, each IPC request is parsed into name/value pairs and passed to
 * the callbacks in HtmlImporterProcessInformation. After the child exits, its exit code and stderr
 * decide between returning an empty result and throwing HtmlImporterException. The server is
 * stopped and the parameters file deleted either way.
 */
using System.Diagnostics;
using System.Text;
using ZetaIpc.Runtime.Client;
using ZetaIpc.Runtime.Helper;
using ZetaIpc.Runtime.Server;
using NorvoFen.HtmlImporter.MainConsole.Shared;

namespace NorvoFen.HtmlImporter.ClientLibrary;

public static class HtmlImporterManager
{
    public static HtmlImporterProcessResult Process(HtmlImporterProcessInformation info)
    {
        HtmlImporterProcessResult result = new();

        var htmlImporterExeFileName = "zetahtmlimporter.exe";
        var htmlImporterExeFilePath = Path.Combine(info.ExecutableFolderPath, htmlImporterExeFileName);

        // A missing executable raises a plain Exception rather than HtmlImporterException, before
        // any server or temp file exists.
        if (!File.Exists(htmlImporterExeFilePath))
            throw new Exception("Zeta Html Importer executable not found.");

        var tempFolder = Path.GetTempPath();
        // The tick count in the name gives each run its own parameters file.
        var tempParamsFilePath = Path.Combine(tempFolder, $"zetahtmlImporter-{DateTime.Now.Ticks}.parameters.txt");

        // start ipc server
        var ipcServer = new IpcServer();
        ipcServer.Start(0);
        try
        {
            // The handler is attached before the parameters file is written and the child started,
            // so no request can arrive unhandled. Every request gets an empty response unless
            // handling fails.
            ipcServer.ReceivedRequest += (_, e) =>
            {
                e.Response = string.Empty;
                e.Handled = true;

                var nameValues = StringToDictionaryParser.Parse(e.Request);
                try
                {
                    switch (nameValues.GetString(ExchangeFileEntries.ParamMessageType))
                    {
                        case ExchangeFileEntries.MessageCmsFinishedImporting:
                            {
                                var rawImportResult = nameValues.GetString(ExchangeFileEntries.ParamImportResult);
                                // The import result arrives as a hex string of UTF-8 bytes, so
                                // line breaks in the JSON cannot split the message line. For
                                // example, 7B7D decodes to {}.
                                byte[]? bytes = DictionaryReaderExtensions.HexStringToByteArray(rawImportResult);
                                var jsonText = Encoding.UTF8.GetString(bytes);

                                info.FinishedImporting?.Invoke(jsonText);
                            }
                            break;

                        case ExchangeFileEntries.MessageNeedDownload:
                            info.NeedDownload?.Invoke(nameValues.GetString(ExchangeFileEntries.ParamNeedDownloadUrl), nameValues.GetString(ExchangeFileEntries.ParamNeedDownloadDestinationFolder));
                            break;

                        case ExchangeFileEntries.MessagePing:
                            info.ProgressAction?.Invoke(nameValues);
                            break;

                        default:
                            var message = $"Unexpected message '{nameValues.GetString(ExchangeFileEntries.ParamMessageType)}'.";
                            System.Diagnostics.Trace.TraceError(message);
                            // Unknown message types are thrown so that they take the same path as
                            // a failing callback.
                            throw new Exception(message);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError(ex.ToString());

                    info.NotifyAboutException?.Invoke(ex);
                    // Any failure, including an exception from a callback, is passed to
                    // NotifyAboutException and answered with an exit=True line instead of the
                    // empty response.
                    e.Response = new StringBuilder().AddIt(ExchangeFileEntries.MessageExit, true).ToString();
                }
            };

            // Port is read after Start, so the parameters file carries the port the server
            // actually has.
            var ipcPort = ipcServer.Port;
            generateParametersFile(info, tempParamsFilePath, ipcPort);

            var startInfo = new ProcessStartInfo
            {
                // A .NET Framework program: started through Mono on a machine without Windows.
                FileName = Environment.OSVersion.Platform == PlatformID.Win32NT ? htmlImporterExeFilePath : "mono",
                Arguments = (Environment.OSVersion.Platform == PlatformID.Win32NT ? "" : "\"" + htmlImporterExeFilePath + "\" ") + "\"" + tempParamsFilePath + "\"",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true
            };
            var process = new Process
            {
                StartInfo = startInfo,

                EnableRaisingEvents = true
            };
            using (process)
            {
                process.Start();

                // Stderr is read in the background while stdout is read, so a tool that fills
                // either pipe cannot block both sides.
                var errorTask = process.StandardError.ReadToEndAsync();
                // Stdout is read to the end synchronously, trimmed, traced, and attached to any
                // exception as output.
                var versionString = process.StandardOutput.ReadToEnd().Trim();
                var errorString = errorTask.Result.Trim();
                Trace.TraceInformation(versionString);

                // Waiting for exit after both streams end makes ExitCode available.
                process.WaitForExit();

                var exitCode = process.ExitCode;
                // Success needs both exit code 0 and blank stderr. Exit 0 with stderr text still
                // throws, and exit code 2 with empty stderr produces the message "2: ." because
                // Error is empty, not null.
                if (exitCode == 0 && string.IsNullOrWhiteSpace(errorString))
                {
                    //all OK, no error
                    return result;
                }

                //we got an error from the EXE
                Trace.TraceError(errorString);
                Trace.TraceError(versionString);

                var htmlImporterException = new HtmlImporterException(exitCode, errorString);
                // The raw stderr and stdout text also go into Data, so callers can inspect them.
                htmlImporterException.Data["error"] = errorString;
                htmlImporterException.Data["output"] = versionString;
                throw htmlImporterException;
            }
        }
        finally
        {
            //kill / shut down server - should've been closed automatically, but better safe than sorry
            ipcServer.Stop();

            //cleanup temp file
            safeDeleteFile(tempParamsFilePath);
        }
    }

    /// <summary>
    /// A missing file is skipped and only IOException is swallowed, so a locked file is left behind
    /// while other exceptions propagate out of the finally block.
    /// </summary>
    private static void safeDeleteFile(string filePath)
    {
        if (!File.Exists(filePath))
            return;

        try
        {
            File.Delete(filePath);
        }
        catch (IOException) { }
    }

    /// <summary>
    /// Writes one name=value line each for the source folder, the log folder and the port, with
    /// line breaks in the string values escaped.
    /// </summary>
    private static void generateParametersFile(HtmlImporterProcessInformation info, string tempParamsFilePath, int port)
    {
        var sb = new StringBuilder();
        sb.AddIt(ExchangeFileEntries.ParamSourceFolderPath, info.SourceFolderPath);
        sb.AddIt(ExchangeFileEntries.ParamLogFolderLocation, info.LogFolderLocation);
        sb.AddIt(ExchangeFileEntries.ParamPort, port);

        File.WriteAllText(tempParamsFilePath, sb.ToString());
    }
}
