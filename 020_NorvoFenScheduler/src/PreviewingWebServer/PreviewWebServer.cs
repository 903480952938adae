using System.IO;
using System.Net;
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using MimeMapping;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.PreviewingWebServer;

/// <summary>
/// The scheduler's preview web server: serves the project's preview output below
/// "/internal-preview" and its built website below "/external-preview", so that a page can be
/// loaded through a URL (e.g. for a screenshot). It runs on a free port of the loopback address.
/// </summary>
public sealed class PreviewWebServer : WebServer
{
	private string? _internalPreviewBaseFolderPath;
	private string? _externalPreviewBaseFolderPath;

	public PreviewWebServer(string instanceName)
		: base(instanceName)
	{
	}

	/// <summary>
	/// Points the server at the project's preview and output folders (both are created) and
	/// starts it, if it does not run yet.
	/// </summary>
	public void Initialize(WebProject webProject)
	{
		Directory.CreateDirectory(webProject.SettingsOutput.GetPreviewBaseFolder().FullName);
		Directory.CreateDirectory(webProject.SettingsOutput.GetOutputBaseFolder().FullName);

		_internalPreviewBaseFolderPath = webProject.SettingsOutput.GetPreviewBaseFolder().FullName;
		_externalPreviewBaseFolderPath = webProject.SettingsOutput.GetOutputBaseFolder().FullName;

		Initialize();

		LogAndTraceHelper.LogInfo($"Initialisiere {InstanceName} Webserver an URL „{CoreBaseFullAbsoluteUrl}“.");
	}

	public string InternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "internal-preview";

	public string ExternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "external-preview";

	public string ExternalPreviewBaseFullRootAbsoluteUrl => CoreBaseFullAbsoluteUrl ?? string.Empty;

	public string GetFileUrl => CoreBaseFullAbsoluteUrl + "get-file";

	public static string InlineEditingBaseUrl => "/inline-editing";

	protected override HttpModule CreateModule()
	{
		return new PreviewWebServerModule(this);
	}

	/// <summary>
	/// The file below the base folder that the URL path names ("index.html" for a folder); null
	/// for a path that leads out of the base folder.
	/// </summary>
	internal static string? ResolveUri(string? baseFolderPath, string uri)
	{
		if (string.IsNullOrEmpty(baseFolderPath))
		{
			return null;
		}

		var basePath = Path.GetFullPath(baseFolderPath!).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		var relative = WebUtility.UrlDecode(uri).TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
		var filePath = Path.GetFullPath(ZspPathHelper.Combine(basePath, relative) ?? basePath);

		if (!filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && filePath + Path.DirectorySeparatorChar != basePath)
		{
			return null;
		}

		return Directory.Exists(filePath) ? Path.Combine(filePath, "index.html") : filePath;
	}

	private static void sendFile(string instanceName, IHttpResponse response, string? filePath)
	{
		if (filePath == null || !File.Exists(filePath))
		{
			Send404(instanceName, response, filePath);
			return;
		}

		var bytes = File.ReadAllBytes(filePath);
		response.ContentType = MimeUtility.GetMimeMapping(filePath);
		response.Status = HttpStatusCode.OK;
		AddNeverCache(response);
		response.ContentLength = bytes.Length;
		response.SendHeaders();
		response.SendBody(bytes, 0, bytes.Length);
	}

	private sealed class PreviewWebServerModule : MyHttpModule
	{
		private readonly PreviewWebServer _owner;

		public PreviewWebServerModule(PreviewWebServer owner)
		{
			_owner = owner;
		}

		public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
		{
			var urlAbsolute = CleanUriEnd(request.Uri.AbsolutePath);

			if (urlAbsolute.StartsWith("/internal-preview", StringComparison.OrdinalIgnoreCase))
			{
				sendFile(_owner.InstanceName, response, ResolveUri(_owner._internalPreviewBaseFolderPath, RemoveUriStart("/internal-preview", urlAbsolute)));
				return true;
			}

			if (urlAbsolute.StartsWith("/external-preview", StringComparison.OrdinalIgnoreCase))
			{
				sendFile(_owner.InstanceName, response, ResolveUri(_owner._externalPreviewBaseFolderPath, RemoveUriStart("/external-preview", urlAbsolute)));
				return true;
			}

			return base.Process(request, response, session);
		}
	}
}
