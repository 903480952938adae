/*
 * Hands out TCP ports for the local web server, trying the configured base port shifted by the
 * number of ports already reserved and then random ports. Each candidate is checked against active
 * TCP listeners and kept in a process-wide reserved list until RemovePort releases it.
 */
using System.Configuration;
using System.Net.NetworkInformation;

namespace NorvoFen.AdHocWebserver.BL;

public static class FreePortDetector
{
    /// <summary>
    /// Holds the ports handed out by GetFreePort; IsPortFree treats them as taken even before
    /// anything listens on them.
    /// </summary>
    private static readonly List<int> ReservedPorts = [];

    public static bool IsPortFree(int port)
    {
        if (ReservedPorts.Contains(port))
        {
            return false;
        }

        var ipInfo = IPGlobalProperties.GetIPGlobalProperties();
        var tcpConnections = ipInfo.GetActiveTcpListeners();

        return tcpConnections.All(information => information.Port != port);
    }

    public static void RemovePort(int port)
    {
        ReservedPorts.Remove(port);
    }
    
    public static int GetFreePort()
    {
        var portNumberSetting = ConfigurationManager.AppSettings["webserver.listenPort"];
        int portNumber;
        
        if (int.TryParse(portNumberSetting, out portNumber) && portNumber > 0)
        {
            // Each reservation shifts the configured port: with 8080 configured and two ports
            // reserved, 8082 is tried.
            portNumber += ReservedPorts.Count;

            if (IsPortFree(portNumber))
            {
                ReservedPorts.Add(portNumber);

                return portNumber;
            }
        }

        // Try 10 times
        for (var attempt = 0 ; attempt < 10 ; attempt++)
        {
            // The upper bound is exclusive, so candidates range from 11000 to 14999.
            var randomPort = Random.Shared.Next(11000, 15000);
            if (IsPortFree(randomPort))
            {
                ReservedPorts.Add(randomPort);
                return randomPort;
            }
        }

        throw new Exception("Es kann kein freier Anschluss (Port) ermittelt werden.");
    }
}
