// Stand-in for the main program (022, producer.exe), which does not run here, for the taskbar buddy's tests.
// Started by the buddy with a command for a project ("-command <command> <project folder>"), it writes the arguments
// into the file that the environment variable TBB_TESTS_MAIN_PROGRAM_RECORD names, one per line. Started with
// "--serve <project folder> <record file>", it runs as a main program with that project loaded: like 022's MainHost it
// listens for the buddy's IPC commands on a free loopback port, registered as "<port>.<process id>.ipc" in 030's
// settings folder, answers "GetLoadedProjectBaseFolderPath" with the project folder and records each request.

using System.Diagnostics;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaIpc.Runtime.Server;

if (args.Length == 3 && args[0] == "--serve")
{
    var requests = new List<string>();
    using var server = new IpcServer();
    server.Start(ZetaIpc.Runtime.Helper.FreePortHelper.GetFreePort());
    server.ReceivedRequest += (_, e) =>
    {
        var command = TbbIpcCommandHelper.ParseRawCommandAndParams(e.Request).Command;
        lock (requests)
        {
            requests.Add(e.Request);
            File.WriteAllLines(args[2], requests);
        }

        e.Response = command == "GetLoadedProjectBaseFolderPath" ? args[1] : "OK";
        e.Handled = true;
    };

    var registration = Path.Combine(TbbSettings.MiscSettingsFolderPath.FullName, $"{server.Port}.{Process.GetCurrentProcess().Id}.ipc");
    File.WriteAllText(registration, Guid.NewGuid().ToString("N"));
    try
    {
        Thread.Sleep(TimeSpan.FromMinutes(3));
    }
    finally
    {
        File.Delete(registration);
    }

    return;
}

var record = Environment.GetEnvironmentVariable("TBB_TESTS_MAIN_PROGRAM_RECORD");
if (!string.IsNullOrEmpty(record)) File.WriteAllLines(record, args);
