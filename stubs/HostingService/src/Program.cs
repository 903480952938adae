// Stands in for the maker's hosting web service (it can't be had): serves the REST calls of
// TordaLor.ClientRuntime on 127.0.0.1 and keeps the uploaded website in the data folder.
// Usage: HostingService <data folder> <e-mail address> <password> [--port <port>]
using HostingService;

if (args.Length < 3)
{
    Console.Error.WriteLine("Aufruf: HostingService <Datenordner> <E-Mail-Adresse> <Kennwort> [--port <Port>]");
    return 1;
}

var port = Array.IndexOf(args, "--port") is var i and >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : 0;
using var service = new HostingServiceStandIn(Path.GetFullPath(args[0]), args[1], args[2], port);
Console.WriteLine($"Hosting-Dienst unter {service.Uri}, Dateien in {service.RootFolderPath}");
var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.TrySetResult();
await stop.Task;
return 0;
