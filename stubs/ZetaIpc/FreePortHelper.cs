// Stand-in for ZetaIpc.Runtime.Helper.FreePortHelper (the maker's IPC library): asks the system
// for a TCP port on the loopback interface that is free right now.
namespace ZetaIpc.Runtime.Helper;

using System.Net;
using System.Net.Sockets;

public static class FreePortHelper
{
    public static int GetFreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }
        finally
        {
            listener.Stop();
        }
    }
}
