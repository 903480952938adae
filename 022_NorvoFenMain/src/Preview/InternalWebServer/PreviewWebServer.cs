/*
 * Serves the local preview web server: each incoming request path is rewritten, matched against
 * fixed prefixes, and mapped to a file under a project folder, an asset source file, or a decoded
 * file URL. Most files are streamed from disk. Files chosen by ApacheWebServerProcessController
 * are fetched from the Apache instance with WebClient, and files chosen by PhpExecutionController
 * run through PHP first. Text responses can pass through a NeedModifyHtmlBeforeSending callback
 * that edits HTML and CSS for internal or external preview. Initialize(WebProject) must run before
 * requests, because the prefix branches read the folder paths and project stored there. Requests
 * no prefix matches go to registered URL handlers and then to the base module.
 */
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Zeta.VoyagerLibrary.Core.Common.IO;
using MimeMapping;
using NorvoFen.CommonInterfaces;
using NorvoFen.CommonInterfaces.Logging;
using NorvoFen.CommonInterfaces.SubSystems;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;
using NorvoFen.Main.Preview.InternalWebServer.Generators;
using NorvoFen.Main.Preview.InternalWebServer.PhpInterpreter;
using NorvoFen.RuntimeBase.PathHandling;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleWidgetFile;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using ZetaShortPaths;
using NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer;

namespace NorvoFen.Main.Preview.InternalWebServer
{
    public sealed partial class PreviewWebServer : WebServer
    {
        /// <summary>
        /// Volatile, so request threads read the value written by Initialize and Uninitialize
        /// without stale caching; it is false while paths and the base server are being set up.
        /// </summary>
        volatile bool _isInitialized;
        /// <summary>
        /// Consulted only after every built-in prefix branch has declined the request;
        /// AddUrlHandler keeps at most one entry per handler instance.
        /// </summary>
        readonly List<IPreviewWebServerUrlHandler> _urlHandler = new List<IPreviewWebServerUrlHandler>();
        /// <summary>
        /// Applied in list order to the request path before any routing, each rewrite able to
        /// change the path that the next one sees.
        /// </summary>
        readonly List<UrlRewrite> _urlRewrites = new List<UrlRewrite>();

        /// <summary>
        /// Base folders for the prefix branches, filled by initializePaths; the four editing and
        /// supplemental folders stay null when no folder storage manager is available.
        /// </summary>
        string? _inlineEditingBaseFolderPath;
        string? _sourceEditingBaseFolderPath;
        string? _blazorHtmlEditingBaseFolderPath;
        string? _externalPreviewingSuplementalBaseFolderPath;
        string? _externalPreviewBaseFolderPath;
        string? _internalPreviewBaseFolderPath;
        /// <summary>
        /// Project used to reroute internal preview paths to assets and to rewrite server URLs in
        /// HTML; null until Initialize runs.
        /// </summary>
        WebProject? _project;

        /// <summary>
        /// Writes a complete 200 response with caching disabled and CORS opened. The body is always
        /// UTF-8 encoded, whatever charset mimeType names.
        /// </summary>
        internal static void SendText(IHttpResponse response, string text, string mimeType = "text/plain", Dictionary<string, string>? additionalHeaders = null)
        {
            response.ContentType = mimeType;
            response.Status = HttpStatusCode.OK;
            AddNeverCache(response);
            CheckAddHeaders(response, additionalHeaders);
            SetCorsAllowAllHeaders(response);
            // ContentLength is the byte count, not the character count: "é" is one character but
            // two UTF-8 bytes, so a length taken from text.Length would cut the body short.
            var bytes = GetUtf8Bytes(text);
            response.ContentLength = bytes.Length;
            response.SendHeaders();
            response.SendBody(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Allows every origin, request header and method with "*", so preview pages loaded from
        /// another origin can call this server.
        /// </summary>
        internal static void SetCorsAllowAllHeaders(IHttpResponse response)
        {
            var headers = new Dictionary<string, string>
            {
                ["Access-Control-Allow-Origin"] = "*",
                ["Access-Control-Allow-Headers"] = "*",
                ["Access-Control-Allow-Methods"] = "*"
            };
            CheckAddHeaders(response, headers);
        }

        /// <summary>
        /// Proxies the request to Apache by sending the same path and query to Apache's base URL,
        /// then copies status, content type, length, cookies and any Content-Disposition back to
        /// the caller. Text responses can be edited by the callback before sending. A WebException
        /// from Apache becomes a status-only reply through SendStatusCode instead of an exception.
        /// </summary>
        internal static void CheckSendThroughApache(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, NeedModifyHtmlBeforeSending? needModifyHtmlBeforeSending = null, Dictionary<string, string>? additionalHeaders = null)
        {
            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Entering to send file „{filePath}“ through Apache.");

            // Scheme, host and port the caller used; later replaces Apache's own base URL inside
            // edited text, so links in the page point back at this server.
            string apacheServerBaseUrl = request.Uri.GetLeftPart(UriPartial.Authority);
            string uriPath = request.Uri.PathAndQuery;

            string? coreBaseFullAbsoluteUrl = MainHost.Instance.ApacheWebServer.CoreBaseFullAbsoluteUrl;
            // Keeps the caller's path and query string unchanged and only swaps the host part, so
            // Apache resolves the same relative URL.
            string coreUrl = ZspPathHelper.CombineVirtual(coreBaseFullAbsoluteUrl, uriPath);

            // Set before fetching; the WebException handler overrides it when Apache answers with
            // an error.
            response.Status = HttpStatusCode.OK;
            AddNeverCache(response);

            // A request whose method string is exactly "Headers" gets headers and an empty body
            // without contacting Apache at all.
            if (request.Method == "Headers")
            {
                CheckAddHeaders(response, additionalHeaders);
                SetCorsAllowAllHeaders(response);
                response.ContentLength = 0;
                response.SendHeaders();

                LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Not sending through Apache.");

                LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Finishing to send file „{filePath}“ through Apache.");
                return;
            }

            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Sending file „{filePath}“ through Apache.");

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                using (var client = new WebClient())
                {
                    // Apache is checked to be running and synchronized for this file before the
                    // request is made, so the fetch sees the current file.
                    MainHost.Instance.ApacheWebServer.CheckRunning();
                    MainHost.Instance.ApacheWebServer.SynchronizeForApacheRequest(filePath);

                    // Forward Apache-direct COMPAT-IP headers so that apache sees
                    // the correct remote and forwarded IP addresses.
                    var remoteAddrHeader = request.Headers.AllKeys.FirstOrDefault(key => key.EqualsNoCase("REMOTE_ADDR"));
                    // The header name is matched case-insensitively, and its value is copied under
                    // three names so Apache sees the same client address however it reads it.
                    if (remoteAddrHeader != null)
                    {
                        var remoteAddr = request.Headers[remoteAddrHeader]!;

                        client.Headers["REMOTE_ADDR"] = remoteAddr;
                        client.Headers["HTTP_X_FORWARDED_FOR"] = remoteAddr;
                        client.Headers["X-Forwarded-For"] = remoteAddr;
                    }

                    // Cookies go upstream before the call and Set-Cookie values come back after
                    // it, so Apache-managed sessions survive the proxy hop.
                    applyCookiesToWebClient(client, request);
                    byte[] data = coreSendToApache(client, coreUrl, request);
                    applyCookiesFromWebClient(client, response);

                    // Decide whether to touch the payload before deciding length
                    var downstreamContentType = client.ResponseHeaders?[HttpResponseHeader.ContentType];
                    response.ContentType = downstreamContentType;

                    var downstreamContentLength = client.ResponseHeaders?[HttpResponseHeader.ContentLength];
                    // A missing or unparsable Content-Length leaves contentLength at 0, and then
                    // the size of the bytes actually received is used.
                    int.TryParse(downstreamContentLength, out int contentLength);
                    response.ContentLength = contentLength <= 0 ? data.Length : contentLength;

                    // Ensure we always forward downloads correctly
                    additionalHeaders ??= new();
                    var disposition = client.ResponseHeaders?.Cast<string>().FirstOrDefault(key => key.EqualsNoCase("Content-Disposition"));
                    if (!string.IsNullOrEmpty(disposition))
                    {
                       // The key keeps Apache's spelling of the header name, so the caller
                       // receives it as Apache sent it.
                       additionalHeaders[disposition] = client.ResponseHeaders?[disposition] ?? string.Empty;
                    }

                    CheckAddHeaders(response, additionalHeaders);
                    SetCorsAllowAllHeaders(response);

                    // Only text content types are decoded and handed to the callback; images and
                    // other binary payloads pass through byte for byte.
                    if (needModifyHtmlBeforeSending != null
                        && downstreamContentType != null
                        && downstreamContentType.StartsWithNoCase("text/"))
                    {
                        // "text/html; charset=UTF-8" yields baseMime "text/html", which matches
                        // the callback's exact "text/html" comparisons.
                        string baseMime = downstreamContentType.Contains(';')
                            ? downstreamContentType.Substring(0, downstreamContentType.IndexOf(';'))
                            : downstreamContentType;

                        // For "text/html; charset=UTF-8" everything after "charset=" is taken and
                        // trimmed, giving "UTF-8". Without a charset the project's
                        // RawWrittenTextFileEncoding is used, and the same encoding is used again
                        // to write the result back.
                        string downstreamCharset = downstreamContentType.ContainsNoCase("charset=")
                            ? downstreamContentType.Substring(downstreamContentType.IndexOfNoCase("charset=") + "charset=".Length).Trim()
                            : MainHost.Instance.Project.SettingsGeneral.RawWrittenTextFileEncoding;

                        var resultEncoding = Encoding.GetEncoding(downstreamCharset);
                        string text = resultEncoding.GetString(data);
                        string? modified = needModifyHtmlBeforeSending(text, baseMime);
                        // Apache's base URL, with its trailing slash trimmed, is replaced by the
                        // caller's authority everywhere in the text. A null callback result stays
                        // null and becomes an empty body.
                        modified = modified?.Replace(coreBaseFullAbsoluteUrl?.TrimEnd('/') ?? string.Empty, apacheServerBaseUrl.TrimEnd('/'));

                        // Length must be recomputed because editing changes the size; the
                        // Apache-reported length would no longer match the body.
                        data = resultEncoding.GetBytes(modified ?? string.Empty);
                        response.ContentLength = data.Length;
                    }

                    // Headers are sent only after every header and length decision above, because
                    // nothing can be added once they are out.
                    response.SendHeaders();
                    response.SendBody(data, 0, data.Length);
                }
            }
            catch (WebException webEx)
            {
                // The error's response, when present, supplies the status code and description
                // that are logged and passed on.
                var resp = (HttpWebResponse?)webEx.Response;
                LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Core fetching from Apache resulted in error {resp?.StatusCode} („{resp?.StatusDescription}“) took {sw.Elapsed.TotalSeconds} seconds for URL „{coreUrl}“.");

                // With no response object (for example when the connection failed), status 0 and
                // an empty description are passed on.
                SendStatusCode((HttpStatusCode)((int?)resp?.StatusCode ?? 0), resp?.StatusDescription ?? string.Empty, instanceName, response, additionalHeaders);
                return;
            }
            finally
            {
                // Stops the timer on success and on error, so the elapsed time logged on either
                // path ends here.
                sw.Stop();
            }

            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Core fetching from Apache took {sw.Elapsed.TotalSeconds} seconds for URL „{coreUrl}“.");

            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Sent file „{filePath}“ through Apache „{coreUrl}“.");

            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Finishing to send file „{filePath}“ through Apache.");
        }

        /// <summary>
        /// Joins all incoming cookies as "name=value; name2=value2" into one Cookie header; with no
        /// cookies the header is still added, with an empty value.
        /// </summary>
        private static void applyCookiesToWebClient(WebClient client, IHttpRequest request)
        {
            // Copy incoming cookies to outgoing Cookie header
            client.Headers.Add(HttpRequestHeader.Cookie, string.Join("; ", request.Cookies.Select(c => c.Name + "=" + c.Value)));
        }

        /// <summary>
        /// Copies only name and value from each Set-Cookie; "sid=abc; Path=/; HttpOnly" becomes
        /// cookie "sid" with value "abc", and every attribute is dropped.
        /// </summary>
        private static void applyCookiesFromWebClient(WebClient client, IHttpResponse response)
        {
            // Copy Set-Cookie headers back to the downstream response
            string[]? setCookies = client.ResponseHeaders?.GetValues("Set-Cookie");

            // No response headers or no Set-Cookie header means there is nothing to copy back.
            if (setCookies == null)
            {
                return;
            }

            foreach (string setCookie in setCookies)
            {
                if (string.IsNullOrWhiteSpace(setCookie))
                {
                    continue;
                }

                var semicolonIndex = setCookie.IndexOf(';');
                var pair = semicolonIndex >= 0 ? setCookie.Substring(0, semicolonIndex) : setCookie;

                var equalsIndex = pair.IndexOf('=');

                // Values with no "=" (index -1) or starting with "=" (index 0, empty name) are
                // skipped.
                if (equalsIndex <= 0)
                {
                    continue;
                }

                var name = pair.Substring(0, equalsIndex).Trim();

                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var value = pair.Substring(equalsIndex + 1).Trim();

                // DateTime.MinValue is passed as the expiry for every cookie, since Expires and
                // Max-Age are not parsed.
                response.Cookies.Add(new ResponseCookie(name, value, DateTime.MinValue));
            }
        }

        /// <summary>
        /// Performs the upstream call for POST and GET only, matched case-insensitively, and
        /// returns the raw response bytes. Response headers land in client.ResponseHeaders for the
        /// caller to read afterwards.
        /// </summary>
        private static byte[] coreSendToApache(WebClient client, string fullUrl, IHttpRequest request)
        {
            if (request.Method.EqualsNoCase("POST"))
            {
                LogAndTraceHelper.LogInfo($"Using method „{request.Method}“ to call URL „{fullUrl}“ from URL „{request.Uri}“.");

                // Copy downstream client request body (POST payload) to upstream Apache request body
                byte[] body;
                using (var ms = new MemoryStream())
                {
                    // Rewinds the request body so that bytes already read earlier in the pipeline
                    // are included in the forwarded payload.
                    request.Body.Seek(0, SeekOrigin.Begin);

                    var tmp = new byte[2048];
                    int read;
                    while ((read = request.Body.Read(tmp, 0, tmp.Length)) > 0)
                    {
                        ms.Write(tmp, 0, read);
                    }

                    ms.Seek(0, SeekOrigin.Begin);
                    body = ms.ToArray();
                }

                LogAndTraceHelper.LogInfo($"Read „{body.Length}“ bytes for URL „{request.Uri}“. POSTing now to URL „{fullUrl}“.");

                // Preserve/initiate content type for POST (typically x-www-form-urlencoded)
                var contentType = request.Headers.Get("Content-Type");
                // When the caller sent no Content-Type, form encoding is assumed so Apache and PHP
                // can still parse the POST fields.
                contentType = string.IsNullOrEmpty(contentType) ? @"application/x-www-form-urlencoded" : contentType;

                client.Headers[HttpRequestHeader.ContentType] = contentType;

                LogAndTraceHelper.LogInfo($"About to POST „{body.Length}“ bytes to URL „{fullUrl}“ with content type „{contentType}“.");

                // Sends with the method string as received, so its casing is passed through to
                // Apache.
                byte[] data = client.UploadData(fullUrl ?? string.Empty, request.Method, body);

                LogAndTraceHelper.LogInfo($"Read „{data.Length}“ bytes from POSTing to URL „{fullUrl}“ with content type „{contentType}“.");

                return data;
            }

            if (request.Method.EqualsNoCase("GET"))
            {
                LogAndTraceHelper.LogInfo($"Using method „{request.Method}“ to call URL „{fullUrl}“ from URL „{request.Uri}“.");

                // A GET normally has no body, but a Content-Type sent by the caller is still
                // forwarded unchanged.
                var contentType = request.Headers.Get("Content-Type");
                if (!string.IsNullOrEmpty(contentType))
                {
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                }

                LogAndTraceHelper.LogInfo($"About to GET from URL „{fullUrl}“ with content type „{contentType}“.");

                byte[] data = client.DownloadData(fullUrl ?? string.Empty);

                LogAndTraceHelper.LogInfo($"Read „{data.Length}“ bytes from GETing from URL „{fullUrl}“ with content type „{contentType}“.");

                return data;
            }

            // Any other method is only logged and gets an empty array without contacting Apache;
            // then no response headers exist, so the caller sends an empty body with length 0.
            LogAndTraceHelper.LogWarn($"Unknown HTTP header method „{request.Method}“ for URL „{fullUrl}“ from URL „{request.Uri}“.");
            return [];
        }

        /// <summary>
        /// When SingleWidgetFileRenderStuffProcessor produces output for the file, that output is
        /// sent in place of the file. allowTextEdit is always false here, so the callback is never
        /// applied.
        /// </summary>
        static void CheckSendFilePathRendered(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, NeedModifyHtmlBeforeSending? needModifyHtmlBeforeSending = null, Dictionary<string, string>? additionalHeaders = null)
        {
            if (RenderContent(filePath, out string rendered))
            {
                // The temp file keeps the original extension so that CheckSendFilePath derives the
                // same MIME type and PHP decision as for the source file.
                var tempFilePath = ZspPathHelper.GetTempFilePath(ZspPathHelper.GetExtension(filePath));

                try
                {
                    File.WriteAllText(tempFilePath, rendered);

                    CheckSendFilePath(instanceName, request, response, tempFilePath, false, needModifyHtmlBeforeSending, additionalHeaders);
                }
                finally
                {
                    // Runs even when sending throws, so rendered temp files do not pile up.
                    ZspSafeFileOperations.SafeDeleteFile(tempFilePath);
                }
            }
            else
            {
                CheckSendFilePath(instanceName, request, response, filePath, false, needModifyHtmlBeforeSending, additionalHeaders);
            }
        }

        /// <summary>
        /// Sends a file from disk after choosing between it and a sibling .php, running PHP when
        /// PhpExecutionController wants it. Text may be edited through the callback, and binary
        /// content is streamed in fixed chunks. A path that resolves to nothing produces a 404
        /// naming the path originally asked for.
        /// </summary>
        internal static void CheckSendFilePath(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, bool allowTextEdit = false, NeedModifyHtmlBeforeSending? needModifyHtmlBeforeSending = null, Dictionary<string, string>? additionalHeaders = null)
        {
            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Entering to send file „{filePath}“.");

            var originalFilePath = filePath;

            // Decide whether to serve the requested file as-is or fall back to a sibling .php
           filePath = DecideFilePath(filePath);

            // DecideFilePath returns null or empty for a missing file, which leads to the 404
            // branch below.
            if (!string.IsNullOrEmpty(filePath))
            {
                var extension = ZspPathHelper.GetExtension(filePath);
                // The MIME type comes from the chosen path, so an .html request answered by a
                // newer sibling .php is typed "text/html" through the "php" mapping.
                response.ContentType = AdjustExtensions(extension);

                // PHP output goes to a temp file whose FileInfo is kept for deletion after
                // sending; for non-PHP files this stays null and the file itself is read.
                var phpResultingFile = PhpExecutionController.WantExecute(filePath) ? PhpExecutionController.ExecutePhpScriptToTempFile(instanceName, filePath, makeArgs(request)) : null;

                // Editing needs both the caller's permission and a content type containing "text",
                // so images and fonts are never decoded even on preview routes.
                bool textEdit = allowTextEdit && response.ContentType.ContainsNoCase("text");
                var phpResultingFilePath = phpResultingFile?.FullName;

                // FileShare.Read lets other readers open the same file while it is being sent.
                using var fs = new FileStream(phpResultingFilePath ?? filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

                response.Status = HttpStatusCode.OK;
                CheckAddHeaders(response, additionalHeaders);
                SetCorsAllowAllHeaders(response);
                AddNeverCache(response);

                // Same "Headers" handling as the Apache path: headers with length 0 and no body.
                if (request.Method == "Headers")
                {
                    response.ContentLength = 0;
                    response.SendHeaders();

                    LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Not sending.");
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sending file „{filePath}“.");

                    long length = fs.Length;

                    // Text is read into memory whole, because the callback needs the entire
                    // document and the final length is known only after editing.
                    if (allowTextEdit && textEdit)
                    {
                        // Read the entire file and modify the bytes in a buffer
                        byte[] buffer = new byte[length];
                        int read = fs.Read(buffer, 0, buffer.Length);

                        if (read > 0)
                        {
                            // File bytes are decoded as UTF-8 and re-encoded as UTF-8, so the sent
                            // body is always UTF-8 whatever the file contains.
                            string htmlFileContent = Encoding.UTF8.GetString(buffer, 0, read);

                            if (needModifyHtmlBeforeSending != null)
                            {
                                // The callback receives the exact value from AdjustExtensions,
                                // such as "text/html" or "text/css", which is what its equality
                                // checks compare against.
                                htmlFileContent = needModifyHtmlBeforeSending(htmlFileContent, response.ContentType);
                            }

                            byte[] bytes = GetUtf8Bytes(htmlFileContent ?? string.Empty);

                            response.ContentLength = bytes.Length;

                            response.SendHeaders();
                            response.SendBody(bytes, 0, bytes.Length);
                        }
                    }
                    else
                    {
                        // Unedited files keep the on-disk length and are sent in 8192-byte chunks,
                        // so large files never sit in memory whole.
                        response.ContentLength = length;

                        response.SendHeaders();

                        byte[] buffer = new byte[8192];
                        int read = fs.Read(buffer, 0, 8192);
                        while (read > 0)
                        {
                            response.SendBody(buffer, 0, read);
                            read = fs.Read(buffer, 0, 8192);
                        }
                    }

                    LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sent file „{filePath}“.");
                }

                // Deletes the PHP output temp file once the response has been written.
                ZspSafeFileExtensions.SafeDelete(phpResultingFile);
            }
            else
            {
                // Reports the path before DecideFilePath, because the decided path is null here.
                Send404(instanceName, response, originalFilePath);
            }

            LogAndTraceHelper.LogInfo($@"[Web server {instanceName}] Finishing to send file „{filePath}“.");
        }

        /// <summary>
        /// Passes query parameters to the PHP run as name-to-value pairs; gives null when the
        /// request has no query string.
        /// </summary>
        private static IDictionary<string, string?>? makeArgs(IHttpRequest request)
        {
            return request.QueryString?.ToDictionary(qs => qs.Name, qs => qs.Value);
        }

        // Prefer a sibling .php when an .html request is made, and prefer .php
        // when both exist and the HTML file is stale (older than the PHP)
        internal static string? DecideFilePath(string filePath)
        {
            // Empty input is returned as it is, and the caller's empty-path check then produces a
            // 404.
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }

            // Returning null makes the caller emit HTTP 404.
            if (filePath.EndsWithNoCase(".php"))
            {
                return File.Exists(filePath) ? filePath : null;
            }

            // For .html, look for a sibling .php file. If it exists and is newer
            // than the HTML file (or the HTML file is missing), serve the PHP file instead.
            if (filePath.EndsWithNoCase(".html"))
            {
                // "C:\site\index.html" becomes "C:\site\index.php" for the sibling check.
                var phpHtmlPath = Path.ChangeExtension(filePath, ".php");

                if (File.Exists(phpHtmlPath))
                {
                    if (File.Exists(filePath))
                    { 
                        DateTime htmlWriteTime = new FileInfo(filePath).LastWriteTime;
                        DateTime phpWriteTime = new FileInfo(phpHtmlPath).LastWriteTime;
                        
                        // With equal write times the HTML file wins, because only a strictly newer
                        // PHP file is chosen.
                        return phpWriteTime > htmlWriteTime ? phpHtmlPath : filePath;
                    }

                    // When only the PHP sibling exists, it answers the .html request.
                    return phpHtmlPath;
                }
                else
                {
                    return File.Exists(filePath) ? filePath : null;
                }
            }

            // Any other extension is served only if the file itself exists.
            return File.Exists(filePath) ? filePath : null;
        }

        /// <summary>
        /// Maps an extension, with or without its dot and in any case, to a MIME type. Script and
        /// server-page extensions are typed "text/html" because they are sent as HTML output.
        /// </summary>
        internal static string AdjustExtensions(string extension)
        {
            // Empty input returns an empty string, so the caller's "text" check fails and the file
            // is streamed unedited.
            if (string.IsNullOrEmpty(extension))
            {
                return extension ?? string.Empty;
            }

            // ".PNG" becomes "png", giving "image/png"; "jpg" has its own case so it yields
            // "image/jpeg" rather than "image/jpg".
            var extNormalized = extension.TrimStart('.').ToLowerInvariant();

            // Extensions not listed fall through to MimeUtility.GetMimeMapping.
            return extNormalized switch
            {
                // html-like
                "html" or "cfml" or "aspx" or
                "php3" or "php4" or "php5" or "php6" or
                "phtm" or "shtm" or "php" or "asp" or
                "jsp" or "htm" or "cfm" or "cgi" or
                "phtml" or "shtml" or "pl" => "text/html",

                // css
                "less" or "css" => "text/css",

                // js
                "js" => "text/javascript",

                // images
                "jpeg" or "webp" or "png" or "gif" or "bmp" => "image/" + extNormalized,
                "jpg" => "image/jpeg",

                // specials
                "swf" => "application/x-shockwave-flash",
                "svg" => "image/svg+xml",

                // standard
                _ => MimeUtility.GetMimeMapping(extNormalized)
            };
        }

        /// <summary>
        /// Turns a URL path tail into a path under baseFolderPath: "css/a%20b.css" becomes "css\a
        /// b.css" before being combined with the base folder.
        /// </summary>
        static internal string ResolveUri(string baseFolderPath, string uri)
        {
            uri = uri?.Replace('/', '\\');
            uri = PathHelper.UrlDecode(uri) ?? string.Empty;
            var filePath = ZspPathHelper.Combine(baseFolderPath, uri);

            return filePath;
        }

        /// <summary>
        /// Strips one leading slash and converts the rest, which the /get-file routes pass in as a
        /// file URL, straight into a local file path.
        /// </summary>
        public static string ResolveUriEx(string uri)
        {
            if (uri.StartsWith("/"))
            {
                uri = uri.Substring(1);
            }

            // PathHelper.UrlDecode() is no needed, since it got decoded once while coming in!

            var filePath = PathHelper.ConvertFileUrlToFilePath(uri);

            return filePath;
        }

        /// <summary>
        /// Removing first guarantees a single entry per handler instance and moves a re-added
        /// handler to the end of the order.
        /// </summary>
        public void AddUrlHandler(IPreviewWebServerUrlHandler urlHandler)
        {
            RemoveUrlHandler(urlHandler);

            _urlHandler.Add(urlHandler);
        }

        /// <summary>
        /// Removes the first matching entry; a handler that is not registered leaves the list
        /// unchanged.
        /// </summary>
        public void RemoveUrlHandler(IPreviewWebServerUrlHandler urlHandler)
        {
            _urlHandler.Remove(urlHandler);
        }

        /// <summary>
        /// Same remove-then-add rule as handlers: a rewrite added again runs last in Process.
        /// </summary>
        public void AddUrlRewrite(UrlRewrite urlRewrite)
        {
            RemoveUrlRewrite(urlRewrite);

            _urlRewrites.Add(urlRewrite);
        }

        void RemoveUrlRewrite(UrlRewrite urlRewrite)
        {
            _urlRewrites.Remove(urlRewrite);
        }

        /// <summary>
        /// After this, Process routes on the raw request path.
        /// </summary>
        public void ClearUrlRewrites()
        {
            _urlRewrites.Clear();
        }

        public PreviewWebServer(string instanceName) : base(instanceName)
        {
        }
        public int LastPreviewPageID { get; set; } = 0;


        /// <summary>
        /// Reads the volatile flag set by Initialize(WebProject) and cleared by Uninitialize.
        /// </summary>
        public bool IsInitialized => _isInitialized;

        /// <summary>
        /// Each module receives this server, giving it access to rewrites, handlers and folder
        /// paths.
        /// </summary>
        protected override HttpModule CreateModule()
        {
            return new PreviewWebServerModule(this);
        }

        /// <summary>
        /// The flag is cleared before base teardown, so IsInitialized already reads false while the
        /// server is shutting down.
        /// </summary>
        public override void Uninitialize(string reason)
        {
            _isInitialized = false;

            base.Uninitialize(reason);
        }

        /// <summary>
        /// Paths are set before the base Initialize starts serving, so no request can reach a
        /// branch with unset folders; the flag turns true only after both finish.
        /// </summary>
        public void Initialize(WebProject webProject)
        {
            _isInitialized = false;

            initializePaths(webProject);
            Initialize();

            _isInitialized = true;

            LogAndTraceHelper.LogInfo($@"Initialisiere {InstanceName} Webserver an URL „{CoreBaseFullAbsoluteUrl}“.");
        }

        /// <summary>
        /// Captures the project and all base folders for routing. Preview and output folders are
        /// created if missing and end with a backslash; the other folders come from the folder
        /// storage manager and stay null without it.
        /// </summary>
        private void initializePaths(WebProject project)
        {
            _project = project;
            var layout = project.GetLayout(false);

            var folderStorageManager = ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager;

            // The trailing backslash makes the folder usable as a base for
            // ZspPathHelper.GetRelativePath in the reroute step.
            _internalPreviewBaseFolderPath = project.SettingsOutput.GetPreviewBaseFolder().CheckCreate().FullName.SetBackSlashEnd();
            _externalPreviewBaseFolderPath = project.SettingsOutput.GetOutputBaseFolder().CheckCreate().FullName.SetBackSlashEnd();

            // The layout chooses the inline editing folder, starting from the storage manager's
            // folder, which may be null.
            _inlineEditingBaseFolderPath = layout.GetInlineEditingFolder(folderStorageManager?.InlineEditingFolder)?.FullName;
            _sourceEditingBaseFolderPath = folderStorageManager?.SourceEditingFolder?.FullName;
            _blazorHtmlEditingBaseFolderPath = folderStorageManager?.BlazorHtmlEditingFolder?.FullName;
            _externalPreviewingSuplementalBaseFolderPath = folderStorageManager?.ExternalPreviewingFolder?.FullName;
        }

        /// <summary>
        /// Maps an internal preview path under media to the file that actually holds the content:
        /// an existing preview image, an image asset's working copy, a file asset's source, or a
        /// resolved font path. Any other path, or one with no match, is returned unchanged.
        /// </summary>
        public static string? CheckRerouteInternalPreviewFilePathToContentFilePath(WebProject? project, string? internalPreviewBaseFolderPath, string? previewFilePath)
        {
            // Leading slashes of either kind are removed, so "\media\images\a.png" and
            // "media\images\a.png" test alike.
            var relativePath = ZspPathHelper.GetRelativePath(internalPreviewBaseFolderPath, previewFilePath).SetBackSlashBegin(false).SetForwardSlashBegin(false);

            if (relativePath.StartsWithNoCase(@"media\images\") ||
                relativePath.StartsWithNoCase(@"media/images/"))
            {
                // An image already present in the preview folder is served as is, without an asset
                // lookup.
                if (File.Exists(previewFilePath))
                {
                    return previewFilePath;
                }

                // Thumbnails are not looked up as assets; a missing thumbnail falls through and
                // the preview path is returned.
                if (!relativePath.StartsWithNoCase(@"media\images\thumbnails\"))
                {
                    // "media\images\logo.png" gives "logo.png"; the forward-slash prefix has the
                    // same length, so the cut is the same.
                    var fileName = relativePath?.Substring(@"media\images\".Length);

                    // The visual working copy name is tried first, then the content copy name; a
                    // match by either name returns the working copy path.
                    var imageAsset = project?.AssetManager.GetImageAssetByVisualWorkingCopyFileName(fileName ?? string.Empty)
                                      ?? project?.AssetManager.GetImageAssetByVisualContentCopyFileName(fileName ?? string.Empty);

                    if (imageAsset != null)
                    {
                        return imageAsset.GetFilePath(RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.VisualWorking);
                    }
                }
            }
            else if (relativePath.StartsWithNoCase(@"media\files\"))
            {
                var fileAssets = project?.AssetManager.GetAllFileAssets();
                // "media\files\doc.pdf" becomes "/media/files/doc.pdf" so it can be compared
                // case-insensitively with each asset's relative virtual output path.
                var fileRelativePath = relativePath.ConvertBackSlashsToForwardSlashs();
                fileRelativePath = fileRelativePath.SetForwardSlashBegin();

                if (fileAssets != null)
                {
                    foreach (var fileAsset in fileAssets)
                    {
                        var relativeFilePath = fileAsset.CalculateRelativeVirtualOutputFilePath();
                        if (relativeFilePath.EqualsNoCase(fileRelativePath))
                        {
                            return fileAsset.SourceFilePath?.FullName;
                        }
                    }
                }
            }
            else if (relativePath.StartsWithNoCase(@"media\fonts\"))
            {
                // Font lookups get the same relative path under both the output and the preview
                // folder, and PreviewWebFontFilePathResolver picks between them.
                var outputBaseDir = project?.SettingsOutput.GetOutputBaseFolder()?.FullName;
                var previewBaseDir = project?.SettingsOutput.GetPreviewBaseFolder()?.FullName;

                var outputFilePath = ZspPathHelper.Combine(outputBaseDir, relativePath);
                var previewFontFilePath = ZspPathHelper.Combine(previewBaseDir, relativePath);

                return PreviewWebFontFilePathResolver.Resolve(previewFontFilePath, outputFilePath);
            }

            // Reached for paths outside media and for images or files with no matching asset.
            return previewFilePath;
        }

        // Centralized renderer now uses SingleWidgetFileRenderStuffProcessor
        private static bool RenderContent(string filePath, out string rendered)
        {
            // A new processor is built per call on the host's current project; a false result
            // makes the caller send the original file.
            var previewWebServer = new SingleWidgetFileRenderStuffProcessor(MainHost.Instance.Project);
            return previewWebServer.RenderContent(filePath, out rendered);
        }

        /// <summary>
        /// Each route URL is CoreBaseFullAbsoluteUrl plus the path segment, so the segments must
        /// match the prefixes that Process checks.
        /// </summary>
        public string InternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "internal-preview";

        public string ExternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "external-preview";

        /// <summary>
        /// Falls back to an empty string when no base URL is set, unlike the neighbouring
        /// properties, which append to it.
        /// </summary>
        public string ExternalPreviewBaseFullRootAbsoluteUrl => CoreBaseFullAbsoluteUrl ?? "";

        public string GetFileUrl => CoreBaseFullAbsoluteUrl + "get-file";

        /// <summary>
        /// A root-relative path for use from pages this server already serves, not an absolute URL.
        /// </summary>
        public static string InlineEditingBaseUrl => "/inline-editing";

        /// <summary>
        /// Checks the original request path, not the rewritten one, so a rewrite does not change
        /// which HTML pipeline the callbacks choose.
        /// </summary>
        static bool isExternalPreviewRequest(IHttpRequest request)
        {
            return request.Uri.AbsolutePath.StartsWith("/external-preview")
                || request.Uri.AbsolutePath.StartsWith("/supplemental-external-previewing");
        }

        /// <summary>
        /// Uses the file's full path, so both overloads build the same URL.
        /// </summary>
        public string MakeGetFileUrl(FileInfo filePath)
        {
            return MakeGetFileUrl(filePath.FullName);
        }

        /// <summary>
        /// The path is encoded before appending, so the URL lands in the "/get-file" branch of
        /// Process and ResolveUriEx turns it back into a path.
        /// </summary>
        public string MakeGetFileUrl(string filePath)
        {
            filePath = ProducerPathHelper.EncodePreviewWebServerFilePath(filePath);

            return $"{CoreBaseFullAbsoluteUrl}get-file/{filePath}";
        }

        /// <summary>
        /// Receives decoded text and a base MIME type without parameters; a null return is sent as
        /// an empty body.
        /// </summary>
        public delegate string? NeedModifyHtmlBeforeSending(string? html, string contentType);

        sealed partial class PreviewWebServerModule : MyHttpModule
        {
            /// <summary>
            /// Routing order matters: rewrites, then mapped files, then prefix branches, then URL
            /// handlers, then the base module. Every prefix branch returns true, even when the file
            /// was missing and a 404 was sent.
            /// </summary>
            public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
            {
                try
                {
                    var urlAbsolute = request.Uri.AbsolutePath;

                    // Each rewrite receives the path by ref and may replace it for the rewrites
                    // and branches that follow.
                    foreach (var item in _webServer._urlRewrites)
                    {
                        item.Invoke(ref urlAbsolute);
                    }

                    // A mapped file takes priority over every prefix below, including preview
                    // routes.
                    if (checkSendMappedFile(urlAbsolute, request, response)) return true;

                    // Internal preview serves from the project's preview folder, after rerouting
                    // media requests to their asset sources.
                    if (urlAbsolute.StartsWith("/internal-preview"))
                    {
                        var filePath = PreviewWebServer.ResolveUri(_webServer._internalPreviewBaseFolderPath ?? string.Empty,
                                                                          CleanUriEnd(RemoveUriStart(["/internal-preview"], urlAbsolute)));
                        // Rerouting happens before generation and sending, so an image asset's
                        // working copy is served in place of a missing preview copy.
                        filePath = CheckRerouteInternalPreviewFilePathToContentFilePath(_webServer._project, _webServer._internalPreviewBaseFolderPath, filePath);

                        // On-demand generation runs before the Apache check and the send, so a
                        // page or bundle built now is already on disk when it is read; false marks
                        // internal preview.
                        PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, request.Uri, false);
                        PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, request.Uri, false);

                        // The same callback logic is passed to both senders so Apache-served and
                        // disk-served files get identical edits.
                        if (ApacheWebServerProcessController.WantUseFor(filePath))
                        {
                           PreviewWebServer.CheckSendThroughApache(_webServer.InstanceName, request, response, filePath, (text, contentType) =>
                           {
                               // Any path containing "zps-admin" bypasses all edits.
                               if (request.Uri.AbsolutePath.Contains("zps-admin"))
                               {
                                   return text;
                               }

                               // HTML gets either the external pipeline (developer-mode HTML,
                               // responsive CSS, inline editing elements removed, URLs mapped to
                               // the external base) or the internal one (unwanted HTML removed,
                               // inline editing script added, responsive CSS, URLs mapped to the
                               // internal base).
                               if (contentType == @"text/html")
                               {
                                   // Decided from the original request path, so an internal route
                                   // reached by rewriting an external URL still gets the external
                                   // pipeline.
                                   if (isExternalPreviewRequest(request))
                                   {
                                       text = Layout.DeveloperMode.External.DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
                                       // Inject responsive override CSS into the response!
                                       text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                       // Must strip inline editing elements like where previously within external preview HTML code
                                       text = PreviewHelper.RemoveInlineEditingElements(text);
                                       // Map all server_body-prefixed URLs into external base!
                                       text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.ExternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                   }
                                   else
                                   {
                                       // Remove all unwanted HTML from any ZPS preview HTML file!
                                       text = PreviewHelper.RemoveUnwantedHtml(text);
                                       // Insert a tiny bit of JS for inline editing into ZPS preview HTML file!
                                       text = PreviewHelper.InsertAdditionalHtml(text);
                                       // Inject responsive override CSS into the response!
                                       text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                       // Map all server_body-prefixed URLs into internal base!
                                       text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.InternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                   }
                               }
                               else if (contentType == "text/css")
                               {
                                   // Remove all unwanted CSS from any ZPS preview HTML file!

                                   if (!isExternalPreviewRequest(request))
                                   {
                                       // Only internal preview strips unwanted CSS; external
                                       // preview gets the stylesheet unchanged.
                                       text = PreviewHelper.RemoveUnwantedCss(text);
                                   }
                               }

                               return text;
                           });
                        }
                        else
                        {
                            // allowTextEdit is true so HTML and CSS read from disk go through the
                            // same callback as the Apache branch.
                            PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, true, (text, contentType) =>
                            {
                                if (request.Uri.AbsolutePath.Contains("zps-admin"))
                                {
                                    return text;
                                }

                                if (contentType == @"text/html")
                                {
                                    if (isExternalPreviewRequest(request))
                                    {
                                        text = Layout.DeveloperMode.External.DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
                                        // Inject responsive override CSS into the response!
                                        text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                        // Must strip inline editing elements like where previously within external preview HTML code
                                        text = PreviewHelper.RemoveInlineEditingElements(text);
                                        // Map all server_body-prefixed URLs into external base!
                                        text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.ExternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                    }
                                    else
                                    {
                                        // Remove all unwanted HTML from any ZPS preview HTML file!
                                        text = PreviewHelper.RemoveUnwantedHtml(text);
                                        // Insert a tiny bit of JS for inline editing into ZPS preview HTML file!
                                        text = PreviewHelper.InsertAdditionalHtml(text);
                                        // Inject responsive override CSS into the response!
                                        text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                        // Map all server_body-prefixed URLs into internal base!
                                        text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.InternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                    }
                                }
                                else if (contentType == "text/css")
                                {
                                    // Remove all unwanted CSS from any ZPS preview HTML file!

                                    if (!isExternalPreviewRequest(request))
                                    {
                                        text = PreviewHelper.RemoveUnwantedCss(text);
                                    }
                                }

                                return text;
                            });
                        }

                        return true;
                    }

                    // External preview serves from the output folder, with no asset rerouting.
                    if (urlAbsolute.StartsWith("/external-preview"))
                    {
                        var filePath = PreviewWebServer.ResolveUri(_webServer._externalPreviewBaseFolderPath ?? string.Empty,
                                                                          CleanUriEnd(RemoveUriStart(["/external-preview"], urlAbsolute)));

                        // True marks external preview for page and bundle generation.
                        PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, request.Uri, true);
                        PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, request.Uri, true);

                        // Same Apache-or-disk choice and callback as the internal branch; only the
                        // base folder and the generation flag differ.
                        if (ApacheWebServerProcessController.WantUseFor(filePath))
                        {
                            PreviewWebServer.CheckSendThroughApache(_webServer.InstanceName, request, response, filePath, (text, contentType) =>
                            {
                                if (request.Uri.AbsolutePath.Contains("zps-admin"))
                                {
                                    return text;
                                }

                                if (contentType == @"text/html")
                                {
                                    if (isExternalPreviewRequest(request))
                                    {
                                        text = Layout.DeveloperMode.External.DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
                                        // Inject responsive override CSS into the response!
                                        text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                        // Must strip inline editing elements like where previously within external preview HTML code
                                        text = PreviewHelper.RemoveInlineEditingElements(text);
                                        // Map all server_body-prefixed URLs into external base!
                                        text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.ExternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                    }
                                    else
                                    {
                                        // Remove all unwanted HTML from any ZPS preview HTML file!
                                        text = PreviewHelper.RemoveUnwantedHtml(text);
                                        // Insert a tiny bit of JS for inline editing into ZPS preview HTML file!
                                        text = PreviewHelper.InsertAdditionalHtml(text);
                                        // Inject responsive override CSS into the response!
                                        text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                        // Map all server_body-prefixed URLs into internal base!
                                        text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.InternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                    }
                                }
                                else if (contentType == "text/css")
                                {
                                    // Remove all unwanted CSS from any ZPS preview HTML file!

                                    if (!isExternalPreviewRequest(request))
                                    {
                                        text = PreviewHelper.RemoveUnwantedCss(text);
                                    }
                                }

                                return text;
                            });
                        }
                        else
                        { 
                            // With allowTextEdit true, text files from the output folder are
                            // edited before sending.
                            PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, true, (text, contentType) =>
                            {
                                if (request.Uri.AbsolutePath.Contains("zps-admin"))
                                {
                                    return text;
                                }

                                if (contentType == @"text/html")
                                {
                                    if (isExternalPreviewRequest(request))
                                    {
                                        text = Layout.DeveloperMode.External.DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
                                        // Inject responsive override CSS into the response!
                                        text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                        // Must strip inline editing elements like where previously within external preview HTML code
                                        text = PreviewHelper.RemoveInlineEditingElements(text);
                                        // Map all server_body-prefixed URLs into external base!
                                        text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.ExternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                    }
                                    else
                                    {
                                        // Remove all unwanted HTML from any ZPS preview HTML file!
                                        text = PreviewHelper.RemoveUnwantedHtml(text);
                                        // Insert a tiny bit of JS for inline editing into ZPS preview HTML file!
                                        text = PreviewHelper.InsertAdditionalHtml(text);
                                        // Inject responsive override CSS into the response!
                                        text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                        // Map all server_body-prefixed URLs into internal base!
                                        text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.InternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                    }
                                }
                                else if (contentType == "text/css")
                                {
                                    // Remove all unwanted CSS from any ZPS preview HTML file!

                                    if (!isExternalPreviewRequest(request))
                                    {
                                        text = PreviewHelper.RemoveUnwantedCss(text);
                                    }
                                }

                                return text;
                            });
                        }

                        return true;
                    }

                    // Inline editing files are sent raw; allowTextEdit is false, so the
                    // pass-through callback is never called.
                    if (urlAbsolute.StartsWith("/inline-editing"))
                    {
                        var filePath = PreviewWebServer.ResolveUri(_webServer._inlineEditingBaseFolderPath,
                                                                   CleanUriEnd(RemoveUriStart(["/inline-editing"], urlAbsolute)));
                        PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, false, (text, contentType) =>
                        {
                            return text;
                        });
                        return true;
                    }

                    // Source editing files are sent raw from the storage manager's folder.
                    if (urlAbsolute.StartsWith("/source-editing"))
                    {
                        var filePath = PreviewWebServer.ResolveUri(_webServer._sourceEditingBaseFolderPath,
                                                                   CleanUriEnd(RemoveUriStart(["/source-editing"], urlAbsolute)));
                        PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, false, (text, contentType) =>
                        {
                            return text;
                        });
                        return true;
                    }

                    // Blazor HTML editing files are sent raw from the storage manager's folder.
                    if (urlAbsolute.StartsWith("/blazor-html-editing"))
                    {
                        var filePath = PreviewWebServer.ResolveUri(_webServer._blazorHtmlEditingBaseFolderPath,
                                                                   CleanUriEnd(RemoveUriStart(["/blazor-html-editing"], urlAbsolute)));
                        PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, false, (text, contentType) =>
                        {
                            return text;
                        });

                        return true;
                    }

                    // Supplemental files for external preview get the preview edits;
                    // isExternalPreviewRequest matches this prefix too, so their HTML takes the
                    // external pipeline.
                    if (urlAbsolute.StartsWith("/supplemental-external-previewing"))
                    {
                        var filePath = PreviewWebServer.ResolveUri(_webServer._externalPreviewingSuplementalBaseFolderPath,
                                                                   CleanUriEnd(RemoveUriStart(["/supplemental-external-previewing"], urlAbsolute)));
                        PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, true, (text, contentType) =>
                        {
                            if (request.Uri.AbsolutePath.Contains("zps-admin"))
                            {
                                return text;
                            }

                            if (contentType == @"text/html")
                            {
                                if (isExternalPreviewRequest(request))
                                {
                                    text = Layout.DeveloperMode.External.DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
                                    // Inject responsive override CSS into the response!
                                    text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                    // Must strip inline editing elements like where previously within external preview HTML code
                                    text = PreviewHelper.RemoveInlineEditingElements(text);
                                    // Map all server_body-prefixed URLs into external base!
                                    text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.ExternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                }
                                else
                                {
                                    // Remove all unwanted HTML from any ZPS preview HTML file!
                                    text = PreviewHelper.RemoveUnwantedHtml(text);
                                    // Insert a tiny bit of JS for inline editing into ZPS preview HTML file!
                                    text = PreviewHelper.InsertAdditionalHtml(text);
                                    // Inject responsive override CSS into the response!
                                    text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                    // Map all server_body-prefixed URLs into internal base!
                                    text = PreviewHelper.ReplaceAbsoluteServerUrls(text, _webServer.InternalPreviewBaseFullAbsoluteUrl, _webServer._project, urlAbsolute);
                                }
                            }
                            else if (contentType == "text/css")
                            {
                                // Remove all unwanted CSS from any ZPS preview HTML file!
                                if (!isExternalPreviewRequest(request))
                                {
                                    text = PreviewHelper.RemoveUnwantedCss(text);
                                }
                            }

                            return text;
                        });

                        return true;
                    }

                    // Must be checked before "/get-file", which is a prefix of this path and would
                    // otherwise catch these requests.
                    if (urlAbsolute.StartsWith("/get-file-rendered"))
                    {
                        var filePath = PreviewWebServer.ResolveUriEx(CleanUriEnd(RemoveUriStart(["/get-file-rendered"], urlAbsolute)));
                        PreviewWebServer.CheckSendFilePathRendered(_webServer.InstanceName, request, response, filePath, (text, contentType) =>
                        {
                            // No need for any preview-specific modifications here!

                            return text;
                        });

                        return true;
                    }

                    // Serves any local file whose path is carried in the URL, as built by
                    // MakeGetFileUrl, with no edits.
                    if (urlAbsolute.StartsWith("/get-file"))
                    {
                        var filePath = PreviewWebServer.ResolveUriEx(CleanUriEnd(RemoveUriStart(["/get-file"], urlAbsolute)));
                        PreviewWebServer.CheckSendFilePath(_webServer.InstanceName, request, response, filePath, false, (text, contentType) =>
                        {
                            // No need for any preview-specific modifications here!

                            return text;
                        });

                        return true;
                    }

                    // Set when any URL handler claims the request.
                    bool handled = false;

                    // Every handler is asked in registration order, even after an earlier one has
                    // claimed the request.
                    foreach (var module in _webServer._urlHandler)
                    {
                        if (module.CheckWantProcess(urlAbsolute, request, response))
                        {
                            handled = true;
                        }
                    }

                    if (handled)
                    {
                        return true;
                    }

                    // Unclaimed requests fall through to the base module's own processing.
                    return base.Process(request, response, session);
                }
                catch (Exception x)
                {
                    // The exception is logged here and then rethrown with its original stack trace
                    // to the server loop.
                    LogAndTraceHelper.LogWarn(x);
                    throw;
                }
            }

            /// <summary>
            /// The owning server whose rewrites, handlers, folder paths and project every branch
            /// reads.
            /// </summary>
            PreviewWebServer _webServer;
        }
    }
}
