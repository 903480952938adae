// Stands in for the product maker's backend server, which can't be had: a console program that
// answers the REST requests of NorvoFen.BackendRuntime's managers from a data folder and refuses
// every licence and activation request.
//
//   dotnet NorvoFenBackend.dll <data folder> [--url http://127.0.0.1:5080]
using NorvoFenBackend;

var dataFolder = args.FirstOrDefault(a => !a.StartsWith("--", StringComparison.Ordinal));
var urlIndex = Array.IndexOf(args, "--url");
var url = urlIndex >= 0 && urlIndex + 1 < args.Length ? args[urlIndex + 1] : BackendStandIn.DefaultUrl;

if (string.IsNullOrEmpty(dataFolder) || !Directory.Exists(dataFolder))
{
    Console.Error.WriteLine("Usage: NorvoFenBackend <data folder> [--url " + BackendStandIn.DefaultUrl + "]");
    Console.Error.WriteLine("The data folder holds layouts/<id>/<version>.zip, widgets/..., article-groups/..., project-templates/...,");
    Console.Error.WriteLine("dynamic-modules/<name>/<version>.zip and more (see stubs/NorvoFenBackend/README.md).");
    return 2;
}

var app = BackendStandIn.Build(dataFolder, url, Console.Out);
await app.StartAsync();
Console.WriteLine($"Backend stand-in listening on {url}, data folder '{Path.GetFullPath(dataFolder)}'. Ctrl+C ends it.");
await app.WaitForShutdownAsync();
return 0;
