using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts;

namespace NorvoFen.Main.WebAccess;

/// <summary>
/// Answers the web font commands of the core (<c>IBackendServerCaller.CallServer</c>) through the backend:
/// "getWebFontsJson" gives "content" with the catalogue (JSON), "downloadFile" ("url", "userAgent") gives "content"
/// with the font file's bytes.
/// </summary>
internal sealed class WebFontsRestAccess
{
	public IEnumerable<Tuple<string, object>> CallServer(IWin32Window? owner, IEnumerable<Tuple<string, object>> information)
	{
		if (information == null) throw new ArgumentNullException(nameof(information));

		var values = information.ToDictionary(i => i.Item1, i => i.Item2, StringComparer.OrdinalIgnoreCase);
		var command = values.TryGetValue("cmd", out var c) ? c as string : null;
		var manager = new WebFontsRestApiManager(createServerInformation());

		switch (command)
		{
			case "getWebFontsJson":
				return new[] { Tuple.Create("content", (object)manager.GetJsonSync().Content) };
			case "downloadFile":
				var response = manager.DownloadFileSync(new WebFontsDownloadRequestApiModel
				{
					Url = values.TryGetValue("url", out var url) ? url as string : null,
					UserAgent = values.TryGetValue("userAgent", out var userAgent) ? userAgent as string : null,
				});
				return new[] { Tuple.Create("content", (object)response.Content) };
			default:
				throw new ArgumentException($"Unbekannter Webfont-Befehl „{command}“.", nameof(information));
		}
	}

	private static BackendRuntime.WebApiAccessor.Models.ServerInformation createServerInformation() =>
		new()
		{
			Proxy = WebServiceManager.Current.WebProxy,
			LoggingSink = new LoggingSink(),
		};

	private sealed class LoggingSink : BackendRuntime.WebApiAccessor.Models.ISimpleLoggingSink
	{
		public void LogInfo(string message) => Trace.TraceInformation(message);

		public void LogWarn(string message) => Trace.TraceWarning(message);

		public void LogError(string message) => Trace.TraceError(message);
	}
}
