using NorvoFen.BackendRuntime.Helper;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;

// Downloads a layout from the backend that the setting "alternativeBackendBaseUrl" (App.config)
// points at, in a version newer than the one given, saves it, and asks again with the version it
// got, which the backend reports as up to date. Args: layout id and the version the client has.
var layoutId = args.Length > 0 ? args[0] : "corporate-blue";
var haveVersion = args.Length > 1 ? args[1] : "1.0";

Console.WriteLine($"Backend: {BackendHelper.BaseUrl}");
var manager = new LayoutsRestApiManager(new ServerInformation());

LayoutResultApiModel ask(string version) =>
    manager.CheckDownloadLayoutSync(new LayoutDownloadRequestApiModel
    {
        DownloadOnlyRequestedLayouts = true,
        LayoutInfos = [new LayoutInfoApiModel { LayoutID = layoutId, LayoutFolderName = layoutId, HaveLayoutVersionNumber = version }]
    }).LayoutResults?.FirstOrDefault() ?? throw new InvalidOperationException($"The backend does not know layout '{layoutId}'.");

try
{
    var first = ask(haveVersion);
    if (first.YourVersionIsUpToDate)
    {
        Console.WriteLine($"Layout '{layoutId}' {haveVersion}: up to date.");
        return 0;
    }

    var file = Path.Combine(Path.GetTempPath(), $"{first.ContentFolderName}-{first.IsVersionNumber}.zip");
    File.WriteAllBytes(file, first.ContentBytes);
    Console.WriteLine($"Layout '{layoutId}' {haveVersion}: downloaded version {first.IsVersionNumber} ({first.ContentBytes.Length} bytes) to {file}.");

    var second = ask(first.IsVersionNumber);
    Console.WriteLine($"Layout '{layoutId}' {first.IsVersionNumber}: {(second.YourVersionIsUpToDate ? "up to date" : "version " + second.IsVersionNumber + " to download")}.");
    return 0;
}
catch (WebApiCallException x)
{
    Console.Error.WriteLine($"Backend call failed ({x.Status}): {x.Message}");
    return 1;
}
catch (InvalidOperationException x)
{
    Console.Error.WriteLine(x.Message);
    return 1;
}
