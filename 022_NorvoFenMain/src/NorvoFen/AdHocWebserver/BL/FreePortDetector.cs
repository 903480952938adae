/*
 * Hands out TCP port numbers for a local web server. It first tries the configured base port
 * shifted by the number of ports already handed out, then up to ten random ports. A port counts as
 * free only when this class has not handed it out already and no active TCP listener on the
 * machine uses it. Callers give a port back with RemovePort.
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
        public static int GetFreePort()
        {
            int listenPort;
            if (int.TryParse(ConfigurationManager.AppSettings["webserver.listenPort"], out listenPort) && (listenPort > 0))
            {
                // The base port is shifted by the count of handed-out ports. For example, a
                // configured 8080 with two ports handed out tries 8082.
                listenPort += ReservedPorts.Count;
                if (IsPortFree(listenPort))
                {
                    ReservedPorts.Add(listenPort);
                    return listenPort;
                }
            }

            // Used when the setting is missing, not a positive number, or its shifted port is
            // taken. Random.Next excludes the upper bound, so ports run from 9000 to 14999.
            for (int i = 0; i < 10; i++)
            {
                var port = Random.Next(9000, 15000);
                if (IsPortFree(port))
                {
                    ReservedPorts.Add(port);
                    return port;
                }
            }

            throw new Exception("Es kann kein freier Anschluss (Port) ermittelt werden.");
        }

        public static bool IsPortFree(int port)
        {
            // never use twice
            if (ReservedPorts.Contains(port))
            {
                return false;
            }

            // Only TCP listeners are checked, so outbound connections or UDP use of the port are
            // not seen.
            var busyTcpPorts = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            return busyTcpPorts.All(information => information.Port != port);
        }

        private static readonly Random Random = new Random(Guid.NewGuid().GetHashCode());
        private static readonly List<int> ReservedPorts = new List<int>();


        public static void RemovePort(int port)
        {
            ReservedPorts.Remove(port);
        }
    }
}
