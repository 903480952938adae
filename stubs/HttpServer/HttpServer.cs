// Stand-in for the HttpServer library's server class (HttpServer.HttpServer): listens with
// HttpListener on one address and port and hands each request to the added modules in turn.

using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using HttpServer.HttpModules;
using HttpServer.Sessions;

namespace HttpServer;

public class HttpServer
{
    private readonly ILogWriter _logWriter;
    private readonly List<HttpModule> _modules = [];
    private HttpListener _listener;

    public HttpServer(ILogWriter logWriter)
    {
        _logWriter = logWriter;
    }

    public void Add(HttpModule module)
    {
        _modules.Add(module);
    }

    public void Start(IPAddress address, int port)
    {
        if (_listener != null)
            throw new InvalidOperationException("Server is already started.");

        var listener = new HttpListener();
        var host = address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? $"[{address}]" : address.ToString();
        listener.Prefixes.Add($"http://{host}:{port}/");
        // Requests to a loopback address may name it "localhost".
        if (IPAddress.IsLoopback(address))
            listener.Prefixes.Add($"http://localhost:{port}/");
        listener.Start();
        _listener = listener;
        write(LogPrio.Info, $"Listening on {address}:{port}.");

        new Thread(() => listen(listener)) { IsBackground = true, Name = "HttpServer " + port }.Start();
    }

    public void Stop()
    {
        var listener = _listener;
        _listener = null;
        if (listener == null)
            return;
        listener.Close();
        write(LogPrio.Info, "Stopped.");
    }

    private void listen(HttpListener listener)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception exception) when (exception is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                // Stop closes the listener, which ends the wait here.
                break;
            }
            ThreadPool.QueueUserWorkItem(_ => handle(context));
        }
    }

    private void handle(HttpListenerContext context)
    {
        var response = new HttpResponse(context.Response);
        try
        {
            var request = new HttpRequest(context.Request);
            write(LogPrio.Trace, $"{request.Method} {request.Uri}");
            var session = new MemorySession(Guid.NewGuid().ToString("N"));
            var handled = false;
            foreach (var module in _modules)
            {
                if (module.Process(request, response, session))
                {
                    handled = true;
                    break;
                }
            }
            if (!handled && !response.HeadersSent)
                sendStatus(response, HttpStatusCode.NotFound, "Not found.");
        }
        catch (Exception exception)
        {
            write(LogPrio.Error, $"Error while processing '{context.Request.Url}': {exception}");
            if (!response.HeadersSent)
                sendStatus(response, HttpStatusCode.InternalServerError, "Internal server error.");
        }
        finally
        {
            try
            {
                context.Response.Close();
            }
            catch (Exception exception) when (exception is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                // The client went away.
            }
        }
    }

    private static void sendStatus(HttpResponse response, HttpStatusCode status, string text)
    {
        var body = System.Text.Encoding.UTF8.GetBytes(text);
        response.Status = status;
        response.ContentType = "text/plain";
        response.ContentLength = body.Length;
        response.SendBody(body, 0, body.Length);
    }

    private void write(LogPrio priority, string message)
    {
        _logWriter?.Write(this, priority, message);
    }
}
