/*
 * Serves a desktop app's preview pages, editing folders and single files over a local HTTP server.
 * Each request path is passed through the registered rewrites, matched against fixed prefixes and
 * mapped to a file under one of the folders set by Initialize(WebProject). The file is then either
 * proxied through the Apache/PHP server or streamed from disk. Text bodies (HTML, CSS) can be
 * changed on the way out by the module's local callback. Requests matching no prefix go to the
 * registered URL handlers and then to the base module. Initialize(WebProject) must run before
 * requests arrive, because the module reads the folder fields without null checks.
 */
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using MimeMapping;
using System.Net;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.ApacheWebServer;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.Generators;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;
using ZetaShortPaths;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleWidgetFile;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.PhpInterpreter;

namespace NorvoFen.TaskBarBuddy.PreviewingWebServer
{
    /// <summary>
    /// A WebServer whose request handling is done by the nested PreviewWebServerModule, which
    /// CreateModule hands back. The static send helpers are internal and take the instance name
    /// only for log lines, so other classes can reuse them.
    /// </summary>
    public sealed class PreviewWebServer : WebServer
    {
        /// <summary>
        /// Sends a complete 200 response with caching disabled. The length is taken from the UTF-8
        /// bytes, not the character count, so "ä" counts as 2. Headers go out before the body, so
        /// ContentType and any extra headers must be set before SendHeaders.
        /// </summary>
        internal static void SendText(IHttpResponse response, string text, string mimeType = "text/plain", Dictionary<string, string>? additionalHeaders = null)
        {
            response.ContentType = mimeType;
            response.Status = HttpStatusCode.OK;
            AddNeverCache(response);
            CheckAddHeaders(response, additionalHeaders);
            byte[] bytes = GetUtf8Bytes(text);
            response.ContentLength = bytes.Length;
            response.SendHeaders();
            response.SendBody(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Proxies the request to Apache by keeping this request's path and query and replacing its
        /// host part with Apache's base URL. For example, "/internal-preview/a.php?x=1" is appended
        /// to CoreBaseFullAbsoluteUrl. filePath is used only for logging and for
        /// SynchronizeForApacheRequest; Apache decides the content from the URL.
        /// </summary>
        internal static void CheckSendThroughApache(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, NeedModifyHtmlBeforeSending? needModifyHtmlBeforeSending = null, Dictionary<string, string>? additionalHeaders = null)
        {
            LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Entering to send file „{filePath}“ through Apache.");

            string remote = request.Uri.GetLeftPart(UriPartial.Authority);
            string path = request.Uri.PathAndQuery;
            string apache = TaskBarBuddyHost.Current?.ApacheWebServer.CoreBaseFullAbsoluteUrl!;
            string url = ZspPathHelper.CombineVirtual(apache, path);

            // Set to OK up front; error statuses from Apache are sent from the catch block through
            // SendStatusCode instead.
            response.Status = HttpStatusCode.OK; // HEAD, GET, POST, OPTIONS ...

            AddNeverCache(response);

            // A method string equal to "Headers" only gets the headers with a zero length; Apache
            // is never contacted on this branch.
            if (request.Method == "Headers")
            {
                CheckAddHeaders(response, additionalHeaders);

                response.ContentLength = 0;
                response.SendHeaders();

                LogAndTraceHelper.LogInfo("[Web server " + instanceName + "] Not sending through Apache.");
            }
            else
            {
                LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sending file „{filePath}“ through Apache.");

                // Started before the Apache call and stopped in finally, so the elapsed time is
                // available for both the error logs and the success log.
                Stopwatch sw = new Stopwatch();
                sw.Start();

                byte[] bytes;
                string? contentType;
                try
                {
                    using (System.Net.WebClient client = new System.Net.WebClient())
                    {
                        // Both calls run before any cookies or headers are set and before the
                        // download starts, so whatever they prepare is in place when Apache
                        // receives the request.
                        TaskBarBuddyHost.Current?.ApacheWebServer.CheckRunning();
                        TaskBarBuddyHost.Current?.ApacheWebServer.SynchronizeForApacheRequest(filePath);

                        // Forward the original client IP to Apache/PHP
                        string? fwd = request.Headers.AllKeys.FirstOrDefault(key => key.EqualsNoCase("REMOTE_ADDR"));
                        // The header name is matched case-insensitively, and its value is copied
                        // under three names so the forwarded IP reaches Apache/PHP whichever one
                        // it reads.
                        if (fwd != null)
                        {
                            string ip = request.Headers[fwd];
                            client.Headers["REMOTE_ADDR"] = ip;
                            client.Headers["HTTP_X_FORWARDED_FOR"] = ip;
                            client.Headers["X-Forwarded-For"] = ip;
                        }

                        // Must run before coreSendToApache, because WebClient only sends the
                        // headers present when the request starts.
                        applyCookiesToWebClient(client, request); // Cookies from client -> Apache. This includes session cookie.

                        bytes = coreSendToApache(client, url, request);

                        // Must run after the request, because ResponseHeaders is filled only by
                        // the completed call.
                        applyCookiesFromWebClient(client, response); // Cookies from Apache -> client 

                        contentType = client.ResponseHeaders?[HttpResponseHeader.ContentType];
                        response.ContentType = contentType;

                        // If the header is missing or not a number, TryParse leaves 0, and the
                        // byte count is used instead. For example, a chunked reply of 5000 bytes
                        // with no Content-Length gets length 5000.
                        int.TryParse(client.ResponseHeaders[HttpResponseHeader.ContentLength], out int length);
                        response.ContentLength = length > 0 ? (long)length : bytes.Length;

                        // Created so Content-Disposition can be added. A dictionary passed in by
                        // the caller is itself changed here.
                        if (additionalHeaders == null)
                        {
                            additionalHeaders = new();
                        }
                        string? headerName = client.ResponseHeaders.Keys.Cast<string>().FirstOrDefault(key => key.EqualsNoCase("Content-Disposition"));
                        if (!string.IsNullOrEmpty(headerName))
                        {
                            additionalHeaders[headerName] = client.ResponseHeaders[headerName];
                        }

                        CheckAddHeaders(response, additionalHeaders);

                        // Only text bodies with a callback are decoded and rewritten; binary
                        // bodies such as images pass through byte for byte.
                        if (needModifyHtmlBeforeSending != null && contentType != null && contentType.StartsWithNoCase("text/"))
                        {
                            // Drops the parameters, so "text/html; charset=UTF-8" becomes
                            // "text/html". This matches the exact strings the callback switches
                            // on.
                            string mimeType = contentType.Contains(';') ? contentType.Substring(0, contentType.IndexOf(';')) : contentType;
                            // Takes everything after "charset=", trimmed, so "text/html;
                            // charset=utf-8" gives "utf-8". Without a charset, the project's
                            // configured text file encoding is used. The same encoding decodes and
                            // re-encodes the body.
                            Encoding encoding = Encoding.GetEncoding(contentType.ContainsNoCase("charset=") ? contentType.Substring(contentType.IndexOfNoCase("charset=") + "charset=".Length).Trim() : TaskBarBuddyHost.Current.Project.SettingsGeneral.RawWrittenTextFileEncoding);
                            string bodyUntouched = encoding.GetString(bytes);
                            string bodyModified = needModifyHtmlBeforeSending(bodyUntouched, mimeType);
                            // Trailing slashes are trimmed from both sides so the Apache prefix is
                            // replaced even where it appears without a slash.
                            bodyModified = bodyModified.Replace(apache.TrimEnd('/'), remote.TrimEnd('/'));
                            bytes = encoding.GetBytes(bodyModified);
                            // Recomputed because the modified text usually has a different byte
                            // length from what Apache reported; headers have not been sent yet, so
                            // this value is the one used.
                            response.ContentLength = bytes.LongLength;
                        }

                        response.SendHeaders();
                        response.SendBody(bytes, 0, bytes.Length);
                    }
                }
                catch (System.Net.WebException e)
                {
                    // A WebException without an HTTP response (refused connection, timeout)
                    // becomes 502 Bad Gateway. One with a response passes Apache's own status and
                    // description through to the client.
                    System.Net.HttpWebResponse? hresp = e.Response as HttpWebResponse;
                    if (hresp == null)
                    {
                        LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Core fetching from Apache failed without response („{e.Message}“) took {sw.Elapsed.TotalSeconds} seconds for URL „{url}“.");
                        SendStatusCode(HttpStatusCode.BadGateway, e.Message, instanceName, response, additionalHeaders);
                        return;
                    }
                    LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Core fetching from Apache resulted in error {hresp.StatusCode} („{hresp.StatusDescription}“) took {sw.Elapsed.TotalSeconds} seconds for URL „{url}“.");
                    SendStatusCode(hresp.StatusCode, hresp.StatusDescription, instanceName, response, additionalHeaders);
                    return;
                }
                finally
                {
                    sw.Stop();
                }

                LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Core fetching from Apache took {sw.Elapsed.TotalSeconds} seconds for URL „{url}“.");

                LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sent file „{filePath}“ through Apache „{url}“.");
            }

            LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Finishing to send file „{filePath}“ through Apache.");
        }

        // Copy all cookies from the client request to be sent to Apache
        private static void applyCookiesToWebClient(System.Net.WebClient client, IHttpRequest request)
        {
            // Rebuilds a single Cookie header as "a=1; b=2" from the client's cookies. When there
            // are no cookies, an empty header value is added.
            client.Headers.Add(HttpRequestHeader.Cookie, string.Join("; ", request.Cookies
                .Select(c => c.Name + "=" + c.Value)
                .ToArray()));
        }

        // Copy all Apache response cookies to the client response
        private static void applyCookiesFromWebClient(System.Net.WebClient client, IHttpResponse response)
        {
            // GetValues returns each Set-Cookie header separately, so several cookies in one reply
            // are handled one by one.
            string[]? setCookies = client.ResponseHeaders?.GetValues("Set-Cookie");
            if (setCookies == null) return;

            foreach (string cookieHeader in setCookies)
            {
                if (string.IsNullOrWhiteSpace(cookieHeader)) continue;

                // Only the part before the first ';' is kept, so attributes such as Path or
                // Expires are dropped. "sid=abc; Path=/" gives name "sid" and value "abc",
                // forwarded with DateTime.MinValue as expiry.
                int sep = cookieHeader.IndexOf(';');
                string nameValue = sep >= 0 ? cookieHeader.Substring(0, sep) : cookieHeader;

                int eq = nameValue.IndexOf('=');
                // A negative index means there is no '='; zero means the text starts with '=', as
                // in "=x". Both are skipped.
                if (eq <= 0) continue; // need a name

                string name = nameValue.Substring(0, eq).Trim();
                if (string.IsNullOrEmpty(name)) continue;

                string value = nameValue.Substring(eq + 1).Trim();

                response.Cookies.Add(new HttpServer.ResponseCookie(name, value, DateTime.MinValue));
            }
        }

        /// <summary>
        /// Returns Apache's response body. POST (any casing) uploads the buffered client body, GET
        /// downloads, and any other method is logged and answered with an empty array without
        /// calling Apache.
        /// </summary>
        private static byte[] coreSendToApache(WebClient client, string fullUrl, IHttpRequest request)
        {
            if (request.Method.EqualsNoCase("POST"))
            {
                LogAndTraceHelper.LogInfo($"Using method „{request.Method}“ to call URL „{fullUrl}“ from URL „{request.Uri}“.");

                using (MemoryStream ms = new MemoryStream())
                {
                    // Always start from the beginning
                    request.Body.Seek(0, SeekOrigin.Begin);

                    // Copies the client body in 2048-byte chunks into memory, because UploadData
                    // needs the whole body as one array.
                    byte[] buf = new byte[2048];
                    int n;
                    while ((n = request.Body.Read(buf, 0, buf.Length)) > 0)
                    {
                        ms.Write(buf, 0, n);
                    }

                    ms.Seek(0, SeekOrigin.Begin);
                    byte[] postBody = ms.ToArray();

                    LogAndTraceHelper.LogInfo($"Read „{postBody.Length}“ bytes for URL „{request.Uri}“. POSTing now to URL „{fullUrl}“.");

                    string? contentType = request.Headers.Get("Content-Type");
                    // Falls back to form encoding when the client sent no Content-Type, so PHP
                    // still parses a form post.
                    contentType = string.IsNullOrEmpty(contentType) ? "application/x-www-form-urlencoded" : contentType;
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                    LogAndTraceHelper.LogInfo($"About to POST „{postBody.Length}“ bytes to URL „{fullUrl}“ with content type „{contentType}“.");
                    // The client's method string is passed unchanged, so a lowercase "post"
                    // reaches Apache in that casing.
                    byte[] bytes = client.UploadData(fullUrl!, request.Method, postBody);
                    LogAndTraceHelper.LogInfo($"Read „{bytes.Length}“ bytes from POSTing to URL „{fullUrl}“ with content type „{contentType}“.");
                    return bytes;
                }
            }

            if (request.Method.EqualsNoCase("GET"))
            {
                LogAndTraceHelper.LogInfo($"Using method „{request.Method}“ to call URL „{fullUrl}“ from URL „{request.Uri}“.");

                string? contentType = request.Headers.Get("Content-Type");
                // A Content-Type is forwarded on GET only when the client sent one.
                if (!string.IsNullOrEmpty(contentType))
                {
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                }
                LogAndTraceHelper.LogInfo($"About to GET from URL „{fullUrl}“ with content type „{contentType}“.");
                byte[] bytes = client.DownloadData(fullUrl ?? string.Empty);
                LogAndTraceHelper.LogInfo($"Read „{bytes.Length}“ bytes from GETing from URL „{fullUrl}“ with content type „{contentType}“.");
                return bytes;
            }

            LogAndTraceHelper.LogWarn($"Unknown HTTP header method „{request.Method}“ for URL „{fullUrl}“ from URL „{request.Uri}“.");
            // The caller then sends a 200 with an empty body, since the length falls back to zero
            // bytes.
            return [];
        }

        /// <summary>
        /// Renders the file into a temporary file that keeps the original extension, so the same
        /// content type is chosen. It then sends that file with text editing off and deletes it in
        /// finally, even if sending throws. When rendering reports false, the original file is sent
        /// unchanged.
        /// </summary>
        internal static void CheckSendFilePathRendered(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, NeedModifyHtmlBeforeSending? needModifyHtmlBeforeSending = null, Dictionary<string, string>? additionalHeaders = null)
        {
            bool rendered = RenderContent(filePath, out string renderedText);
            if (rendered)
            {
                string tempPath = ZspPathHelper.GetTempFilePath(ZspPathHelper.GetExtension(filePath));
                try
                {
                    File.WriteAllText(tempPath, renderedText);
                    CheckSendFilePath(instanceName, request, response, tempPath, false, needModifyHtmlBeforeSending, additionalHeaders);
                }
                finally
                {
                    ZspSafeFileOperations.SafeDeleteFile(tempPath);
                }
                return;
            }
            CheckSendFilePath(instanceName, request, response, filePath, false, needModifyHtmlBeforeSending, additionalHeaders);
        }

        /// <summary>
        /// Resolves the path with DecideFilePath and sets the content type from the resolved
        /// extension. It runs PHP when wanted, then sends either the whole text (optionally
        /// rewritten) or the raw bytes in chunks. A path that does not resolve gets a 404 instead.
        /// </summary>
        internal static void CheckSendFilePath(string instanceName, IHttpRequest request, IHttpResponse response, string filePath, bool allowTextEdit = false, NeedModifyHtmlBeforeSending? needModifyHtmlBeforeSending = null, Dictionary<string, string>? additionalHeaders = null)
        {
            LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Entering to send file „{filePath}“.");

            // Kept because DecideFilePath may swap a .html path for its .php neighbour. The PHP
            // decision and the 404 both use the path as requested.
            string originalFilePath = filePath;
            filePath = DecideFilePath(filePath);
            if (!string.IsNullOrEmpty(filePath))
            {
                string extension = ZspPathHelper.GetExtension(filePath);
                // Taken from the resolved file, so a .html request served from a .php file still
                // gets text/html.
                response.ContentType = AdjustExtensions(extension);

                // --- PHP handling -------------------------------------------------
                FileInfo? execTempFile = PhpExecutionController.WantExecute(originalFilePath)
                    ? PhpExecutionController.ExecutePhpScriptToTempFile(instanceName, originalFilePath, makeArgs(request))
                    : null;

                // Text editing needs both the caller's permission and a content type containing
                // "text", so images and fonts are always streamed raw.
                bool doTextEdit = allowTextEdit && response.ContentType.ContainsNoCase("text");
                using (FileStream fs = new FileStream(execTempFile?.FullName ?? filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    response.Status = HttpStatusCode.OK; // HEAD, GET, POST, OPTIONS ...
                    CheckAddHeaders(response, additionalHeaders);
                    AddNeverCache(response);

                    if (request.Method == "Headers")
                    {
                        response.ContentLength = 0;
                        response.SendHeaders();

                        LogAndTraceHelper.LogInfo("[Web server " + instanceName + "] Not sending.");
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sending file „{filePath}“.");

                        long total = fs.Length;

                        // Reads the file in one buffer of its full size, decodes it as UTF-8,
                        // applies the callback and re-encodes it. For an empty file, nothing, not
                        // even headers, is sent from here.
                        if (allowTextEdit && doTextEdit)
                        {
                            byte[] buffer = new byte[total];
                            int readed = fs.Read(buffer, 0, buffer.Length);
                            if (readed > 0)
                            {
                                string text = Encoding.UTF8.GetString(buffer, 0, readed);
                                if (needModifyHtmlBeforeSending != null)
                                {
                                    text = needModifyHtmlBeforeSending(text, response.ContentType);
                                }
                                byte[] bytes = GetUtf8Bytes(text);
                                response.ContentLength = bytes.Length;
                                response.SendHeaders();
                                response.SendBody(bytes, 0, bytes.Length);
                            }
                        }
                        else
                        {
                            // The length is known from the file, so headers go out first and the
                            // body follows in 8 KB chunks without buffering the whole file.
                            response.ContentLength = total;
                            response.SendHeaders();

                            byte[] buffer = new byte[8192];

                            var readed = fs.Read(buffer, 0, 8192);
                            while (readed > 0)
                            {
                                response.SendBody(buffer, 0, readed);
                                readed = fs.Read(buffer, 0, 8192);
                            }
                        }

                        LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sent file „{filePath}“.");
                    }
                }
                ZspSafeFileExtensions.SafeDelete(execTempFile);
            }
            else
            {
                // Reports the path as requested, not the resolved one, which is null here.
                Send404(instanceName, response, originalFilePath, null);
            }

            LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Finishing to send file „{filePath}“.");
        }

        // Turns the query string into a dictionary for the PHP execution.
        private static IDictionary<string, string>? makeArgs(IHttpRequest request)
        {
            // Null request or query string gives null arguments. Otherwise each query parameter
            // becomes a name/value pair for the script.
            if (request == null) return null;
            var qs = request.QueryString;
            if (qs == null) return null;
            return qs.ToDictionary(q => q.Name, q => q.Value);
        }

        /// <summary>
        /// Returns the file to serve, or null when nothing exists. A .php path must exist. For a
        /// .html path, an existing .php sibling wins when it is newer or the .html is missing; for
        /// example, with page.html older than page.php, page.php is served. Empty input comes back
        /// unchanged, and the caller treats it as not found.
        /// </summary>
        internal static string? DecideFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }

            if (filePath.EndsWithNoCase(".php"))
            {
                return File.Exists(filePath) ? filePath : null;
            }
            if (filePath.EndsWithNoCase(".html"))
            {
                string phpFilePath = Path.ChangeExtension(filePath, ".php");
                if (File.Exists(phpFilePath))
                {
                    if (File.Exists(filePath))
                    {
                        DateTime htmlWriteTime = new FileInfo(filePath).LastWriteTime;
                        DateTime phpWriteTime = new FileInfo(phpFilePath).LastWriteTime;
                        return phpWriteTime > htmlWriteTime ? phpFilePath : filePath;
                    }
                    return phpFilePath;
                }
                return File.Exists(filePath) ? filePath : null;
            }

            return File.Exists(filePath) ? filePath : null;
        }

        /// <summary>
        /// Strips leading dots and lowercases, so ".PNG" gives "png" and then "image/png".
        /// Server-script extensions map to text/html because their output is HTML. "jpg" needs its
        /// own case because the type is image/jpeg. Anything else goes to MimeUtility.
        /// </summary>
        internal static string? AdjustExtensions(string? extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return extension;
            }
            string ext = extension!.TrimStart('.').ToLowerInvariant();

            switch (ext)
            {
                case "php":
                case "html":
                case "htm":
                case "phtml":
                case "shtml":
                case "asp":
                case "aspx":
                case "cfm":
                case "cfml":
                case "jsp":
                case "pl":
                case "cgi":
                case "php3":
                case "php4":
                case "php5":
                case "php6":
                case "phtm":
                case "shtm":
                    return "text/html";

                case "css":
                case "less":
                    return "text/css";

                case "js":
                    return "text/javascript";

                case "jpg":
                    return "image/jpeg";

                case "jpeg":
                case "png":
                case "gif":
                case "bmp":
                case "webp":
                    return "image/" + ext;

                case "svg":
                    return "image/svg+xml";

                case "swf":
                    return "application/x-shockwave-flash";

                default:
                    return MimeUtility.GetMimeMapping(ext);
            }
        }

        /// <summary>
        /// Slashes are turned into backslashes before URL decoding, so an encoded "%2F" becomes '/'
        /// only after the split and stays inside the name. For example, "/img/a%20b.png" becomes
        /// "\img\a b.png" and is combined with the base folder.
        /// </summary>
        internal static string? ResolveUri(string baseFolderPath, string uri)
        {
            uri = uri.Replace('/', '\\');
            uri = PathHelper.UrlDecode(uri);

            string? filePath = ZspPathHelper.Combine(baseFolderPath, uri);
            return filePath;
        }

        public static string? ResolveUriEx(string uri)
        {
            // Handle the content "...ttp://127.0.0.1:18101/external-preview/images%2FNone_Availble_p800_80.jpg" without %2...

            if (uri.StartsWith("/"))
            {
                uri = uri.Substring(1);
            }
            return PathHelper.ConvertFileUrlToFilePath(uri);
        }

        /// <summary>
        /// Removing first keeps each handler in the list once. Re-adding an existing handler moves
        /// it to the end, which changes the order in which handlers are asked.
        /// </summary>
        public void AddUrlHandler(IPreviewWebServerUrlHandler urlHandler)
        {
            RemoveUrlHandler(urlHandler); // Don't register twice.
            _urlHandler.Add(urlHandler);
        }

        public void RemoveUrlHandler(IPreviewWebServerUrlHandler urlHandler)
        {
            _urlHandler.Remove(urlHandler);
        }

        /// <summary>
        /// Same rule as for handlers: one entry per rewrite, re-added ones move last. Rewrites run
        /// in list order, so their position matters.
        /// </summary>
        public void AddUrlRewrite(UrlRewrite urlRewrite)
        {
            RemoveUrlRewrite(urlRewrite); // Don't register twice.
            _urlRewrites.Add(urlRewrite);
        }

        private void RemoveUrlRewrite(UrlRewrite urlRewrite)
        {
            _urlRewrites.Remove(urlRewrite);
        }

        public void ClearUrlRewrites()
        {
            _urlRewrites.Clear();
        }

        /// <summary>
        /// Set only by initializePaths; the module reads them with '!', so a request before
        /// Initialize(WebProject) fails.
        /// </summary>
        private string? _inlineEditingBaseFolderPath;
        private string? _sourceEditingBaseFolderPath;
        private string? _blazorHtmlEditingBaseFolderPath;
        private string? _externalPreviewingSuplementalBaseFolderPath;
        private string? _externalPreviewBaseFolderPath;
        private string? _internalPreviewBaseFolderPath;

        /// <summary>
        /// Consulted in order by the module; every handler is asked, even after an earlier one has
        /// handled the request.
        /// </summary>
        private readonly List<IPreviewWebServerUrlHandler> _urlHandler = new List<IPreviewWebServerUrlHandler>();
        private readonly List<UrlRewrite> _urlRewrites = new List<UrlRewrite>();
        private WebProject? _project;

        public PreviewWebServer(string instanceName)
            : base(instanceName)
        {
        }

        public int LastPreviewPageID { get; set; }

        /// <summary>
        /// The module gets this server so it can read the folder fields, rewrites, handlers and
        /// project.
        /// </summary>
        protected override HttpModule CreateModule()
        {
            return new PreviewWebServerModule(this);
        }

        /// <summary>
        /// Paths and project are set before the base Initialize, so no request can be routed before
        /// the folders are known.
        /// </summary>
        public void Initialize(WebProject webProject)
        {
            initializePaths(webProject);

            Initialize();

            LogAndTraceHelper.LogInfo($"Initialisiere {InstanceName} Webserver an URL „{CoreBaseFullAbsoluteUrl}“.");
        }

        private void initializePaths(WebProject project)
        {
            _project = project;
            Layout layout = project.GetLayout(false);
            FolderStorageManager folderStorageManager = ((IGlobalFolderEnvironment)TaskBarBuddyHost.Current!).FolderStorageManager;

            // The trailing backslash makes these folders usable as bases for relative paths in
            // CheckRerouteInternalPreviewFilePathToContentFilePath.
            _internalPreviewBaseFolderPath = ZspPathHelper.SetBackSlashEnd(project.SettingsOutput.GetPreviewBaseFolder().CheckCreate().FullName, true); // Der Ordner muss existieren, sonst kommen wir hier gleich zum Absturz.
            _externalPreviewBaseFolderPath = ZspPathHelper.SetBackSlashEnd(project.SettingsOutput.GetOutputBaseFolder().CheckCreate().FullName, true); // Der Ordner muss existieren, sonst kommen wir hier gleich zum Absturz.
            _inlineEditingBaseFolderPath = layout.GetInlineEditingFolder(folderStorageManager.InlineEditingFolder).FullName;
            _sourceEditingBaseFolderPath = folderStorageManager.SourceEditingFolder.FullName;
            _blazorHtmlEditingBaseFolderPath = folderStorageManager.BlazorHtmlEditingFolder.FullName;
            _externalPreviewingSuplementalBaseFolderPath = folderStorageManager.ExternalPreviewingFolder.FullName;
        }

        public static string CheckRerouteInternalPreviewFilePathToContentFilePath(WebProject project, string? internalPreviewBaseFolderPath, string previewFilePath)
        {
            // Computes the path relative to the preview folder and removes any leading slash. With
            // base "C:\p\" and "C:\p\media\images\a.jpg", the result is "media\images\a.jpg".
            string resource = ZspPathHelper.SetForwardSlashBegin(ZspPathHelper.SetBackSlashBegin(ZspPathHelper.GetRelativePath(internalPreviewBaseFolderPath, previewFilePath), false), false);
            // An existing preview image is served first. A missing non-thumbnail image is looked
            // up as an asset by working-copy name, then content-copy name, and served from its
            // working copy. Anything not found falls through to the original path.
            if (resource.StartsWithNoCase(@"media\images\") || resource.StartsWithNoCase(@"media/images/"))
            {
                if (File.Exists(previewFilePath))
                {
                    return previewFilePath;
                }

                if (!resource.StartsWithNoCase(@"media\images\thumbnails\"))
                {
                    // The backslash prefix has the same length as the forward-slash one, so this
                    // cuts the folder part off either form.
                    string fileName = resource.Substring(@"media\images\".Length);
                    WebImageAsset? asset = project.AssetManager.GetImageAssetByVisualWorkingCopyFileName(fileName)
                        ?? project.AssetManager.GetImageAssetByVisualContentCopyFileName(fileName);
                    if (asset != null)
                    {
                        return asset.GetFilePath(ImageFileVersion1.WorkingCopy);
                    }
                }
            }
            else if (resource.StartsWithNoCase(@"media\files\"))
            {
                IEnumerable<WebFileAsset>? fileAssets = project.AssetManager.GetAllFileAssets();
                // "media\files\doc.pdf" becomes "/media/files/doc.pdf" to match the asset's
                // virtual output path case-insensitively. The first matching asset's source file
                // is served.
                string resource2 = ZspPathHelper.ConvertBackSlashsToForwardSlashs(resource);
                resource2 = ZspPathHelper.SetForwardSlashBegin(resource2, true);
                foreach (WebFileAsset fileAsset in fileAssets)
                {
                    if (fileAsset.CalculateRelativeVirtualOutputFilePath().EqualsNoCase(resource2))
                    {
                        return fileAsset.SourceFilePath.FullName;
                    }
                }
            }
            else if (resource.StartsWithNoCase(@"media\fonts\"))
            {
                // Sample folder: Content\media\fonts\

                string outputRoot = project.SettingsOutput.GetOutputBaseFolder().FullName;
                string previewRoot = project.SettingsOutput.GetPreviewBaseFolder().FullName;
                // Font files are served from the output folder when present, otherwise from the
                // preview folder, whether or not that file exists.
                string outputPath = ZspPathHelper.Combine(outputRoot, resource);
                string previewPath = ZspPathHelper.Combine(previewRoot, resource);
                if (!File.Exists(outputPath))
                {
                    return previewPath;
                }
                return outputPath;
            }

            // Paths under no known media folder are served unchanged.
            return previewFilePath;
        }

        private static bool RenderContent(string filePath, out string rendered)
        {
            // A new processor is built for the current project on each call. A false result tells
            // CheckSendFilePathRendered to send the raw file.
            SingleWidgetFileRenderStuffProcessor singleWidgetFileRenderStuffProcessor = new SingleWidgetFileRenderStuffProcessor(TaskBarBuddyHost.Current!.Project);
            return singleWidgetFileRenderStuffProcessor.RenderContent(filePath, out rendered);
        }

        public string InternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "internal-preview";

        public string ExternalPreviewBaseFullAbsoluteUrl => CoreBaseFullAbsoluteUrl + "external-preview";

        public string ExternalPreviewBaseFullRootAbsoluteUrl => CoreBaseFullAbsoluteUrl ?? "";

        public string GetFileUrl => CoreBaseFullAbsoluteUrl + "get-file";

        public string GetFileRenderedUrl => CoreBaseFullAbsoluteUrl + "get-file-rendered";

        public static string InlineEditingBaseUrl => "/inline-editing";

        /// <summary>
        /// Receives the decoded body and a content type without parameters, and returns the text to
        /// send.
        /// </summary>
        public delegate string NeedModifyHtmlBeforeSending(string html, string contentType);

        private sealed class PreviewWebServerModule : MyHttpModule
        {
            /// <summary>
            /// Set only by the constructor, which the server's CreateModule always calls with
            /// itself.
            /// </summary>
            private PreviewWebServer my = null!; // Non-nullable property is uninitialized. Consider declaring as nullable. - false positive

            public PreviewWebServerModule(PreviewWebServer my)
            {
                this.my = my;
            }

            /// <summary>
            /// Rewrites the path, then dispatches on fixed prefixes and returns true once a
            /// response has been sent. Unmatched paths go to the URL handlers, then to the base
            /// module. "/get-file-rendered" must be tested before "/get-file", because the shorter
            /// prefix also matches the longer one.
            /// </summary>
            public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
            {
                try
                {
                    var urlAbsolute = request.Uri.AbsolutePath;

                    // Each rewrite changes the path through ref, so the next rewrite sees the
                    // previous one's result.
                    foreach (UrlRewrite urlRewrite in my._urlRewrites)
                    {
                        urlRewrite(ref urlAbsolute);
                    }

                    if (urlAbsolute.StartsWith("/internal-preview"))
                    {
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/internal-preview"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUri(my._internalPreviewBaseFolderPath!, urlAbsoluteRelative)!;
                        // Internal preview paths may be redirected to image, file or font sources
                        // in the project before sending.
                        filePath = PreviewWebServer.CheckRerouteInternalPreviewFilePathToContentFilePath(my._project!, my._internalPreviewBaseFolderPath, filePath);
                        // Files Apache should handle (such as PHP) are proxied; the rest are read
                        // from disk with text rewriting allowed.
                        if (ApacheWebServerProcessController.WantUseFor(filePath))
                        {
                            CheckSendThroughApache(my.InstanceName, request, response, filePath, rn, null);
                        }
                        else
                        {
                            CheckSendFilePath(my.InstanceName, request, response, filePath, true, rn, null);
                        }
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/external-preview"))
                    {
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/external-preview"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUri(my._externalPreviewBaseFolderPath!, urlAbsoluteRelative)!;

                        // Pages and bundles or assets are generated on demand before the file is
                        // resolved, so DecideFilePath can find them.
                        PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, request.Uri, true);
                        PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, request.Uri, true);

                        if (ApacheWebServerProcessController.WantUseFor(filePath))
                        {
                            CheckSendThroughApache(my.InstanceName, request, response, filePath, rn, null);
                        }
                        else
                        {
                            CheckSendFilePath(my.InstanceName, request, response, filePath, true, rn, null);
                        }
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/inline-editing"))
                    {
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/inline-editing"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUri(my._inlineEditingBaseFolderPath!, urlAbsoluteRelative)!;
                        // Editing folders are served without text editing, so the rn callback
                        // never runs for them.
                        CheckSendFilePath(my.InstanceName, request, response, filePath, false, rn, null);
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/source-editing"))
                    {
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/source-editing"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUri(my._sourceEditingBaseFolderPath!, urlAbsoluteRelative)!;
                        CheckSendFilePath(my.InstanceName, request, response, filePath, false, rn, null);
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/blazor-html-editing"))
                    {
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/blazor-html-editing"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUri(my._blazorHtmlEditingBaseFolderPath!, urlAbsoluteRelative)!;
                        CheckSendFilePath(my.InstanceName, request, response, filePath, false, rn, null);
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/supplemental-external-previewing"))
                    {
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/supplemental-external-previewing"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUri(my._externalPreviewingSuplementalBaseFolderPath!, urlAbsoluteRelative)!;
                        // Supplemental external previewing allows text editing, and rn treats it
                        // as an external preview.
                        CheckSendFilePath(my.InstanceName, request, response, filePath, true, rn, null);
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/get-file-rendered"))
                    {
                        // /get-file-rendered/{URL-encoded file path}
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/get-file-rendered"], urlAbsolute));
                        // The remaining path is a URL-encoded full file path, as built by
                        // MakeGetFileUrl, and is decoded by ResolveUriEx.
                        string? filePath = PreviewWebServer.ResolveUriEx(urlAbsoluteRelative);
                        CheckSendFilePathRendered(my.InstanceName, request, response, filePath!, rn, null);
                        return true;
                    }

                    if (urlAbsolute.StartsWith("/get-file"))
                    {
                        // /get-file/testfile.xml
                        string urlAbsoluteRelative = WebServer.CleanUriEnd(WebServer.RemoveUriStart(["/get-file"], urlAbsolute));
                        string filePath = PreviewWebServer.ResolveUriEx(urlAbsoluteRelative)!;
                        CheckSendFilePath(my.InstanceName, request, response, filePath, false, rn, null);
                        return true;
                    }

                    bool doneAlready = false;
                    // All handlers are asked; the request counts as handled if any one of them
                    // accepts it.
                    foreach (IPreviewWebServerUrlHandler urlHandler in my._urlHandler)
                    {
                        if (urlHandler.CheckWantProcess(urlAbsolute, request, response))
                        {
                            doneAlready = true;
                        }
                    }
                    if (doneAlready)
                    {
                        return true;
                    }

                    return base.Process(request, response, session);

                    // Captures the request and the rewritten path. Any path containing "zps-admin"
                    // is passed through untouched. Matching is on exact strings, so the content
                    // type must come without parameters.
                    string rn(string text, string contentType)
                    {
                        if (request.Uri.AbsolutePath.Contains("zps-admin"))
                        {
                            return text; // Do nothing.
                        }
                        switch (contentType)
                        {
                            case "text/html":
                                // Decided from the request's original path, not the rewritten one.
                                // External previews get developer-mode and responsive HTML, lose
                                // inline-editing elements, and have server URLs replaced against
                                // the external base. Internal previews are cleaned and extended
                                // instead, with URLs replaced against the internal base.
                                if (isExternalPreviewRequest(request))
                                {
                                    text = DeveloperModePreviewHelper.InsertAdditionalHtml(text, urlAbsolute);
                                    text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                    text = PreviewHelper.RemoveInlineEditingElements(text);
                                    text = PreviewHelper.ReplaceAbsoluteServerUrls(text, my.ExternalPreviewBaseFullAbsoluteUrl, my._project!, urlAbsolute);
                                    break;
                                }
                                else
                                {
                                    text = PreviewHelper.RemoveUnwantedHtml(text);
                                    text = PreviewHelper.InsertAdditionalHtml(text);
                                    text = ResponsiveExternalPreviewHelper.InsertAdditionalHtml(text);
                                    text = PreviewHelper.ReplaceAbsoluteServerUrls(text, my.InternalPreviewBaseFullAbsoluteUrl, my._project!, urlAbsolute);
                                    break;
                                }
                            case "text/css":
                                // CSS is trimmed only for internal previews; external previews get
                                // it unchanged.
                                if (!isExternalPreviewRequest(request))
                                {
                                    text = PreviewHelper.RemoveUnwantedCss(text);
                                }
                                break;
                        }
                        return text;
                    }
                }
                catch (Exception ex)
                {
                    // Logs and rethrows with the original stack, so the base server still sees the
                    // failure.
                    LogAndTraceHelper.LogWarn(ex);
                    throw;
                }
            }
        }

        private static bool isExternalPreviewRequest(IHttpRequest request)
        {
            // Both external prefixes count, so supplemental previewing gets the external HTML
            // treatment.
            return request.Uri.AbsolutePath.StartsWith("/external-preview") || request.Uri.AbsolutePath.StartsWith("/supplemental-external-previewing");
        }

        public string MakeGetFileUrl(FileInfo filePath)
        {
            return MakeGetFileUrl(filePath.FullName);
        }

        public string MakeGetFileUrl(string filePath)
        {
            // Create URL for /get-file/{path}  at PreviewWebServer

            string relativeFilePath = ProducerPathHelper.EncodePreviewWebServerFilePath(filePath);
            // The encoded path is what the "/get-file" branch decodes through ResolveUriEx, so the
            // two must stay symmetric.
            return CoreBaseFullAbsoluteUrl + "get-file/" + relativeFilePath;
        }

    }
}
