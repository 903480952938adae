// Stand-in for ZetaIpc.Runtime.Server.IpcServer (the maker's IPC library): listens on a loopback
// TCP port, raises ReceivedRequest for each text request on a pool thread and sends back the
// Response the handler set (an empty text when no handler answered).
namespace ZetaIpc.Runtime.Server;

using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

public sealed class ReceivedRequestEventArgs : EventArgs
{
    public ReceivedRequestEventArgs(string request) => Request = request;

    public string Request { get; }

    public string? Response { get; set; }

    public bool Handled { get; set; }
}

public sealed class IpcServer : IDisposable
{
    private TcpListener? _listener;

    public event EventHandler<ReceivedRequestEventArgs>? ReceivedRequest;

    /// <summary>The port listened on; with Start(0) the one the system chose.</summary>
    public int Port { get; private set; }

    /// <summary>Starts listening on 127.0.0.1 at the given port; 0 picks a free port.</summary>
    public void Start(int port)
    {
        if (_listener != null) throw new InvalidOperationException("The IPC server is already started.");

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _listener = listener;
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;

        var thread = new Thread(() => acceptLoop(listener)) { IsBackground = true, Name = $"IpcServer:{Port}" };
        thread.Start();
    }

    public void Stop()
    {
        var listener = _listener;
        _listener = null;
        listener?.Stop();
    }

    public void Dispose() => Stop();

    private void acceptLoop(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception) when (_listener != listener)
            {
                return; // stopped
            }
            catch (SocketException x)
            {
                Trace.TraceWarning($"IPC server at port {Port}: accept failed: {x.Message}");
                continue;
            }

            ThreadPool.QueueUserWorkItem(_ => handle(client));
        }
    }

    private void handle(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                var e = new ReceivedRequestEventArgs(IpcWire.Read(stream));
                try
                {
                    ReceivedRequest?.Invoke(this, e);
                }
                catch (Exception x)
                {
                    Trace.TraceError($"IPC server at port {Port}: handler failed: {x}");
                }

                IpcWire.Write(stream, e.Response);
            }
            catch (Exception x)
            {
                Trace.TraceWarning($"IPC server at port {Port}: connection failed: {x.Message}");
            }
        }
    }
}
