/*
 * Serves preview, editing and file-download requests by mapping URL path prefixes to local
 * folders, then either streaming the file itself or fetching it through the local Apache server.
 * The nested module's Process applies the registered URL rewrites and picks a base folder by
 * prefix. It resolves and, for internal preview, reroutes the file path, then hands it to
 * CheckSendFilePath or CheckSendThroughApache. URLs that match no prefix go to the registered
 * handlers and then to the base module. Both send paths can pass text through a per-request
 * delegate that edits HTML and CSS differently for internal and external previews.
 * Initialize(WebProject) must run first, because it fills the folder paths and project that
 * routing reads.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Text;
	using System.Text.RegularExpressions;
	using HttpServer;
	using HttpServer.HttpModules;
	using HttpServer.Sessions;
	using MimeMapping;
	using MoreLinq;
	using Zeta.VoyagerLibrary.Core.Common.IO;
	using Zeta.VoyagerLibrary.Core.Common.Sys;
	using Zeta.VoyagerLibrary.Core.Logging;
	using NorvoFen.RuntimeApp;
	using NorvoFen.RuntimeBase;
	using NorvoFen.RuntimeBase.Sys;
	using NorvoFen.RuntimeBusinessLogic.FolderStorages;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
	using NorvoFen.RuntimeBusinessLogic.Rendering.SingleWidgetFile;
	using NorvoFen.RuntimeBusinessLogic.Tools.Settings;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
	using NorvoFen.RuntimeGui.ExtendedWebServer;
	using NorvoFen.TaskBarBuddy.AppHost;
	using NorvoFen.TaskBarBuddy.PreviewingWebServer.ApacheWebServer;
	using NorvoFen.TaskBarBuddy.PreviewingWebServer.Generators;
	using NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;
	using NorvoFen.TaskBarBuddy.PreviewingWebServer.PhpInterpreter;
	using ZetaShortPaths;

	public sealed partial class PreviewWebServer : WebServer {
		public PreviewWebServer(string instanceName)
			: base(instanceName) {
		}

		public int LastPreviewPageID { get; set; }

		/// <summary>
		/// The handler to preview website contents.
		/// </summary>
		private readonly List<IPreviewWebServerUrlHandler> _urlHandler =
				new List<IPreviewWebServerUrlHandler>();

		/// <summary>
		/// Path rewrites are called in insertion order with the path by reference, so each sees the
		/// output of the earlier ones. They change only the routed path, never request.Uri.
		/// </summary>
		private readonly List<UrlRewrite> _urlRewrites =
				new List<UrlRewrite>();
		/// <summary>
		/// These are the root folders that the module's URL prefixes map onto. All of them are
		/// filled by initializePaths and stay null until Initialize(WebProject) has run.
		/// </summary>
		private string _inlineEditingBaseFolderPath;
		private string _sourceEditingBaseFolderPath;
		private string _htmlEditingBaseFolderPath;
		private string _externalPreviewingSuplementalBaseFolderPath;
		private string _externalPreviewBaseFolderPath;
		private string _internalPreviewBaseFolderPath;
		/// <summary>
		/// The module uses this project for asset rerouting and for URL replacement in previewed
		/// HTML.
		/// </summary>
		private WebProject _project;

		/// <summary>
		/// Writes a complete 200 response in one go. The length is taken from the BOM-prefixed
		/// bytes rather than the string, so it matches what is actually sent. The headers must go
		/// out before the body.
		/// </summary>
		internal static void SendText(
			IHttpResponse response,
			string text,
			string mimeType = "text/plain",
			Dictionary<string, string> additionalHeaders = null) {
			response.ContentType = mimeType;
			response.Status = HttpStatusCode.OK;
			WebServer.AddNeverCache(response);
			WebServer.CheckAddHeaders(response, additionalHeaders);

			var data = WebServer.GetBytesWithBom(text);
			response.ContentLength = data.Length;
			response.SendHeaders();
			response.SendBody(data, 0, data.Length);
		}

		internal static void CheckSendThroughApache(
				string instanceName,
				IHttpRequest request,
				IHttpResponse response,
				string filePath,
				NeedModifyHtmlBeforeSending needModifyHtmlBeforeSending = null,
				Dictionary<string, string> additionalHeaders = null) {

			LogCentral.SafeLogInfo($"[Web server {instanceName}] Entering to send file „{filePath}“ through Apache.");
			// Keeps only the scheme, host and port of the incoming request. At the end it replaces
			// the Apache base in rewritten text, so links point back to this server.
			var urlForRequest = request.Uri.GetLeftPart(UriPartial.Authority);
			var getFileUrl = request.Uri.PathAndQuery;
			var systemBaseAbsoluteUrl = TaskBarBuddyHost.Current?.ApacheWebServer.CoreBaseFullAbsoluteUrl;
			// Appends the incoming path and query to the Apache base URL, so Apache receives the
			// same relative URL.
			var fullUrl = ZspPathHelper.CombineVirtual(systemBaseAbsoluteUrl, getFileUrl);

			response.Status = HttpStatusCode.OK;

			WebServer.AddNeverCache(response);

			// The method is compared exactly, so only a request whose method is the literal
			// "Headers" gets headers with zero length. Every other request is fetched from Apache.
			if (request.Method == "Headers") {
				WebServer.CheckAddHeaders(response, additionalHeaders);

				response.ContentLength = 0;
				response.SendHeaders();

				LogCentral.SafeLogInfo("[Web server " + instanceName + "] Not sending through Apache.");
			} else {
				LogCentral.SafeLogInfo($"[Web server {instanceName}] Sending file „{filePath}“ through Apache.");

				var sw = new Stopwatch();
				sw.Start();

				try {
					using (var client = new WebClient()) {
						// Called before each fetch so that Apache is running when the request goes
						// out.
						TaskBarBuddyHost.Current?.ApacheWebServer.CheckRunning();

						// The client address header is found case-insensitively and copied under
						// three forwarding names, so scripts behind Apache can see the original
						// address.
						var remoteAddrHeaderKey = request.Headers.AllKeys.FirstOrDefault(key => key.EqualsNoCase("REMOTE_ADDR"));
						if (remoteAddrHeaderKey != null) {
							var remoteAddr = request.Headers[remoteAddrHeaderKey];

							client.Headers["REMOTE_ADDR"] = remoteAddr;
							client.Headers["HTTP_X_FORWARDED_FOR"] = remoteAddr;
							client.Headers["X-Forwarded-For"] = remoteAddr;
						}

						// Cookies are sent before the fetch and copied back after it, which keeps
						// the browser's cookie state shared with the scripts behind Apache.
						applyCookiesToWebClient(client, request);

						var data = coreSendToApache(client, fullUrl, request);

						// An empty body skips copying cookies. This includes the empty array that
						// coreSendToApache returns for methods other than GET and POST.
						if (data.Length != 0) {
							applyCookiesFromWebClient(client, response);
						}

						var contentType = client.ResponseHeaders?[HttpResponseHeader.ContentType];
						response.ContentType = contentType;

						int contentLength;
						int.TryParse(client.ResponseHeaders[HttpResponseHeader.ContentLength], out contentLength);
						// A missing or unparsable Content-Length leaves contentLength at 0, so the
						// length of the downloaded bytes is used instead.
						response.ContentLength = contentLength <= 0 ? data.Length : contentLength;

						// When the caller passes a dictionary, the Content-Disposition entry below
						// is added to that same object.
						if (additionalHeaders == null) {
							additionalHeaders = new Dictionary<string, string>();
						}

						// The key is copied with Apache's casing, so a download keeps its
						// file-name header.
						var keyContentDisposition = client.ResponseHeaders.Keys.Cast<string>().FirstOrDefault(key => key.EqualsNoCase("Content-Disposition"));
						if (!string.IsNullOrEmpty(keyContentDisposition)) {
							additionalHeaders[keyContentDisposition] = client.ResponseHeaders[keyContentDisposition];
						}

						WebServer.CheckAddHeaders(response, additionalHeaders);

						// Rewriting applies only to text/ types and only when a delegate is given.
						// Binary data passes through exactly as received.
						if (needModifyHtmlBeforeSending != null &&
							contentType != null &&
							contentType.StartsWithNoCase("text/")) {
							// For example, "text/html; charset=UTF-8" gives "text/html" and
							// charset "UTF-8". A bare "text/css" stays "text/css" and falls back
							// to the project's written-text encoding.
							var contentTypeWithoutCharset = contentType.Contains(';') ? contentType.Substring(0, contentType.IndexOf(';')) : contentType;
							var charset = !contentType.ContainsNoCase("charset=")
								? TaskBarBuddyHost.Current.Project.SettingsGeneral.RawWrittenTextFileEncoding
								: contentType.Substring(contentType.IndexOfNoCase("charset=") + "charset=".Length, contentType.Length - (contentType.IndexOfNoCase("charset=") + "charset=".Length)).Trim();
							var charEncoding = Encoding.GetEncoding(charset);
							var dataAsString = charEncoding.GetString(data);
							var newText = needModifyHtmlBeforeSending(dataAsString, contentTypeWithoutCharset);
							// After the delegate runs, every occurrence of the Apache base
							// (trailing slash removed) is replaced with the incoming scheme, host
							// and port.
							newText = newText.Replace(systemBaseAbsoluteUrl.TrimEnd('/'), urlForRequest.TrimEnd('/'));

							data = charEncoding.GetBytes(newText);
							// The edited text, once re-encoded, can differ in size from the
							// received bytes, so the length is set again.
							response.ContentLength = data.Length;
						}

						response.SendHeaders();

						response.SendBody(data, 0, data.Length);
					}
				} catch (WebException ex) {
					// A WebException without an HTTP response, such as a connection failure,
					// becomes 502 with the exception message. With a response, Apache's status and
					// description are forwarded. Both cases return early, so the timing and
					// finishing log lines are written only on success.
					var response404 = ex.Response as HttpWebResponse;
					if (response404 == null) {
						LogCentral.SafeLogInfo($"[Web server {instanceName}] Core fetching from Apache failed without response („{ex.Message}“) took {sw.Elapsed.TotalSeconds} seconds for URL „{fullUrl}“.");
						SendStatusCode(HttpStatusCode.BadGateway, ex.Message, instanceName, response, additionalHeaders);
						return;
					}
					LogCentral.SafeLogInfo($"[Web server {instanceName}] Core fetching from Apache resulted in error {response404.StatusCode} („{response404.StatusDescription}“) took {sw.Elapsed.TotalSeconds} seconds for URL „{fullUrl}“.");
					SendStatusCode(response404.StatusCode, response404.StatusDescription, instanceName, response, additionalHeaders);
					return;
				} finally {
					sw.Stop();
				}
				LogCentral.SafeLogInfo($"[Web server {instanceName}] Core fetching from Apache took {sw.Elapsed.TotalSeconds} seconds for URL „{fullUrl}“.");

				LogCentral.SafeLogInfo($"[Web server {instanceName}] Sent file „{filePath}“ through Apache „{fullUrl}“.");
			}
			LogCentral.SafeLogInfo($"[Web server {instanceName}] Finishing to send file „{filePath}“ through Apache.");
		}

		/// <summary>
		/// Joins the request cookies into one header as "name=value; name=value". With no cookies,
		/// an empty Cookie value is added.
		/// </summary>
		private static void applyCookiesToWebClient(WebClient client, IHttpRequest request) {
			client.Headers.Add(HttpRequestHeader.Cookie,
				string.Join("; ",
							from c in request.Cookies select c.Name + "=" + c.Value));
		}

		/// <summary>
		/// Copies cookies from Apache's Set-Cookie header into the response, keeping only each name
		/// and value.
		/// </summary>
		private static void applyCookiesFromWebClient(WebClient client, IHttpResponse response) {
			var setCookie = client.ResponseHeaders["Set-Cookie"];
			if (setCookie == null) {
				return;
			}
			// Several cookies can arrive comma-joined in one header. The split happens only at a
			// comma followed by optional spaces and then a token with "=". A comma inside an
			// Expires value is followed by a space and a day number, not a token with "=", so it
			// does not split.
			Regex.Split(setCookie, @",(?=\s*[^;,=\s]+=)")
				.ForEach(cookie => {
					// Only the part before the first ';' is kept, which drops attributes like
					// Path. Splitting at the first '=' keeps any '=' inside the value: "sid=a=b;
					// Path=/" gives name "sid" and value "a=b". Cookies with empty values are
					// skipped, and default(DateTime) is passed as the expiry.
					var splitInput = cookie.Split(';')[0].Split(new[] { '=' }, 2);
					if (splitInput.Length == 2 && 
						!string.IsNullOrEmpty(splitInput[1].Trim())) {
						response.Cookies.Add(new ResponseCookie(splitInput[0].Trim(), splitInput[1].Trim(), default(DateTime)));
					}
				});
		}

		/// <summary>
		/// Sends the request to Apache with the same method and returns the raw response body. Only
		/// POST and GET are forwarded.
		/// </summary>
		private static byte[] coreSendToApache(WebClient client, string fullUrl, IHttpRequest request) {
			if (request.Method.EqualsNoCase("POST")) {
				LogCentral.SafeLogInfo($"Using method „{request.Method}“ to call URL „{fullUrl}“ from URL „{request.Uri}“.");

				using (var ms = new MemoryStream()) {
					// Seek beginning of stream. Otherwise there might be no data available at Apache.
					request.Body.Seek(0, SeekOrigin.Begin);

					byte[] buffer = new byte[2048];
					int readBytes;
					// Copies the whole request body into memory in 2 KB chunks, because UploadData
					// needs a complete byte array.
					while ((readBytes = request.Body.Read(buffer, 0, buffer.Length)) > 0) {
						ms.Write(buffer, 0, readBytes);
					}
					ms.Seek(0, SeekOrigin.Begin);
					var data = ms.ToArray();
					LogCentral.SafeLogInfo($"Read „{data.Length}“ bytes for URL „{request.Uri}“. POSTing now to URL „{fullUrl}“.");

					var contentType = request.Headers.Get("Content-Type");
					// A POST without a Content-Type is sent as form-encoded, so the script
					// receives the body as form fields.
					contentType = string.IsNullOrEmpty(contentType) ? "application/x-www-form-urlencoded" : contentType;
					client.Headers[HttpRequestHeader.ContentType] = contentType;

					LogCentral.SafeLogInfo($"About to POST „{data.Length}“ bytes to URL „{fullUrl}“ with content type „{contentType}“.");
					var response = client.UploadData(fullUrl, request.Method, data);
					LogCentral.SafeLogInfo($"Read „{response.Length}“ bytes from POSTing to URL „{fullUrl}“ with content type „{contentType}“.");
					return response;
				}
			} else if (request.Method.EqualsNoCase("GET")) {
				LogCentral.SafeLogInfo($"Using method „{request.Method}“ to call URL „{fullUrl}“ from URL „{request.Uri}“.");

				var contentType = request.Headers.Get("Content-Type");
				if (!string.IsNullOrEmpty(contentType)) {
					client.Headers[HttpRequestHeader.ContentType] = contentType;
				}
				LogCentral.SafeLogInfo($"About to GET from URL „{fullUrl}“ with content type „{contentType}“.");

				var result = client.DownloadData(fullUrl ?? string.Empty);
				LogCentral.SafeLogInfo($"Read „{result.Length}“ bytes from GETing from URL „{fullUrl}“ with content type „{contentType}“.");
				return result;
			} else {
				LogCentral.SafeLogWarn($"Unknown HTTP header method „{request.Method}“ for URL „{fullUrl}“ from URL „{request.Uri}“.");
				// Any other method gets an empty array, so the caller sends an empty body and
				// copies no cookies.
				return []; // for now fallback.
			}
		}

		/// <summary>
		/// The path prefix that the module routes to the inline-editing folder.
		/// </summary>
		public static string InlineEditingBaseUrl => "/inline-editing";

		/// <summary>
		/// Reads request.Uri, not the rewritten path, so a URL rewrite cannot switch a request
		/// between external and internal preview handling.
		/// </summary>
		private static bool isExternalPreviewRequest(IHttpRequest request) {
			return request.Uri.AbsolutePath.StartsWith("/external-preview") || request.Uri.AbsolutePath.StartsWith("/supplemental-external-previewing");
		}

		/// <summary>
		/// reads content rendered file
		/// </summary>
		/// <param name="request"></param>
		/// <param name="response"></param>
		/// <param name="instanceName"></param>
		/// <param name="filePath"></param>
		/// <param name="needModifyHtmlBeforeSending"></param>
		internal static void CheckSendFilePathRendered(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, NeedModifyHtmlBeforeSending needModifyHtmlBeforeSending = null, Dictionary<string, string> additionalHeaders = null) {
			// When rendering succeeds, the result goes to a temp file with the same extension, so
			// AdjustExtensions still picks the right content type. The temp file is deleted in
			// finally even if sending throws. Otherwise the file itself is sent. Text editing is
			// off in both cases.
			if (RenderContent(filePath, out var rendered)) {
				var tempFilePath = ZspPathHelper.GetTempFilePath(ZspPathHelper.GetExtension(filePath));
				try {
					File.WriteAllText(tempFilePath, rendered);
					PreviewWebServer.CheckSendFilePath(instanceName, request, response, tempFilePath, false, needModifyHtmlBeforeSending, additionalHeaders);
				} finally {
					ZspSafeFileOperations.SafeDeleteFile(tempFilePath);
				}
			} else {
				PreviewWebServer.CheckSendFilePath(instanceName, request, response, filePath, false, needModifyHtmlBeforeSending, additionalHeaders);
			}
		}

		/// <summary>
		/// Checks send file path
		/// </summary>
		/// <param name="instanceName">name of instance</param>
		/// <param name="request">http client requests</param>
		/// <param name="response"></param>
		/// <param name="filePath">requested file path</param>
		/// <param name="allowTextEdit"></param>
		/// <param name="needModifyHtmlBeforeSending"></param>
		/// <param name="additionalHeaders"></param>
		internal static void CheckSendFilePath(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, bool allowTextEdit = false, NeedModifyHtmlBeforeSending needModifyHtmlBeforeSending = null, Dictionary<string, string> additionalHeaders = null) {
			LogCentral.SafeLogInfo($"[Web server {instanceName}] Entering to send file „{filePath}“.");

			var originalFilePath = filePath; // <- the requested path is also needed for executing a PHP file.
			// May swap an .html path for its .php sibling, or return null when nothing exists.
			// Null leads to a 404 that reports the originally requested path.
			filePath = DecideFilePath(filePath);
			if (!string.IsNullOrEmpty(filePath)) {
				var @extension = ZspPathHelper.GetExtension(filePath);
				// The content type comes from the decided path's extension, so a swapped-in .php
				// file is still served as text/html.
				response.ContentType = AdjustExtensions(extension);

				// When the requested path is a script that PhpExecutionController wants to run, it
				// runs with the query-string arguments. Its output temp file is then streamed
				// instead of the source.
				var phpOutputTempFile = PhpExecutionController.WantExecute(originalFilePath) ? PhpExecutionController.ExecutePhpScriptToTempFile(instanceName, originalFilePath, makeArgs(request)) : null;

				// Text is rewritten only for text content types and only when the caller allows
				// it. Preview routes pass true; editing and get-file routes pass false.
				var wantTextEditing = allowTextEdit && response.ContentType.ContainsNoCase("text");
				// FileShare.Read allows other readers while the file is sent but refuses writers.
				using (var fs = new FileStream((phpOutputTempFile?.FullName ?? filePath), FileMode.Open, FileAccess.Read, FileShare.Read)) {
					response.Status = HttpStatusCode.OK;

					WebServer.CheckAddHeaders(response, additionalHeaders);

					WebServer.AddNeverCache(response);

					if (request.Method == "Headers") {
						response.ContentLength = 0;
						response.SendHeaders();

						LogCentral.SafeLogInfo("[Web server " + instanceName + "] Not sending.");
					} else {
						LogCentral.SafeLogInfo($"[Web server {instanceName}] Sending file „{filePath}“.");

						var size = fs.Length;
						// The text path reads the file in one Read into a buffer sized to the
						// file. It decodes as UTF-8, applies the delegate, and re-encodes with a
						// BOM, taking the length from the new bytes.
						if (wantTextEditing) {
							// Text (HTML) editing requires encoding to be UTF-8 for now:
							var buffer = new byte[size];
							var bytesRead = fs.Read(buffer, 0, buffer.Length);
							if (bytesRead > 0) {
								var contentAsText = Encoding.UTF8.GetString(buffer, 0, bytesRead);
								if (needModifyHtmlBeforeSending != null) {
									contentAsText = needModifyHtmlBeforeSending(contentAsText, response.ContentType);
								}
								var buffer2 = WebServer.GetBytesWithBom(contentAsText);

								response.ContentLength = buffer2.Length;
								response.SendHeaders();

								response.SendBody(buffer2, 0, buffer2.Length);
							}
						} else {
							// The binary path sets the length from the file size, then sends 8 KB
							// chunks until Read returns 0.
							response.ContentLength = size;
							response.SendHeaders();

							byte[] buffer = new byte[8 * 1024];
							var bytesRead = fs.Read(buffer, 0, 8 * 1024);

							while (bytesRead > 0) {
								response.SendBody(buffer, 0, bytesRead);
								bytesRead = fs.Read(buffer, 0, 8 * 1024);
							}
						}

						LogCentral.SafeLogInfo($"[Web server {instanceName}] Sent file „{filePath}“.");
					}
				}

				// Deleted only after the using block has closed the stream, so the temp file is no
				// longer open.
				phpOutputTempFile?.SafeDelete();
			} else {
				WebServer.Send404(instanceName, response, originalFilePath);
			}
			LogCentral.SafeLogInfo($"[Web server {instanceName}] Finishing to send file „{filePath}“.");
		}

		/// <summary>
		/// Turns the query string into a name-to-value dictionary for the script. A null request or
		/// query string gives null, and a repeated name makes ToDictionary throw.
		/// </summary>
		private static IDictionary<string, string> makeArgs(IHttpRequest request) {
			return request?.QueryString?.ToDictionary(
				qs => qs.Name,
				qs => qs.Value
			);
		}

		/// <summary>
		/// Based on the request extension, decide which file should actually be translated.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		internal static string DecideFilePath(string filePath) {

			// Null or empty is returned unchanged, and CheckSendFilePath treats that as a missing
			// file.
			if (string.IsNullOrEmpty(filePath)) {
				return filePath;
			}
			if (filePath.EndsWithNoCase(".php")) {
				return !File.Exists(filePath) ? null : filePath;
			}
			// For .html, an existing sibling .php wins when the .html file is missing or the .php
			// is newer. For example, page.html written at 10:00 and page.php at 10:05 gives
			// page.php; equal times give page.html.
			if (filePath.EndsWithNoCase(".html")) {
				var phpFilePath = Path.ChangeExtension(filePath, ".php");

				if (File.Exists(phpFilePath)) {
					if (File.Exists(filePath)) {
						// Extra request, but compared to reading of the file contents not very time consuming.
						var htmlFileInfo = new FileInfo(filePath);

						return !(new FileInfo(phpFilePath).LastWriteTime > (htmlFileInfo.LastWriteTime)) ? filePath : phpFilePath;
					}
					return phpFilePath;
				}

				return !File.Exists(filePath) ? null : filePath;
			}
			// Any other extension is served as requested if the file exists, otherwise null.
			return !File.Exists(filePath) ? null : filePath;
		}


		/// <summary>
		/// These URLs append the module's route prefixes to the base URL, so links built here come
		/// back to the matching branch in Process.
		/// </summary>
		public string InternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "internal-preview";

		public string ExternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "external-preview";

		/// <summary>
		/// Gets the core base URL or "" if not set (never null).
		/// </summary>
		public string ExternalPreviewBaseFullRootAbsoluteUrl => CoreBaseFullAbsoluteUrl ?? "";

		/// <summary>
		/// /get-file-rendered starts with /get-file, which is why Process tests the rendered prefix
		/// first.
		/// </summary>
		public string GetFileUrl => CoreBaseFullAbsoluteUrl + "get-file";
		public string GetFileRenderedUrl => CoreBaseFullAbsoluteUrl + "get-file-rendered";

		/// <summary>
		/// Maps an extension, with or without a leading dot and in any case, to a MIME type; null
		/// or empty comes back unchanged. Server-side script and template extensions all give
		/// text/html, and "less" gives text/css. For example, ".PNG" becomes "png" and then
		/// "image/png", while "jpg" is special-cased to "image/jpeg".
		/// </summary>
		internal static string AdjustExtensions(string @extension) {
			if (string.IsNullOrEmpty(@extension)) {
				return @extension;
			}

			var result = @extension.TrimStart('.').ToLowerInvariant();

			switch (result) {
				case "html":
				case "cfml":
				case "aspx":
				case "php3":
				case "php4":
				case "php5":
				case "php6":
				case "phtm": // also e.g. "File:Page-template-0.en.phtm"
				case "shtm":
				case "php":
				case "asp":
				case "jsp":
				case "htm":
				case "cfm":
				case "cgi":
				case "phtml":
				case "shtml":
				case "pl":
					return "text/html";
				case "less":
				case "css":
					return "text/css";
				case "js":
					return "text/javascript";
				case "jpeg":
				case "webp":
				case "png":
				case "gif":
				case "bmp":
					return "image/" + result;
				case "jpg":
					return "image/jpeg";
				case "swf":
					//fuer Shockwave Flash:
					return "application/x-shockwave-flash";
				case "svg":
					return "image/svg+xml";
				default:
					// Quick fix for unknown mime extension:
					return MimeUtility.GetMimeMapping(result);

			}
		}

		public string MakeGetFileUrl(FileInfo filePath) {
			return MakeGetFileUrl(filePath.FullName);
		}

		/// <summary>
		/// URL-encodes the full local path as UTF-8 after get-file/. The /get-file route reverses
		/// this through ResolveUriEx.
		/// </summary>
		public string MakeGetFileUrl(
			string filePath) {

			var encoding = Encoding.UTF8;
			var urlPart = ProducerPathHelper.UrlEncode(filePath, PathHelper.UrlEncoding.Utf8Windows, encoding);

			return CoreBaseFullAbsoluteUrl + "get-file/" + urlPart;
		}

		/// <summary>
		/// Converts the URL path to backslashes, URL-decodes it, and appends it to the base folder.
		/// For example, "css/site%20main.css" under a base ending in "preview\" gives
		/// "preview\css\site main.css".
		/// </summary>
		internal static string ResolveUri(string baseFolderPath, string uri) {
			uri = uri.Replace('/', '\\');
			uri = PathHelper.UrlDecode(uri);
			var finalFilePath = ZspPathHelper.Combine(baseFolderPath, uri);
			return finalFilePath;
		}

		/// <summary>
		/// Drops one leading '/' and lets PathHelper turn the rest into a local path. The get-file
		/// routes use this because their URL carries an entire file path.
		/// </summary>
		public static string ResolveUriEx(string uri) {
			if (uri.StartsWith("/")) {
				uri = uri[1..];
			}
			var filePath = PathHelper.ConvertFileUrlToFilePath(uri);
			return filePath;
		}

		/// <summary>
		/// Removing first keeps each handler in the list at most once. Re-adding a handler moves it
		/// to the end of the order.
		/// </summary>
		public void AddUrlHandler(IPreviewWebServerUrlHandler urlHandler) {
			RemoveUrlHandler(urlHandler);
			_urlHandler.Add(urlHandler);
		}

		public void RemoveUrlHandler(IPreviewWebServerUrlHandler urlHandler) {
			_urlHandler.Remove(urlHandler);
		}

		/// <summary>
		/// Re-adding a rewrite moves it to the end, so it then runs after all the others.
		/// </summary>
		public void AddUrlRewrite(UrlRewrite urlRewrite) {
			RemoveUrlRewrite(urlRewrite);
			_urlRewrites.Add(urlRewrite);
		}

		private void RemoveUrlRewrite(UrlRewrite urlRewrite) {
			_urlRewrites.Remove(urlRewrite);
		}

		public void ClearUrlRewrites() {
			_urlRewrites.Clear();
		}

		/// <summary>
		/// The module reads this server's paths, rewrites and handlers on every request.
		/// </summary>
		protected override HttpModule CreateModule() {
			return new PreviewWebServerModule(this);
		}

		/// <summary>
		/// The project and folder paths that the module reads are set before base initialization
		/// runs. Calling the parameterless Initialize alone leaves them null.
		/// </summary>
		public void Initialize(WebProject webProject) {
			// We're interested in the project lifetime settings, which are not linked to any single document:
			initializePaths(webProject);

			Initialize();

			LogCentral.SafeLogInfo($"Initialisiere {InstanceName} Webserver an URL „{CoreBaseFullAbsoluteUrl}“.");
		}

		private void initializePaths(WebProject project) {
			_project = project;

			var layout = project.GetLayout();
			var folderStorageManager = ((IGlobalFolderEnvironment)TaskBarBuddyHost.Current).FolderStorageManager;

			// The preview and output folders are created if missing and given a trailing
			// backslash. The other three paths come from the folder storage manager as they are.
			_internalPreviewBaseFolderPath = ZspPathHelper.SetBackSlashEnd(project.SettingsOutput.GetPreviewBaseFolder().CheckCreate().FullName, true);
			_externalPreviewBaseFolderPath = ZspPathHelper.SetBackSlashEnd(project.SettingsOutput.GetOutputBaseFolder().CheckCreate().FullName, true);
			_inlineEditingBaseFolderPath = layout.GetInlineEditingFolder(folderStorageManager.InlineEditingFolder).FullName;
			_sourceEditingBaseFolderPath = folderStorageManager.SourceEditingFolder.FullName;
			_htmlEditingBaseFolderPath = folderStorageManager.HtmlEditingFolder.FullName;
			_externalPreviewingSuplementalBaseFolderPath = folderStorageManager.ExternalPreviewingFolder.FullName;
		}

		/// <summary>
		/// Delegate to optionally alter files before they're sent to the client.
		/// </summary>
		/// <param name="html">file to check</param>
		/// <param name="contentType">file type indicator</param>
		/// <returns>the text to send</returns>
		public delegate string NeedModifyHtmlBeforeSending(string html, string contentType);

		/// <summary>
		/// Checks whether a requested internal preview file path has to be rerouted to the actual
		/// content file (image, file or font assets).
		/// </summary>
		/// <param name="project"></param>
		/// <param name="internalPreviewBaseFolderPath"></param>
		/// <param name="previewFilePath"></param>
		/// <returns></returns>
		public static string CheckRerouteInternalPreviewFilePathToContentFilePath(WebProject project, string internalPreviewBaseFolderPath, string previewFilePath) {
			// Strips the leading back- and forward slashes from the relative path, so the prefix
			// tests below match without a separator. For example, "…\preview\media\images\a.png"
			// becomes "media\images\a.png".
			var relfilePath = ZspPathHelper.SetForwardSlashBegin(ZspPathHelper.SetBackSlashBegin(ZspPathHelper.GetRelativePath(internalPreviewBaseFolderPath, previewFilePath), false), false);

			// Images accept either separator style; the files and fonts branches match backslashes
			// only.
			if (relfilePath.StartsWithNoCase("media\\images"+ "\\") || relfilePath.StartsWithNoCase("media/images"+ "/")) {
				// For backstage backend assets' previewing (where we refer to the media/images/<fileName>, we need redirects.

				// 1.) Is there an actual file? -> Return it.
				if (File.Exists(previewFilePath)) {
					// A real file at the preview path wins over any asset lookup.
					return previewFilePath;
				}

				// 2.) Look for an image asset with this file name, and if so, reroute to its working copy.
				if (!relfilePath.StartsWithNoCase("media\\images\\thumbnails"+ "\\")) {
					// "media\\images\\" and "media/images/" are both 13 characters long, so the
					// cut works with either separator. For example, "media/images/logo.png"
					// becomes "logo.png". The lookup tries working-copy names first, then
					// content-copy names, and a hit always returns the working copy.
					var fileName = relfilePath["media\\images\\".Length..];
					var image = project.AssetManager.GetImageAssetByVisualWorkingCopyFileName(fileName) ?? project.AssetManager.GetImageAssetByVisualContentCopyFileName(fileName);
					if (image != null) {
						return image.GetFilePath(ImageFileVersion.WorkingCopy);
					}
				}

			} else if (relfilePath.StartsWithNoCase("media\\files"+ "\\")) {
				// Also, for backstage backend assets' from "media" subfolders "files" we need redirects.
				var fileAssets = project.AssetManager.GetAllFileAssets();
				// The path becomes forward-slashed with a leading '/', so "media\files\doc.pdf"
				// turns into "/media/files/doc.pdf". It is compared case-insensitively with each
				// asset's virtual output path, and the first match returns that asset's source
				// file.
				var previewFilePathWithForwardSlashes = ZspPathHelper.ConvertBackSlashsToForwardSlashs(relfilePath);
				previewFilePathWithForwardSlashes = ZspPathHelper.SetForwardSlashBegin(previewFilePathWithForwardSlashes, true);
				foreach (var fileAsset in fileAssets) {
					if (fileAsset.CalculateRelativeVirtualOutputFilePath().EqualsNoCase(previewFilePathWithForwardSlashes)) {
						return fileAsset.SourceFilePath.FullName;
					}
				}

			} else if (relfilePath.StartsWithNoCase("media\\fonts"+ "\\")) {
				// For fonts, the output-folder copy is used when it exists. Otherwise the
				// preview-folder path is returned, whether or not that file exists.
				var projectOutputFolderPath = project.SettingsOutput.GetOutputBaseFolder().FullName;
				var projectPreviewFolderPath = project.SettingsOutput.GetPreviewBaseFolder().FullName;

				var externalPreviewFilePath = ZspPathHelper.Combine(projectOutputFolderPath, relfilePath);
				var internalPreviewFilePath = ZspPathHelper.Combine(projectPreviewFolderPath, relfilePath);
				if (!File.Exists(externalPreviewFilePath)) {
					// Prefer the "external preview" version if existing:
					return internalPreviewFilePath;
				} else {
					return externalPreviewFilePath;
				}
			}

			// Anything that was not rerouted is returned unchanged.
			return previewFilePath;
		}

		private static bool RenderContent(string filePath, out string rendered) {

			// Builds a new processor for the host's current project on every call. The return
			// value tells whether rendering produced content.
			return new SingleWidgetFileRenderStuffProcessor(TaskBarBuddyHost.Current.Project).RenderContent(filePath, out rendered);
		}

		private sealed partial class PreviewWebServerModule : MyHttpModule {
			/// <summary>
			/// The owning server, whose fields drive all routing in Process.
			/// </summary>
			private PreviewWebServer _server;

			/// <summary>
			/// Routes by prefix of the rewritten path, and every matched prefix returns true as
			/// handled. Order matters: /get-file-rendered must be tested before /get-file, because
			/// the shorter prefix also matches the longer one.
			/// </summary>
			public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session) {
				try {
					var urlAbsolute = request.Uri.AbsolutePath;

					foreach (var urlRewrite in _server._urlRewrites) {
						urlRewrite(ref urlAbsolute);
					}

					// The delegate captures the request and the rewritten path, so the text edits
					// know which preview kind and which page they serve.
					var needModifyHtmlBeforeSending = new PreviewWebServer.NeedModifyHtmlBeforeSending(
						(text, contentType) => modifyHtmlBeforeSending(request, urlAbsolute, text, contentType));

					if (urlAbsolute.StartsWith("/internal-preview")) {
						var filePath = ResolveUri(_server._internalPreviewBaseFolderPath,
							WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/internal-preview" }, urlAbsolute)));
						// Only internal preview reroutes to asset and content files.
						filePath = CheckRerouteInternalPreviewFilePathToContentFilePath(_server._project, _server._internalPreviewBaseFolderPath, filePath);

						// WantUseFor decides per file whether Apache serves it. Otherwise the file
						// is sent directly with text editing allowed.
						if (ApacheWebServerProcessController.WantUseFor(filePath)) {
							CheckSendThroughApache(_server.InstanceName, request, response, filePath, needModifyHtmlBeforeSending);
						} else {
							CheckSendFilePath(_server.InstanceName, request, response, filePath, true, needModifyHtmlBeforeSending);
						}
						return true;

					} else if (urlAbsolute.StartsWith("/external-preview")) {

						var url = urlAbsolute;
						var uriFilePath = WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/external-preview" },
									url));
						var filePath = ResolveUri(_server._externalPreviewBaseFolderPath,
							uriFilePath);

						// Pages and bundles or assets are generated or copied on demand before
						// sending, so a file missing from the output folder can exist by the time
						// it is read.
						PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, request.Uri, true);
						PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, request.Uri, true);

						if (ApacheWebServerProcessController.WantUseFor(filePath)) {
							CheckSendThroughApache(_server.InstanceName, request, response, filePath, needModifyHtmlBeforeSending);
						} else {
							CheckSendFilePath(_server.InstanceName, request, response, filePath, true, needModifyHtmlBeforeSending);
						}
						return true;

					} else if (urlAbsolute.StartsWith("/inline-editing")) {

						var filePath = ResolveUri(_server._inlineEditingBaseFolderPath,
							WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/inline-editing" }, urlAbsolute)));
						// The editing routes pass false for text editing, so the delegate never
						// runs and files go out unmodified.
						CheckSendFilePath(_server.InstanceName, request, response, filePath, false, needModifyHtmlBeforeSending);
						return true;

					} else if (urlAbsolute.StartsWith("/source-editing")) {

						var filePath = ResolveUri(_server._sourceEditingBaseFolderPath,
							WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/source-editing" }, urlAbsolute)));
						CheckSendFilePath(_server.InstanceName, request, response, filePath, false, needModifyHtmlBeforeSending);
						return true;
					} else if (urlAbsolute.StartsWith("/html-editing")) {

						var filePath = ResolveUri(_server._htmlEditingBaseFolderPath,
							WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/html-editing" }, urlAbsolute)));
						CheckSendFilePath(_server.InstanceName, request, response, filePath, false, needModifyHtmlBeforeSending);
						return true;

					} else if (urlAbsolute.StartsWith("/supplemental-external-previewing")) {

						// Preview for HTML editing assets:
						var filePath = ResolveUri(_server._externalPreviewingSuplementalBaseFolderPath,
							WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/supplemental-external-previewing" }, urlAbsolute)));
						// Text editing is allowed here, and isExternalPreviewRequest matches this
						// prefix, so HTML gets the external-preview treatment.
						CheckSendFilePath(_server.InstanceName, request, response, filePath, true, needModifyHtmlBeforeSending);
						return true;

					} else if (urlAbsolute.StartsWith("/get-file-rendered")) {

						var url = urlAbsolute;

						var filePathUrlEncoded = WebServer.CleanUriEnd(
								WebServer.RemoveUriStart(new[] { "/get-file-rendered" }, url));

						var filePath = ResolveUriEx(filePathUrlEncoded);

						CheckSendFilePathRendered(_server.InstanceName, request, response, filePath, needModifyHtmlBeforeSending);
						return true;
					} else if (urlAbsolute.StartsWith("/get-file")) {

						var url = urlAbsolute;
						var filePathUrlEncoded =
								WebServer.CleanUriEnd(
									WebServer.RemoveUriStart(new[] { "/get-file" }, url));

						var filePath = ResolveUriEx(filePathUrlEncoded);

						CheckSendFilePath(_server.InstanceName, request, response, filePath, false, needModifyHtmlBeforeSending);
						return true;
					} else {

						var wantProcess = false;
						// Every handler is asked, even after one has claimed the request. The
						// request counts as handled if any handler returns true; otherwise the
						// base module gets it.
						foreach (var next in _server._urlHandler) {
							if (next.CheckWantProcess(urlAbsolute, request, response)) {
								wantProcess = true;
							}
						}

						if (wantProcess) {
							return true;
						}

						return base.Process(request, response, session);
					}
				} catch (Exception ex) {
					// The exception is logged and rethrown, so the caller still sees the failure.
					LogCentral.SafeLogWarn(ex);
					throw;
				}
			}

			private string modifyHtmlBeforeSending(IHttpRequest request, string urlAbsolute, string text, string contentType) {

				if (request.Uri.AbsolutePath.Contains("zps-admin")) {
					// Do not modify anything. We want to keep those texts 1 : 1.
					return text;
				}

				// The content type must match exactly. The Apache path passes it without charset,
				// and the file path passes AdjustExtensions' result. All other types return
				// unchanged.
				switch (contentType) {
					case "text/html":
						// External preview request:
						if (isExternalPreviewRequest(request)) {
							// ReplaceAbsoluteServerUrls runs last, so it also processes the markup
							// that the two insert steps added.
							text = DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
							text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
							text = PreviewHelper.RemoveInlineEditingElements(text);
							text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _server.ExternalPreviewBaseFullAbsoluteUrl, _server._project, urlAbsolute);
						}
						// Internal preview:
						else {
							// Removal runs before insertion, so the markup inserted afterwards is
							// not subject to it.
							text = PreviewHelper.RemoveUnwantedHtml(text);
							text = PreviewHelper.InsertAdditionalHtml(text);
							text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
							text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _server.InternalPreviewBaseFullAbsoluteUrl, _server._project, urlAbsolute);
						}

						break;

					case "text/css":
						// CSS is changed only for internal preview; external preview CSS passes
						// through as is.
						if (!isExternalPreviewRequest(request)) {
							// Internal previewing: remove inline editing CSS contents.
							text = PreviewHelper.RemoveUnwantedCss(text);
						}
						break;
				}
				return text;
			}
		}
	}
}
