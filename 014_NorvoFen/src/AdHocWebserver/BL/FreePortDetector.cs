/*
 * Chooses a TCP port for a local web server: first the configured base port shifted by the count
 * of ports already handed out, otherwise up to ten random candidates. Every returned port is
 * recorded, so later calls treat it as taken until RemovePort drops it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.NetworkInformation;

namespace NorvoFen.AdHocWebserver.BL
{
    public static class FreePortDetector
    {
        private static readonly Random Random = new System.Random(Guid.NewGuid().GetHashCode());

        private static readonly List<int> ReservedPorts = new List<int>();

        public static bool IsPortFree(int port)
        {
            if (ReservedPorts.Contains(port))
            {
                return false;
            }
            // A port counts as free only if it is not recorded here and no active TCP listener
            // uses it.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().All(information => information.Port != port);
        }

        public static void RemovePort(int port)
        {
            ReservedPorts.Remove(port);
        }

        public static int GetFreePort()
        {
            if (int.TryParse(ConfigurationManager.AppSettings["webserver.listenPort"], out var port) && port > 0)
            {
                // For example, base 8080 with two ports reserved tries 8082.
                port += ReservedPorts.Count;
                if (IsPortFree(port))
                {
                    ReservedPorts.Add(port);
                    return port;
                }
            }

            for (var iterator = 0; iterator < 10; iterator++)
            {
                // The upper bound is exclusive, so candidates run from 9000 to 14999.
                var randomPort = Random.Next(9000, 15000);
                if (IsPortFree(randomPort))
                {
                    ReservedPorts.Add(randomPort);
                    return randomPort;
                }
            }
            throw new Exception("Es kann kein freier Anschluss (Port) ermittelt werden.");
        }
    }
}
