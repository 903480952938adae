using System;
using System.IO;
using NorvoFen.HtmlSpider.MainConsole.Shared;

namespace NorvoFen.HtmlSpider.MainConsole {
	/// <summary>
	/// The spider console program that HtmlSpiderManager starts as obrizo.exe with the path of its
	/// parameters file. It downloads the pages and files of a website from its start URL into the
	/// destination folder and reports to the client over IPC. Exit code 0 when done, 1 on failure
	/// (the message on standard error), -2 when the client asked it to stop.
	/// </summary>
	internal static class Program {
		private const int ExitCodeCancelled = -2;

		private static int Main(string[] args) {
			// The client library traces standard output as the tool's version line.
			Console.WriteLine("obrizo " + typeof(Program).Assembly.GetName().Version);
			try {
				if (args.Length != 1 || !File.Exists(args[0])) {
					throw new ArgumentException("Usage: obrizo.exe <parameters file>");
				}

				var parameters = StringToDictionaryParser.Parse(File.ReadAllText(args[0]));
				var client = new ClientConnection(
					parameters.GetInteger(ExchangeFileEntries.ParamPort),
					parameters.GetString(ExchangeFileEntries.ParamLogFolderLocation));

				new WebsiteSpider(client).Run(
					parameters.GetString(ExchangeFileEntries.ParamDownloadUrl),
					parameters.GetString(ExchangeFileEntries.ParamDestinationFolderPath));
				return 0;
			} catch (ClientExitRequestedException) {
				Console.WriteLine("Stopped on the client's request.");
				return ExitCodeCancelled;
			} catch (Exception ex) {
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
		}
	}
}
