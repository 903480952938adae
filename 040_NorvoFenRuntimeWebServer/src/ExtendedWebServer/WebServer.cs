using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeWebServer.ExtendedWebServer
{
    /// <summary>
    /// The base of the programs' own web servers (the preview web servers of the main program, the
    /// taskbar buddy and the scheduler, the layout preview). It listens on a free port of the
    /// loopback address; the module that a derived server creates answers the requests, mostly by
    /// mapping URL prefixes to folders and sending the files with the helpers here.
    /// </summary>
    public abstract class WebServer
    {
        private readonly object _syncRoot = new object();

        /// <summary>
        /// Null until <see cref="Initialize"/> starts the server, and again after
        /// <see cref="Uninitialize"/>.
        /// </summary>
        private HttpServer.HttpServer? _server;

        private int _port;

        protected WebServer(string instanceName)
        {
            InstanceName = instanceName;
        }

        /// <summary>
        /// The name that the server's log lines carry, e.g. "Primär" or "Layout".
        /// </summary>
        public string InstanceName { get; }

        /// <summary>
        /// The address of the server with a slash at the end, e.g. "http://127.0.0.1:12345/";
        /// null while the server does not run.
        /// </summary>
        public string? CoreBaseFullAbsoluteUrl
        {
            get
            {
                lock (_syncRoot)
                {
                    return _server == null ? null : $"http://{IPAddress.Loopback}:{_port}/";
                }
            }
        }

        /// <summary>
        /// Starts the server on a free port, if it does not run yet. A later call keeps the running
        /// server and its address.
        /// </summary>
        public void Initialize()
        {
            lock (_syncRoot)
            {
                if (_server != null)
                {
                    return;
                }

                var port = FreePortDetector.GetFreePort();
                var server = new HttpServer.HttpServer(new MyLogWriter(InstanceName));
                server.Add(CreateModule());
                try
                {
                    server.Start(IPAddress.Loopback, port);
                }
                catch
                {
                    FreePortDetector.RemovePort(port);
                    throw;
                }

                _port = port;
                _server = server;
            }

            LogAndTraceHelper.LogInfo($"[Web server {InstanceName}] Started local web server for URL „{CoreBaseFullAbsoluteUrl}“.");
        }

        /// <summary>
        /// Stops the server, if it runs, and gives its port back. The reason goes to the log.
        /// </summary>
        public virtual void Uninitialize(string reason)
        {
            HttpServer.HttpServer? server;
            int port;
            lock (_syncRoot)
            {
                server = _server;
                port = _port;
                _server = null;
            }

            if (server == null)
            {
                return;
            }

            server.Stop();
            FreePortDetector.RemovePort(port);

            LogAndTraceHelper.LogInfo($"[Web server {InstanceName}] Stopped local web server at port {port}: {reason}");
        }

        /// <summary>
        /// The module that answers the requests; called once each time the server starts.
        /// </summary>
        protected abstract HttpModule CreateModule();

        public static byte[] GetUtf8Bytes(string text)
        {
            return Encoding.UTF8.GetBytes(text ?? string.Empty);
        }

        /// <summary>
        /// Headers that keep the browser from caching: the previews change all the time.
        /// </summary>
        public static void AddNeverCache(IHttpResponse response)
        {
            response.AddHeader("Last-modified", DateTime.Now.AddYears(1).ToUniversalTime().ToString("r"));
            response.AddHeader("Cache-Control", "max-age=1, s-maxage=1, no-store, no-cache, must-revalidate, post-check=0, pre-check=0");
            response.AddHeader("Pragma", "no-cache");
            response.AddHeader("ETag", "\"" + Guid.NewGuid() + "\"");
        }

        public static void CheckAddHeaders(IHttpResponse response, Dictionary<string, string>? additionalHeaders)
        {
            if (additionalHeaders == null)
            {
                return;
            }

            foreach (var pair in additionalHeaders)
            {
                response.AddHeader(pair.Key, pair.Value);
            }
        }

        public static void SendText(IHttpResponse response, string text, HttpStatusCode statusCode)
        {
            response.ContentType = "text/plain";
            response.Status = statusCode;
            AddNeverCache(response);
            sendBody(response, GetUtf8Bytes(text));
        }

        /// <summary>
        /// Answers with the given status; the description is the body.
        /// </summary>
        public static void SendStatusCode(HttpStatusCode statusCode, string? statusDescription, string instanceName, IHttpResponse response, Dictionary<string, string>? additionalHeaders = null)
        {
            LogAndTraceHelper.LogInfo($"[Web server {instanceName}] Sending status {(int)statusCode} („{statusDescription}“).");

            response.ContentType = "text/html";
            response.Status = statusCode;
            AddNeverCache(response);
            CheckAddHeaders(response, additionalHeaders);
            sendBody(response, GetUtf8Bytes(WebUtility.HtmlEncode(statusDescription ?? string.Empty)));
        }

        /// <summary>
        /// Answers 404 with a small page that names the file that was asked for.
        /// </summary>
        public static void Send404(string instanceName, IHttpResponse response, string? filePath, Dictionary<string, string>? additionalHeaders = null)
        {
            LogCentral.SafeLogWarn($"[Web server {instanceName}] Datei „{filePath}“ nicht gefunden.");

            response.ContentType = "text/html";
            response.Status = HttpStatusCode.NotFound;
            AddNeverCache(response);
            CheckAddHeaders(response, additionalHeaders);
            var item = WebUtility.HtmlEncode(filePath ?? string.Empty);
            sendBody(response, GetUtf8Bytes($"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>404</title></head><body><h1>404 – Nicht gefunden</h1><p>{item}</p></body></html>"));
        }

        private static void sendBody(IHttpResponse response, byte[] bytes)
        {
            response.ContentLength = bytes.Length;
            response.SendHeaders();
            response.SendBody(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The URL without its query string.
        /// </summary>
        public static string CleanUriEnd(string uri)
        {
            var pos = uri.IndexOf('?');
            return pos < 0 ? uri : uri.Substring(0, pos);
        }

        /// <summary>
        /// The URL without the first of the starts that it begins with (ignoring case), e.g.
        /// "/internal-preview/a/b.html" without "/internal-preview" is "/a/b.html". A URL that begins
        /// with none of them stays as it is.
        /// </summary>
        public static string RemoveUriStart(string[] starts, string uri)
        {
            foreach (var start in starts)
            {
                if (!string.IsNullOrEmpty(start) && uri.StartsWith(start, StringComparison.OrdinalIgnoreCase))
                {
                    return uri.Substring(start.Length);
                }
            }

            return uri;
        }

        public static string RemoveUriStart(string start, string uri)
        {
            return RemoveUriStart(new[] { start }, uri);
        }

        /// <summary>
        /// The base of the derived servers' modules. A request that a derived module leaves to
        /// this base is not claimed, and the server answers it with 404.
        /// </summary>
        public class MyHttpModule : HttpModule
        {
            public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
            {
                LogAndTraceHelper.LogInfo($"No handler for URL „{request.Uri}“.");
                return false;
            }
        }

        private sealed class MyLogWriter : ILogWriter
        {
            private readonly string _instanceName;

            public MyLogWriter(string instanceName)
            {
                _instanceName = instanceName;
            }

            public void Write(object source, LogPrio priority, string message)
            {
                var text = $"[Web server {_instanceName}] {message}";
                switch (priority)
                {
                    case LogPrio.Warning:
                        LogCentral.SafeLogWarn(text);
                        break;
                    case LogPrio.Error:
                    case LogPrio.Fatal:
                        LogCentral.SafeLogError(text);
                        break;
                    case LogPrio.Trace:
                    case LogPrio.Debug:
                        // Every request would be a line.
                        break;
                    default:
                        LogAndTraceHelper.LogInfo(text);
                        break;
                }
            }
        }
    }
}
