/*
 * Finds a running producer.exe that lives in this program's own folder, then either brings it to
 * the front and sends it IPC commands or starts a new one. Both public methods match each process
 * by comparing its main module path with the expected path, ignoring case. Errors while checking a
 * process are logged and treated as a non-match. GetIpcPort reads the port from the newest file in
 * the misc settings folder that is named after the process ID. A port of zero or less means IPC is
 * not possible, so a new producer is started instead. The project variant also asks each candidate
 * which project folder it has loaded, and reuses a process only on a match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NorvoFen.TaskBarBuddy.Helper;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaIpc.Runtime.Client;
using NorvoFen.RuntimeTaskBarBuddy;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;
using IOPath = System.IO.Path;
using Zeta.VoyagerLibrary.Core.Common;
using System.IO;

namespace NorvoFen.TaskBarBuddy.App
{
    internal static class ProducerMainAppStarter
    {
        public static void OpenExistingOrNewNorvoFenInstance()
        {
            FileInfo ownProcessMainModuleFileInfo = new(Process.GetCurrentProcess().MainModule?.FileName ?? string.Empty);
            // The producer executable is expected in the same directory as this process's own
            // executable.
            FileInfo zpLoc = ownProcessMainModuleFileInfo.Directory.CombineFile("producer.exe");

            LogCentral.SafeLogInfo($"Starting to check for running ZP processes at location „{zpLoc}“ with no parameters.");
            Process existingProcess = Process.GetProcessesByName("producer").FirstOrDefault(p =>
            {
                try
                {
                    // Reading MainModule of another process can throw, for example when access is
                    // denied. The catch turns that into a non-match, so the search goes on to the
                    // next process.
                    return zpLoc.EqualsNoCase(p.MainModule?.FileName) && !p.HasExited;
                }
                catch (Exception e)
                {
                    LogCentral.SafeLogWarn(e, "Ignoriere Fehler beim Prüfen auf vorhandene ZP-Instanzen.");
                    return false;
                }
            });
            if (existingProcess == null)
            {
                FileInfo fi = ownProcessMainModuleFileInfo.Directory.CombineFile("producer.exe");
                LogCentral.SafeLogInfo($"No running ZP processes found. Starting new process „{fi}“ with no parameters.");
                // Shell execution launches the executable with no arguments.
                Process.Start(new ProcessStartInfo(fi?.FullName) { UseShellExecute = true });
                return;
            }

            LogCentral.SafeLogInfo("Did find other ZP process. Bringing to front and doing IPC now.");
            WindowHelper.BringProcessToFront(existingProcess);
            IpcClient ipcClient;

            // Zero or less, including the -1 from GetIpcPort, skips IPC and starts a second
            // producer instead.
            int ipcPort = GetIpcPort(existingProcess);
            if (ipcPort > 0)
            {
                ipcClient = new IpcClient();
                ipcClient.Initialize(ipcPort);

                LogCentral.SafeLogInfo($"Sending IPC command „ShowMainWindow“ at port {ipcPort} now.");
                string result = ipcClient.Send("ShowMainWindow");
                LogCentral.SafeLogInfo($"Received reply from main window: „{result}“.");
            }
            else
            {
                FileInfo fi = ownProcessMainModuleFileInfo.Directory.CombineFile("producer.exe");
                LogCentral.SafeLogInfo($"No free port found. Starting new process „{fi}“ with no parameters.");
                Process.Start(new ProcessStartInfo(fi?.FullName) { UseShellExecute = true });
            }
        }

        public static void OpenExistingOrNewNorvoFenInstanceForProject(string webProjectFolderPath, string commandToSend, Dictionary<string, string> parameters = null)
        {
            FileInfo ownProcessMainModuleFileInfo = new(Process.GetCurrentProcess().MainModule?.FileName ?? string.Empty);
            FileInfo zpLoc = ownProcessMainModuleFileInfo.Directory.CombineFile("producer.exe");

            LogCentral.SafeLogInfo($"Starting to check for running ZP processes at location „{zpLoc}“ with no parameters.");
            // Unlike the plain variant, this lambda sends IPC to every matching process. The first
            // one whose reply equals webProjectFolderPath, ignoring case, is chosen, and a null or
            // empty reply never matches.
            Process existingProcess = Process.GetProcessesByName("producer").FirstOrDefault(p =>
            {
                try
                {
                    if (zpLoc.EqualsNoCase(p.MainModule?.FileName) && !p.HasExited)
                    {
                        int ipcPort = GetIpcPort(p);
                        if (ipcPort > 0)
                        {
                            // Frage ab, ob das Projekt schon geladen ist
                            IpcClient ipcClient = new IpcClient();
                            ipcClient.Initialize(ipcPort);
                            LogCentral.SafeLogInfo("Sending command „GetLoadedProjectBaseFolderPath“ to ZP main process.");
                            string replyMsg = ipcClient.Send("GetLoadedProjectBaseFolderPath");
                            LogCentral.SafeLogInfo($"Received reply „{replyMsg}“ from ZP main process. My own we project folder path is „{webProjectFolderPath}“.");
                            return !string.IsNullOrEmpty(replyMsg) && webProjectFolderPath.EqualsNoCase(replyMsg);
                        }

                        LogCentral.SafeLogInfo("No free port found..");
                        return false;
                    }

                    return false;
                }
                catch (Exception e)
                {
                    LogCentral.SafeLogWarn(e, "Ignoriere Fehler beim Prüfen auf vorhandene ZP-Instanzen.");
                    return false;
                }
            });
            if (existingProcess == null)
            {
                FileInfo fi = ownProcessMainModuleFileInfo.Directory.CombineFile("producer.exe");
                // With command "build" and path C:\Web, args is -command "build" "C:\Web". Each
                // parameter is then put in front as key="value", so {a: 1} gives a="1" -command
                // "build" "C:\Web", and a parameter enumerated later lands before earlier ones.
                string args = $"-command \"{commandToSend}\" \"{webProjectFolderPath}\"";
                if (parameters != null && parameters.Any())
                    foreach (KeyValuePair<string, string> param in parameters)
                        args = trimQuotes(param.Key) + "=\"" + trimQuotes(param.Value) + "\" " + args;
                LogCentral.SafeLogInfo($"No (suitable) running ZP processes found. Starting new ZP process „{fi}“ with parameters „{args}“.");
                Process.Start(new ProcessStartInfo
                {
                    FileName = fi?.FullName,
                    Arguments = args,
                    UseShellExecute = true
                });
                return;
            }

            WindowHelper.BringProcessToFront(existingProcess);
            {
                int ipcPort = GetIpcPort(existingProcess);
                if (ipcPort > 0)
                {
                    IpcClient ipcClient = new IpcClient();
                    ipcClient.Initialize(ipcPort);

                    LogCentral.SafeLogInfo("Sending to main window: „ShowMainWindow“.");
                    string result = ipcClient.Send("ShowMainWindow");
                    LogCentral.SafeLogInfo($"Received reply from main window: „{result}“.");

                    // The command is sent only when it is non-empty. Parameters are appended in
                    // query-string style, so "open" with {id: 5, x: 7} becomes "open?id=5&x=7".
                    // Values are URL-encoded, while keys are only quote-trimmed.
                    if (!string.IsNullOrEmpty(commandToSend))
                    {
                        if (parameters != null && parameters.Any())
                            foreach (KeyValuePair<string, string> param in parameters)
                            {
                                commandToSend += commandToSend.Contains('?') ? "&" : "?";
                                commandToSend += trimQuotes(param.Key) + "=" + urlEncode(trimQuotes(param.Value));
                            }

                        LogCentral.SafeLogInfo($"Sending to main window: „{commandToSend}“.");
                        string result2 = ipcClient.Send(commandToSend);
                        LogCentral.SafeLogInfo($"Received reply from main window: „{result2}“ for message „{commandToSend}“.");
                    }
                }
                else
                {
                    // Here the new producer gets neither the command nor the project path, so
                    // commandToSend is not delivered.
                    FileInfo fi = ownProcessMainModuleFileInfo.Directory.CombineFile("producer.exe");
                    LogCentral.SafeLogInfo($"No free port found. Starting new process „{fi}“ with no parameters.");
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = fi?.FullName,
                        UseShellExecute = true
                    });
                }
            }
        }

        /// <summary>
        /// Null or empty values become an empty string instead of being passed to
        /// PathHelper.UrlEncode.
        /// </summary>
        private static string urlEncode(string value) =>
            !string.IsNullOrEmpty(value) ? PathHelper.UrlEncode(value) : string.Empty;

        /// <summary>
        /// Null or empty input is returned unchanged.
        /// </summary>
        private static string trimQuotes(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // This is done two times. It's dirty, I know.
            text = text.Trim();
            // Trim with characters strips every leading and trailing quote of either kind at once.
            // The second round handles whitespace between quote layers: " 'abc' " becomes ' 'abc'
            // ', then 'abc', then abc.
            text = text.Trim('"', '\'');
            text = text.Trim();
            text = text.Trim('"', '\'');
            text = text.Trim();

            return text;
        }

        private static int GetIpcPort(Process producerProcess)
        {
            // For process ID 1234, a file named 8080.1234.ipc gives port 8080. With several
            // matches the latest write time wins, and no match returns -1.
            FileInfo fileInfo = TbbSettings.MiscSettingsFolderPath.SafeGetFiles($"*.{producerProcess.Id}.ipc").MaxBy(f => f.LastWriteTime);
            if (fileInfo == null)
                return -1;

            string name = fileInfo.Name;
            int pos = name.IndexOf('.');
            // The part before the first dot is converted with -1 passed to ToInt32 as the
            // fallback.
            return pos < 0 ? -1 : name.Substring(0, pos).ToInt32(-1);
        }
    }
}
