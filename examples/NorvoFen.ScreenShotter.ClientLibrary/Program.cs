// Takes a screenshot of a page through the client library, which starts zpss.exe.
// Usage: mono NorvoFen.ScreenShotter.ClientLibrary.Example.exe <url> [width] [height]

using System;
using System.IO;
using NorvoFen.ScreenShotter.ClientLibrary;

var info = new ScreenShotInformation
{
    Url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/",
    Width = args.Length > 1 ? int.Parse(args[1]) : 1024,
    Height = args.Length > 2 ? int.Parse(args[2]) : 768,
    ExecutableFolderPath = AppDomain.CurrentDomain.BaseDirectory,
};

try
{
    var result = ScreenShotManager.GenerateScreenShot(info, Console.WriteLine);
    Console.WriteLine(result.TemporaryImageFilePath == null
        ? "No screenshot (timeout)."
        : $"Screenshot: {result.TemporaryImageFilePath} ({new FileInfo(result.TemporaryImageFilePath).Length} bytes)");
    return 0;
}
catch (ScreenShotException exception)
{
    Console.WriteLine($"Failed: {exception.Message}{Environment.NewLine}{exception.Data["Log"]}");
    return 1;
}
