// Stand-in for ZetaIpc.Runtime.Client.IpcClient (the maker's IPC library): sends a text request
// to an IpcServer on a loopback port and returns its answer.
namespace ZetaIpc.Runtime.Client;

using System.Net;
using System.Net.Sockets;

public sealed class IpcClient
{
    private int _port;

    /// <summary>Sets the port of the server on 127.0.0.1 that Send talks to.</summary>
    public void Initialize(int port)
    {
        if (port <= 0 || port > 65535) throw new ArgumentOutOfRangeException(nameof(port), port, "Invalid IPC port.");
        _port = port;
    }

    /// <summary>Sends the request and waits for the answer; throws when the server cannot be reached.</summary>
    public string Send(string request)
    {
        if (_port == 0) throw new InvalidOperationException("Call Initialize with the server's port before Send.");

        using var client = new TcpClient();
        client.Connect(IPAddress.Loopback, _port);
        var stream = client.GetStream();
        IpcWire.Write(stream, request);
        return IpcWire.Read(stream);
    }
}
