using ZetaIpc.Runtime.Client;
using ZetaIpc.Runtime.Server;

namespace ZetaIpc.Tests;

/// <summary>
/// Request and answer between IpcClient and IpcServer on the loopback interface.
/// </summary>
public sealed class IpcRoundTripTests
{
    [Fact]
    public void ClientGetsTheAnswerTheHandlerSet()
    {
        var server = new IpcServer();
        server.Start(0);
        try
        {
            server.ReceivedRequest += (_, e) =>
            {
                e.Response = e.Request == "GetLoadedProjectBaseFolderPath" ? "C:\\Sites\\Ä ö\r\nx=1" : null;
                e.Handled = true;
            };

            var client = new IpcClient();
            client.Initialize(server.Port);
            Assert.Equal("C:\\Sites\\Ä ö\r\nx=1", client.Send("GetLoadedProjectBaseFolderPath"));
            // No answer set gives an empty text, which the callers read as "continue".
            Assert.Equal(string.Empty, client.Send("ShowMainWindow"));
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void SendingToAStoppedServerFails()
    {
        var server = new IpcServer();
        server.Start(0);
        var port = server.Port;
        server.Stop();

        var client = new IpcClient();
        client.Initialize(port);
        Assert.ThrowsAny<System.Net.Sockets.SocketException>(() => client.Send("ShowMainWindow"));
    }
}
