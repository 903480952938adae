/*
 * Runs a local HTTP server on a free port. It maps request paths onto files under a base folder
 * and either streams those files itself or fetches them through the Apache server held by the
 * Processor. Initialize starts the server once, wiring in MyLogWriter, which forwards the
 * library's log messages to Log.Instance, and MyHttpModule, whose Process handles each request;
 * later calls only replace the base folder and throttling rate, which the module reads through its
 * owner reference. Process resolves the path with ResolveUri, answers 404 when it lies outside the
 * base folder, and asks ApacheWebServerProcessController.WantUseFor whether to proxy. Direct sends
 * go through DecideFilePath and sendBuffer, proxied ones forward cookies, a client address and the
 * body, and every response path adds the AddNeverCache headers. Shutdown stops the server and
 * releases its port.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using HttpServer;
using HttpServer.HttpModules;
using MimeMapping;
using NorvoFen.AdHocWebserver.BL.ApacheWebserver;
using NorvoFen.AdHocWebserver.Properties;
using NorvoFen.AdHocWebserver.Tools;
using IHttpRequest = HttpServer.IHttpRequest;
using IHttpResponse = HttpServer.IHttpResponse;

namespace NorvoFen.AdHocWebserver.BL
{
    /// <summary>
    /// Owns at most one HttpServer at a time; the nested module reads _baseFolderPath,
    /// _throttlingBytesPerSecond and _processor through its owner reference on every request.
    /// </summary>
    internal sealed class WebServer
    {
        /// <summary>
        /// Null until Initialize starts a server and again after Shutdown; Initialize checks it so
        /// the server and port are created only once.
        /// </summary>
        private HttpServer.HttpServer _server;
        /// <summary>
        /// Cache for ListenAddress; null until that property is first read, then never recomputed,
        /// so later changes to the settings are not seen.
        /// </summary>
        private string p;
        private string _baseFolderPath;
        /// <summary>
        /// Bytes per second for direct file sends; zero or less turns throttling off in sendBuffer.
        /// </summary>
        private int _throttlingBytesPerSecond;
        /// <summary>
        /// Gives access to the Apache server used for proxying, its base URL and the folder handed
        /// to it in Initialize.
        /// </summary>
        private readonly Processor _processor;

        public WebServer(Processor processor)
        {
            _processor = processor;
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes returns only the encoded characters and does not prepend a
        /// byte-order mark, so the body starts with the text itself.
        /// </summary>
        private static byte[] GetBytesWithBom(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
        /// <summary>
        /// Writes a complete 404 page: headers go first, with ContentLength taken from the encoded
        /// body, then the body in one call.
        /// </summary>
        private static void doSend404(IHttpResponse response, string text, Dictionary<string, string> additionalHeaders)
        {
            response.ContentType = "text/html";
            response.Status = HttpStatusCode.NotFound;
            AddNeverCache(response);
            CheckAddHeaders(response, additionalHeaders);
            byte[] buffer = GetBytesWithBom(text);
            response.ContentLength = buffer.Length;
            response.SendHeaders();
            response.SendBody(buffer, 0, buffer.Length);
        }
        private static void Send404(IHttpResponse response, string filePath, Dictionary<string, string> additionalHeaders = null)
        {
            // The warning carries the path as requested, before any HTML encoding.
            Log.Instance.Warn("[Own web server] Datei '" + filePath + "' nicht gefunden.");
            // "{404Item}" in the page template is replaced by the HTML-encoded requested path.
            doSend404(response, Resources.File404.Replace("{404Item}", WebUtility.HtmlEncode(filePath)), additionalHeaders);
        }
        /// <summary>
        /// Handed to the HttpServer constructor so the library's own messages land in Log.Instance
        /// with a fixed prefix.
        /// </summary>
        sealed class MyLogWriter : ILogWriter
            {
            public void Write(object source, LogPrio priority, string message)
            {
                Log.Instance.Log(mapLogType(priority), "[Own web server] " + message);
            }

            /// <summary>
            /// Trace is raised to Info rather than kept at trace level; any value outside the six
            /// listed cases throws ArgumentOutOfRangeException.
            /// </summary>
            private static NLog.LogLevel mapLogType(LogPrio priority)
            {
                switch (priority)
                {
                    case LogPrio.Trace:
                        return NLog.LogLevel.Info;
                    case LogPrio.Debug:
                        return NLog.LogLevel.Debug;
                    case LogPrio.Info:
                        return NLog.LogLevel.Info;
                    case LogPrio.Warning:
                        return NLog.LogLevel.Warn;
                    case LogPrio.Error:
                        return NLog.LogLevel.Error;
                    case LogPrio.Fatal:
                        return NLog.LogLevel.Fatal;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(priority));
                }
            }
        }
        /// <summary>
        /// Sole request handler added to the server; every request, whatever its path, passes
        /// through Process.
        /// </summary>
        sealed class MyHttpModule : HttpModule
        {
            private WebServer _owner;
            /// <summary>
            /// Optional hook for proxied text responses: receives the decoded body and the media
            /// type without parameters, and returns the text to send instead.
            /// </summary>
            delegate string NeedModifyHtmlBeforeSending(string html, string contentType);

            public MyHttpModule(WebServer owner)
            {
                _owner = owner;
            }
            
            /// <summary>
            /// Serves a file from disk. filePath has already passed the base-folder check in
            /// Process; DecideFilePath may swap an .html for its .php sibling or return null, in
            /// which case the 404 page shows the path as given rather than the swapped one.
            /// </summary>
            private void CheckSendFilePath(IHttpRequest request, IHttpResponse response, string filePath, Dictionary<string, string> additionalHeaders = null)
            {
                string sFilePathOriginal = filePath;
                filePath = DecideFilePath(filePath);
                if (!string.IsNullOrEmpty(filePath))
                {
                    // A .php chosen by DecideFilePath maps to text/html here, so its contents are
                    // sent unprocessed with that type.
                    string extension = Path.GetExtension(filePath);
                    response.ContentType = AdjustExtensions(extension);
                    // The stream stays open until the last chunk is sent; opening throws if the
                    // file is gone after DecideFilePath checked it.
                    using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        response.Status = HttpStatusCode.OK;
                        AddNeverCache(response);
                        CheckAddHeaders(response, additionalHeaders);
                        // Only a method spelled exactly "Headers" gets headers with zero length
                        // and no body; every other method, POST included, receives the whole file.
                        if (request.Method != "Headers")
                        {
                            Log.Instance.Info("[Own web server] Sending file '" + filePath + "'.");
                            var length = file.Length;
                            // Length comes from the file before anything is sent, because headers
                            // must go out before sendBuffer writes body chunks.
                            response.ContentLength = length;
                            response.SendHeaders();
                            sendBuffer(response, file);
                            Log.Instance.Info("[Own web server] Sent file '" + filePath + "'.");
                        }
                        else
                        {
                            response.ContentLength = 0;
                            response.SendHeaders();
                            Log.Instance.Info("[Own web server] Not sending.");
                        }
                    }
                }
                else
                {
                    Send404(response, sFilePathOriginal);
                }
            }

            /// <summary>
            /// Proxies the request to Apache: the URL is Apache's base URL combined with this
            /// request's path and query, and status, content type, length, cookies and
            /// Content-Disposition are carried back to the client.
            /// </summary>
            private void CheckSendThroughApache(string instanceName, IHttpRequest request, IHttpResponse response,
                string filePath, NeedModifyHtmlBeforeSending needModifyHtmlBeforeSending = null,
                Dictionary<string, string> additionalHeaders = null)
            {
                Log.Instance.Info($"[Web server {instanceName}] Entering to send file '{filePath}' through Apache.");
                // Scheme, host and port of the incoming request with no trailing slash; used below
                // to rewrite Apache's base URL in modified text.
                string localBaseAddress = request.Uri.GetLeftPart(UriPartial.Authority);
                string localAdditionalUriPart = request.Uri.PathAndQuery;
                string coreBaseFullAbsoluteUrl = _owner._processor.ApacheWebServer.CoreBaseFullAbsoluteUrl;
                string sUrl = ZetaShortPaths.ZspPathHelper.CombineVirtual(coreBaseFullAbsoluteUrl, localAdditionalUriPart);
                response.Status = HttpStatusCode.OK;
                AddNeverCache(response);
                // Same literal "Headers" check as for direct files: that method gets no body and
                // Apache is not contacted.
                if (request.Method != "Headers")
                {
                    Log.Instance.Info($"[Web server {instanceName}] Sending file '{filePath}' through Apache.");
                    var sw = new Stopwatch();
                    sw.Start();
                    try
                    {
                        using (var client = new WebClient())
                        {
                            // Runs before each fetch and sits inside the try, so a WebException
                            // from it is answered by the catch below like a failed fetch.
                            _owner._processor.ApacheWebServer.CheckRunning();
                            // Looks for a request header named REMOTE_ADDR in any letter case;
                            // when present its value is copied into three client-address headers
                            // for Apache, otherwise none are set.
                            var hostHeaderName = request.Headers.AllKeys.FirstOrDefault(key => key != null && key.EqualsNoCase("REMOTE_ADDR"));
                            if (hostHeaderName != null)
                            {
                                var hostHeaderValue = request.Headers[hostHeaderName];
                                client.Headers["REMOTE_ADDR"] = hostHeaderValue;
                                client.Headers["HTTP_X_FORWARDED_FOR"] = hostHeaderValue;
                                client.Headers["X-Forwarded-For"] = hostHeaderValue;
                            }
                            // Cookies go out before the fetch and Set-Cookie values are read right
                            // after it, since WebClient.ResponseHeaders reflects the last request
                            // made by this client.
                            applyCookiesToWebClient(client, request);
                            var buffer = coreSendToApache(client, sUrl ?? string.Empty, request);
                            applyCookiesFromWebClient(client, response);
                            string sContentType = client.ResponseHeaders?[HttpResponseHeader.ContentType];
                            response.ContentType = sContentType ?? string.Empty;
                            int nSize;
                            // A missing or unparsable Content-Length leaves nSize at zero, so the
                            // body's real length is used; no header and a 512-byte buffer give
                            // 512.
                            int.TryParse(client.ResponseHeaders?[HttpResponseHeader.ContentLength], out nSize);
                            response.ContentLength = nSize <= 0 ? buffer.Length : nSize;
                            // Created here so Content-Disposition can be added even when the
                            // caller passed no headers.
                            if (additionalHeaders == null)
                            {
                                additionalHeaders = new Dictionary<string, string>();
                            }
                            // Found in any letter case and re-added under Apache's spelling of the
                            // name, so the client sees the same disposition Apache sent.
                            string sContentDisposition = client.ResponseHeaders?.Keys.Cast<string>().FirstOrDefault(key => key.EqualsNoCase("Content-Disposition"));
                            if (!string.IsNullOrEmpty(sContentDisposition))
                            {
                                additionalHeaders[sContentDisposition] = client.ResponseHeaders?[sContentDisposition] ?? string.Empty;
                            }
                            CheckAddHeaders(response, additionalHeaders);
                            // Runs only when a delegate was passed and the type starts with
                            // "text/"; otherwise Apache's bytes go out unchanged.
                            if (needModifyHtmlBeforeSending != null && sContentType != null && sContentType.StartsWithNoCase("text/"))
                            {
                                // For "text/html; charset=ISO-8859-1" the media type is
                                // "text/html" and the charset "ISO-8859-1"; without a charset
                                // parameter UTF-8 is assumed.
                                var sContentTypePart = (sContentType.Contains(';') ? sContentType.Substring(0, sContentType.IndexOf(';')) : sContentType);
                                var encodingConfigured = sContentType.ContainsNoCase("charset=") ? sContentType.Substring(sContentType.IndexOfNoCase("charset=") + "charset=".Length).Trim() : "utf-8";
                                var encoding = Encoding.GetEncoding(encodingConfigured);
                                var txtOriginal = encoding.GetString(buffer);
                                var txtModifiedForClient = needModifyHtmlBeforeSending(txtOriginal, sContentTypePart);
                                // Apache's base URL without its trailing slash is replaced
                                // everywhere by this server's base, so links in the text point
                                // back here; the length is then recomputed because re-encoding can
                                // change the byte count.
                                txtModifiedForClient = txtModifiedForClient.Replace(coreBaseFullAbsoluteUrl.TrimEnd('/'), localBaseAddress.TrimEnd('/'));
                                buffer = encoding.GetBytes(txtModifiedForClient);
                                response.ContentLength = buffer.Length;
                            }
                            response.SendHeaders();
                            response.SendBody(buffer, 0, buffer.Length);
                        }
                    }
                    catch (WebException ex)
                    {
                        // ex.Response is null when no HTTP answer arrived, such as a refused
                        // connection, and the client then gets status OK with an empty body; with
                        // an answer, Apache's status is passed on with its description as the
                        // body.
                        var httpResponse = (HttpWebResponse)ex.Response;
                        Log.Instance.Info($"[Web server {instanceName}] Core fetching from Apache resulted in error {httpResponse?.StatusCode} ('{httpResponse?.StatusDescription}') took {sw.Elapsed.TotalSeconds} seconds for URL '{sUrl}'.");
                        SendStatusCode((HttpStatusCode?)httpResponse?.StatusCode ?? HttpStatusCode.OK,
                            httpResponse?.StatusDescription, response, additionalHeaders);
                        return;
                    }
                    finally
                    {
                        // Stops the timer on every path; the error log in the catch reads it while
                        // it is still running.
                        sw.Stop();                         
                    }

                    Log.Instance.Info($"[Web server {instanceName}] Core fetching from Apache took {sw.Elapsed.TotalSeconds} seconds for URL '{sUrl}'.");
                    Log.Instance.Info($"[Web server {instanceName}] Sent file '{filePath}' through Apache '{sUrl}'.");
                }
                else
                {
                    // Headers-only path: extra headers and a zero length are sent, with no fetch.
                    CheckAddHeaders(response, additionalHeaders);
                    response.ContentLength = 0;
                    response.SendHeaders();
                    Log.Instance.Info("[Web server " + instanceName + "] Not sending through Apache.");
                }
                Log.Instance.Info($"[Web server {instanceName}] Finishing to send file '{filePath}' through Apache.");
            }

            /// <summary>
            /// Plain status response whose body is the description text; a null description gives
            /// an empty body of length zero.
            /// </summary>
            private static void SendStatusCode(HttpStatusCode statusCode, string statusDescription, IHttpResponse response, Dictionary<string, string> additionalHeaders = null)
            {
                response.ContentType = "text/html";
                response.Status = statusCode;
                AddNeverCache(response);
                CheckAddHeaders(response, additionalHeaders);
                byte[] buffer = GetBytesWithBom(statusDescription ?? string.Empty);
                response.ContentLength = buffer.Length;
                response.SendHeaders();
                response.SendBody(buffer, 0, buffer.Length);
            }

            /// <summary>
            /// Rebuilds a Cookie header from name=value pairs joined by "; ", so cookies a=1 and
            /// b=2 give "a=1; b=2"; with no cookies the header is still added, with an empty value.
            /// </summary>
            private static void applyCookiesToWebClient(WebClient client, IHttpRequest request)
            {
                client.Headers.Add(HttpRequestHeader.Cookie, string.Join("; ", request.Cookies.Select(c => c.Name + "=" + c.Value)));
            }
            /// <summary>
            /// Keeps only name and value of each Set-Cookie from Apache; attributes such as Path or
            /// Expires are dropped and each cookie is re-created with DateTime.MinValue as its
            /// expiry.
            /// </summary>
            private static void applyCookiesFromWebClient(WebClient client, IHttpResponse response)
            {
                var setCookieValues = client.ResponseHeaders?.GetValues("Set-Cookie");
                if (setCookieValues == null)
                {
                    return;
                }
                foreach (var headerValue in setCookieValues)
                {
                    if (string.IsNullOrWhiteSpace(headerValue))
                    {
                        continue;
                    }
                    // For "sid=abc; Path=/; HttpOnly" the pair is "sid=abc", giving name "sid" and
                    // value "abc"; pairs without '=' or starting with it are skipped, as are blank
                    // names.
                    var cookiePair = headerValue.IndexOf(';') >= 0 ? headerValue.Substring(0, headerValue.IndexOf(';')) : headerValue;
                    var equalsIndex = cookiePair.IndexOf('=');
                    if (equalsIndex <= 0)
                    {
                        continue;
                    }
                    var name = cookiePair.Substring(0, equalsIndex).Trim();
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }
                    var value = cookiePair.Substring(equalsIndex + 1).Trim();
                    response.Cookies.Add(new ResponseCookie(name, value, DateTime.MinValue));
                }
            }
            /// <summary>
            /// Chooses the WebClient call by method name in any case: POST uploads the request
            /// body, GET downloads, and any other method is only logged and yields an empty array,
            /// which the caller sends as an empty 200 response.
            /// </summary>
            private static byte[] coreSendToApache(WebClient client, String fullUrl, IHttpRequest request)
            {
                if (request.Method.EqualsNoCase("POST"))
                {
                    Log.Instance.Info($"Using method '{request.Method}' to call URL '{fullUrl}' from URL '{request.Uri}'.");
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Rewinds first so the whole body is copied even if the stream was read
                        // before; it is then buffered in 2048-byte chunks.
                        request.Body.Seek(0, SeekOrigin.Begin);
                        byte[] buffer = new byte[2048];
                        int bytesRead;
                        while ((bytesRead = request.Body.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            ms.Write(buffer, 0, bytesRead);
                        }
                        ms.Seek(0, SeekOrigin.Begin); // Even stream sollte beim Schreiben auf Anfang stehen https://stackoverflow.com/a/5220065
                        buffer = ms.ToArray();
                        Log.Instance.Info($"Read '{buffer.Length}' bytes for URL '{request.Uri}'. POSTing now to URL '{fullUrl}'.");
                        //Herusgefunden hier:https://stackoverflow.com/a/67308762
                        var contenttype = request.Headers.Get("Content-Type");
                        // Without a Content-Type from the client the body is posted as form data;
                        // UploadData is given the original method name.
                        contenttype = string.IsNullOrEmpty(contenttype) ? "application/x-www-form-urlencoded" : contenttype;
                        client.Headers[HttpRequestHeader.ContentType] = contenttype;
                        Log.Instance.Info($"About to POST '{buffer.Length}' bytes to URL '{fullUrl}' with content type '{contenttype}'.");
                        var result = client.UploadData(fullUrl, request.Method, buffer);
                        Log.Instance.Info($"Read '{result.Length}' bytes from POSTing to URL '{fullUrl}' with content type '{contenttype}'.");
                        return result;
                    }
                }

                if (request.Method.EqualsNoCase("GET"))
                {
                    Log.Instance.Info($"Using method '{request.Method}' to call URL '{fullUrl}' from URL '{request.Uri}'.");
                    //Herusgefunden hier:https://stackoverflow.com/a/67308762
                    var contenttype = request.Headers.Get("Content-Type");
                    // On GET the client's Content-Type is forwarded only when present.
                    if (!string.IsNullOrEmpty(contenttype))
                    {
                        client.Headers[HttpRequestHeader.ContentType] = contenttype;
                    }
                    Log.Instance.Info($"About to GET from URL '{fullUrl}' with content type '{contenttype}'.");
                    var result = client.DownloadData(fullUrl);
                    Log.Instance.Info($"Read '{result.Length}' bytes from GETing from URL '{fullUrl}' with content type '{contenttype}'.");
                    return result;
                }

                Log.Instance.Warn($"Unknown HTTP header method '{request.Method}' for URL '{fullUrl}' from URL '{request.Uri}'.");
                return Array.Empty<byte>();
            }

            /// <summary>
            /// With throttling, each chunk is half the per-second rate and each chunk gets a 500 ms
            /// slot, so about two chunks go out per second. At 100000 bytes/s chunks are 50000
            /// bytes, and if sending and reading take 120 ms the loop sleeps 380 ms. Without
            /// throttling, 8192-byte chunks go out back to back.
            /// </summary>
            private void sendBuffer(IHttpResponse response, FileStream stream)
            {
                var (bufferSize, timeout) = _owner._throttlingBytesPerSecond > 0 ? (_owner._throttlingBytesPerSecond / 2, 500) : (8192, 0);
                byte[] buffer = new byte[bufferSize];
                var bytesRead = stream.Read(buffer, 0, bufferSize);
                while (bytesRead > 0)
                {
                    var sw = new Stopwatch();
                    // The timed span covers sending this chunk and reading the next, so only what
                    // is left of the 500 ms is slept and slow sends are not delayed further.
                    sw.Start();
                    response.SendBody(buffer, 0, bytesRead);
                    bytesRead = stream.Read(buffer, 0, bufferSize);
                    sw.Stop();

                    if (_owner._throttlingBytesPerSecond > 0)
                    {
                        var nMilliseconds = sw.ElapsedMilliseconds;
                        var nTimeout = timeout - nMilliseconds;
                        if (nTimeout > 0)
                        {
                            System.Threading.Thread.Sleep((int)nTimeout);
                        }
                    }
                }
            }
            

            /// <summary>
            /// Cuts everything from the first '?', so "/a/b.html?x=1" becomes "/a/b.html"; a path
            /// without '?' comes back unchanged.
            /// </summary>
            private static string CleanUriEnd(string uri)
            {
                var pos = uri.IndexOf('?');
                if (pos < 0)
                {
                    return uri;
                }
                return uri.Substring(0, pos);
            }
            /// <summary>
            /// Resolves the URL path against the base folder, answers 404 when it falls outside,
            /// and otherwise chooses between Apache and direct file sending; it returns true on
            /// every path.
            /// </summary>
            public override bool Process(IHttpRequest request, IHttpResponse response, HttpServer.Sessions.IHttpSession session)
            {
                var uri = request.Uri;
                var baseAbsolutePath = uri.AbsolutePath;
                string filePath = ResolveUri(_owner._baseFolderPath, CleanUriEnd(baseAbsolutePath));
                if (filePath == null)
                {
                    Send404(response, CleanUriEnd(baseAbsolutePath));
                    return true;
                }
                // WantUseFor decides per resolved file path; the fixed instance name passed next
                // appears only in log lines.
                if (ApacheWebServerProcessController.WantUseFor(filePath))
                {
                    Log.Instance.Info("Sending '" + filePath + "' via Apache.");
                    CheckSendThroughApache("wellavio-ahw", request, response, filePath);
                }
                else
                {
                    Log.Instance.Info("Sending '" + filePath + "' via normal web server, i.e. NOT via Apache.");
                    CheckSendFilePath(request, response, filePath);
                }
                return true;
            }
        }
        /// <summary>
        /// https://mimesniff.spec.whatwg.org/#mime-type
        /// </summary>
        private static string AdjustExtensions(string extension)
        {
            // Null or empty extensions are returned unchanged, leaving the content type empty.
            // Otherwise the dot is stripped and case folded, so ".JPG" becomes "jpg" and maps to
            // image/jpeg, while unlisted extensions are looked up through MimeUtility.
            if (string.IsNullOrEmpty(extension))
            {
                return extension;
            }
            var ext = extension.TrimStart('.').ToLowerInvariant();
            switch (ext)
            {
                case "html":
                case "cfml":
                case "aspx":
                case "php3":
                case "php4":
                case "php5":
                case "php6":
                case "phtm":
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
                case "png":
                case "gif":
                case "bmp":
                    return "image/" + ext;
                case "jpg":
                    return "image/jpeg";
                case "swf":
                    return "application/x-shockwave-flash";
                case "svg":
                    return "image/svg+xml";
                default:
                    return MimeUtility.GetMimeMapping(ext);
            }
        }

        /// <summary>
        /// Maps a URL path onto a file path under baseFolderPath and returns null when the result
        /// lies outside it; on Windows, base C:\site and "/docs/a%20b.html" give "docs\a b.html"
        /// and then C:\site\docs\a b.html.
        /// </summary>
        private static string ResolveUri(string baseFolderPath, string uri)
        {
            // Slashes become the system's separator (backslashes on Windows) and are trimmed before
            // decoding, and trimmed again after it. This keeps the part from looking rooted, since
            // Path.Combine would otherwise drop the base folder.
            uri = uri.Replace('/', Path.DirectorySeparatorChar).Trim(Path.DirectorySeparatorChar);
            uri = WebUtility.UrlDecode(uri).Trim('\\', '/');
			var combined = Path.Combine(baseFolderPath ?? string.Empty, uri);
            // A decoded part such as "..\..\x" combines to a path above the base, which
            // IsInsideFolder rejects, so Process answers 404.
            return IsInsideFolder(baseFolderPath, combined) ? combined : null;
        }

        /// <summary>
        /// Both paths are made absolute, stripped of trailing separators and compared ignoring
        /// case. The separator appended to the base keeps sibling folders out: with base C:\site,
        /// C:\site2\x fails while C:\site\x passes. An empty base stands for the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolderPath, string path)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolderPath) ? "." : baseFolderPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return full.Equals(baseFull, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The port goes back to FreePortDetector first; _server is cleared before Stop, so a
        /// second call finds null and does nothing.
        /// </summary>
        public void Shutdown()
        {
            if (_server != null)
            {
                FreePortDetector.RemovePort(Port);
                var serverToStop = _server;
                _server = null;
                serverToStop.Stop();
            }
        }

        /// <summary>
        /// Starts the server only on the first call, on a port from FreePortDetector and the
        /// address from listenIpAddress. Every call replaces the base folder, passes it on to the
        /// Apache server and sets the throttling rate.
        /// </summary>
        public void Initialize(string baseFolderPath, int throttlingBytesPerSecond)
        {
            if (_server == null)
            {
                Port = FreePortDetector.GetFreePort();
                _server = new HttpServer.HttpServer(CreateLogWriter());
                _server.Add(CreateModule());
                _server.Start(listenIpAddress, Port);
                Log.Instance.Info("[Own web server] Started local web server for URL '{0}'.", CoreBaseFullAbsoluteUrl);
            }
            _baseFolderPath = baseFolderPath;
            _processor.ApacheWebServer.BaseFolderPath = _baseFolderPath;
            _throttlingBytesPerSecond = throttlingBytesPerSecond;
        }

        /// <summary>
        /// The IP to bind the HTTP listener to. Defaults to the IPv4 loopback address (127.0.0.1).
        /// Another address can be set by the appSetting <c>webserver.listenAddress</c>.
        /// </summary>
        private static IPAddress listenIpAddress
        {
            get
            {
                // Read afresh on each access, unlike ListenAddress; IPAddress.Parse throws
                // FormatException when the setting is not a valid address.
                var configured = ConfigurationManager.AppSettings["webserver.listenAddress"];
                return !string.IsNullOrEmpty(configured) ? IPAddress.Parse(configured) : IPAddress.Loopback;
            }
        }

        /// <summary>
        /// Built from ListenAddress, which may be a host name, not from the bound IPAddress; Port
        /// is zero until Initialize runs.
        /// </summary>
        public string CoreBaseFullAbsoluteUrl => $"http://{ListenAddress}:{Port}/";

        private int Port { get; set;  }
        private string ListenAddress
        {
            get
            {
                if (p == null)
                {
                    // Wenn webserver.listenAddress gesetzt ist, ist das die Adresse.
                    string configuredListenAddress = ConfigurationManager.AppSettings["webserver.listenAddress"];
                    if (string.IsNullOrEmpty(configuredListenAddress))
                    {
                        p = "127.0.0.1";
                        var intelligent = ConfigurationManager.AppSettings["htmlEditor.localHost.intelligent"];
                        if (string.IsNullOrEmpty(intelligent) || intelligent.EqualsNoCase("true"))
                        {
                            try
                            {
                                if (Dns.GetHostEntry("localhost").AddressList.Any(address => address.ToString() == "127.0.0.1"))
                                {
                                    p = "localhost";
                                }
                            }
                            catch (System.Net.Sockets.SocketException)
                            {
                            }
                        }
                    }
                    else
                    {
                        p = configuredListenAddress;
                    }
                }
                return p;
            }
        }
        
        /// <summary>
        /// <paramref name="filePath"/> ist zu prüfen, ob <paramref name="filePath"/> existiert, falls <paramref name="filePath"/> mit .php endet;
        /// falls .php in Web-Bearbeiten-Umgebung als Teil von <paramref name="filePath"/> übrigbleibt, als falls .html genutzt wird
        /// </summary>
        /// <param name="filePath">
        /// Dateipfad
        /// </param>
        /// <returns>
        /// falls nein <see langword="null" />
        /// falls sonst die neue gültige <paramref name="filePath"/>
        /// </returns>
        private static string DecideFilePath(string filePath)
        {
            // Empty input comes back unchanged, which the caller treats as not found. For .html
            // with a .php beside it, the .html wins only if it exists and the .php is not newer,
            // so page.html written at 10:00 and page.php at 11:00 yield page.php. Other paths are
            // returned only when the file exists.
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }
			if (filePath.EndsWithNoCase(".php"))
			{
				if (!File.Exists(filePath))
				{
					return null;
				}
				return filePath;
			}
			if (filePath.EndsWithNoCase(".html"))
            {
                var filePathAsPhp = Path.ChangeExtension(filePath, ".php");
                if (File.Exists(filePathAsPhp))
                {
                    if (File.Exists(filePath))
                    {
                        // phpTime holds the write time of the .html file; equal times favour the
                        // .html.
                        DateTime phpTime = File.GetLastWriteTime(filePath);
                        if(File.GetLastWriteTime(filePathAsPhp) <= phpTime)
                        {
                            return filePath;
                        }
                    }
                    return filePathAsPhp;
                }
                return File.Exists(filePath) ? filePath : null;
            }
			return File.Exists(filePath) ? filePath : null;
        }

        private static void AddNeverCache(IHttpResponse response)
        {
            response.AddHeader("Last-modified", DateTime.Now.AddYears(1).ToUniversalTime().ToString("r"));
            response.AddHeader("Cache-Control", "max-age=1, s-maxage=1, no-store, no-cache, must-revalidate, post-check=0, pre-check=0");
            response.AddHeader("Pragma", "no-cache");
            response.AddHeader("ETag", "\"" + Guid.NewGuid() + "\"");
            response.AddHeader("Access-Control-Allow-Origin", "*");
        }

        /// <summary>
        /// Null means no extra headers; each pair is added as given.
        /// </summary>
        private static void CheckAddHeaders(IHttpResponse response, Dictionary<string, string> additionalHeaders)
        {
            if (additionalHeaders != null)
            {
                foreach (var pair in additionalHeaders)
                {
                    response.AddHeader(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Builds a new module bound to this instance; Initialize calls it once per started server.
        /// </summary>
        private HttpModule CreateModule()
        {
            var modules = new MyHttpModule(this);
            return modules;
        }

        private ILogWriter CreateLogWriter()
        {
            var logWriter = new MyLogWriter();
            return logWriter;
        }
    }
}
