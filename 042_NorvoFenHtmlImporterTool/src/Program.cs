using NorvoFen.HtmlImporter.MainConsole.Shared;

namespace NorvoFen.HtmlImporter.MainConsole;

/// <summary>
/// The import console program that HtmlImporterManager starts as zetahtmlimporter.exe with the path
/// of its parameters file. It reads the HTML pages of a website folder, sends the import result to
/// the client over IPC and ends with exit code 0; 1 on failure and -2 when the client asked it to
/// stop (the message on standard error).
/// </summary>
internal static class Program
{
    private const int ExitCodeCancelled = -2;

    private static int Main(string[] args)
    {
        // The client library traces standard output as the tool's version line.
        Console.WriteLine("zetahtmlimporter " + typeof(Program).Assembly.GetName().Version);
        try
        {
            if (args.Length != 1 || !File.Exists(args[0]))
                throw new ArgumentException("Usage: zetahtmlimporter.exe <parameters file>");

            var parameters = StringToDictionaryParser.Parse(File.ReadAllText(args[0]));
            var client = new ClientConnection(
                parameters.GetInteger(ExchangeFileEntries.ParamPort),
                parameters.GetString(ExchangeFileEntries.ParamLogFolderLocation));

            var model = new WebsiteImporter(client).Import(parameters.GetString(ExchangeFileEntries.ParamSourceFolderPath));
            client.SendImportResult(model);
            return 0;
        }
        catch (ClientExitRequestedException)
        {
            Console.Error.WriteLine("Import stopped on the client's request");
            return ExitCodeCancelled;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            return 1;
        }
    }
}
