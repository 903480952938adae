/*
 * Lazily created singleton that acts as the backend-server caller for web fonts; the
 * WebFontsBusinessController behind AllFonts is created on first use with this instance as its
 * caller. CallServer dispatches on a cmd argument to a WebFontsRestApiManager set up with the
 * program-wide proxy. DirectDownloadData fetches a URL directly through a WebClient from
 * WebServiceManager.
 */
using System.Net;

using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.Scheduler.AppHost;

namespace NorvoFen.Scheduler.Logic
{
	/// <summary>
	/// Spricht den Backend-ASP.NET-Server an, um alle moderne Web-Fonts entweder am Server oder direkt von Google
	/// herunterzuladen.
	/// </summary>
	internal sealed class WebFontsGuiController :
		IBackendServerCaller,
		IWebFontsProvider
	{
		private WebFontsBusinessController? webFontsBusinessController;

		private static readonly Lazy<WebFontsGuiController> LazyInstance = new Lazy<WebFontsGuiController>(() => new WebFontsGuiController());

		public static WebFontsGuiController Instance
		{
			get
			{
				return LazyInstance.Value;
			}
		}

		IEnumerable<Tuple<string, object>> IBackendServerCaller.CallServer(
			IEnumerable<Tuple<string, object>> information,
			bool allowOffline)
		{
			// Argument names are matched case-insensitively and the first match wins. A null list
			// is treated as empty, which yields a null cmd and the unknown-command exception.
			var argumentCollection = information?.ToList() ?? new List<Tuple<string, object>>();
			string? cmd = argumentCollection.FirstOrDefault(i => String.Equals(i.Item1, "cmd", StringComparison.OrdinalIgnoreCase))?.Item2?.ToString();
			var mgr = new WebFontsRestApiManager(new ServerInformation
			{
				Proxy = WebServiceManager.Current.WebProxy,
			});

			switch (cmd)
			{
				// Returns a single content pair holding the JSON text, or an empty string when the
				// server sent none.
				case "getWebFontsJson":
					return new[]
					{
						new Tuple<string, object>("content", mgr.GetJsonSync().Content ?? string.Empty),
					};

				case "downloadFile":
					{
						// Url and UserAgent come from the url and userAgent arguments and stay
						// null when these are missing. The returned content is the raw bytes, or
						// an empty array when none came back.
						var resultFile = mgr.DownloadFileSync(
							new WebFontsDownloadRequestApiModel
							{
								Url = argumentCollection.FirstOrDefault(i => String.Equals(i.Item1, "url", StringComparison.OrdinalIgnoreCase))?.Item2?.ToString(),
								UserAgent = argumentCollection.FirstOrDefault(i => String.Equals(i.Item1, "userAgent", StringComparison.OrdinalIgnoreCase))?.Item2?.ToString(),
							});
						return new[]
						{
							new Tuple<string, object>("content", resultFile.Content ?? Array.Empty<byte>()),
						};
					}

				default:
					throw new InvalidOperationException("Unknown web-fonts command '" + cmd + "'.");
			}
		}

		byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
		{
			using (var webClient = WebServiceManager.Current.NewWebClient())
			{
				LogAndTraceHelper.LogInfo("Downloading from URL „" + url + "“.");
				// The user-agent header is set from the caller's value before the request, and the
				// client is disposed after the bytes are read.
				webClient.Headers.Add("user-agent", userAgent);
				return webClient.DownloadData(url);
			}
		}

		bool IBackendServerCaller.IsOnline
		{
			get
			{
				return true;
			}
		}

		private WebFontsBusinessController wfc
		{
			get
			{
				return this.webFontsBusinessController ?? (this.webFontsBusinessController = new WebFontsBusinessController(
					new AdditionalClientSettingsEnvironment(),
					SchedulerHost.Current,
					this));
			}
		}

		public IEnumerable<GoogleFontModel> AllFonts => this.wfc.AllFonts;
	}
}
