using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.NetworkInformation;

namespace NorvoFen.RuntimeWebServer.ExtendedWebServer
{
    /// <summary>
    /// Hands out TCP ports that nothing on this machine listens on and that this process has not
    /// handed out before. The web servers of the programs take their ports from here.
    /// </summary>
    public static class FreePortDetector
    {
        private static readonly object TypeLock = new object();
        private static readonly List<int> ReservedPorts = new List<int>();
        private static readonly Random Random = new Random();

        /// <summary>
        /// The appSetting <c>webserver.listenPort</c> names the first port to try (each port handed
        /// out moves it on by one); without it, or when that port is taken, a random port between
        /// 11000 and 14999 is tried up to ten times.
        /// </summary>
        public static int GetFreePort()
        {
            lock (TypeLock)
            {
                if (int.TryParse(ConfigurationManager.AppSettings["webserver.listenPort"], out var port) && port > 0)
                {
                    port += ReservedPorts.Count;
                    if (isPortFree(port))
                    {
                        ReservedPorts.Add(port);
                        return port;
                    }
                }

                for (var attempt = 0; attempt < 10; attempt++)
                {
                    var randomPort = Random.Next(11000, 15000);
                    if (isPortFree(randomPort))
                    {
                        ReservedPorts.Add(randomPort);
                        return randomPort;
                    }
                }
            }

            throw new Exception("Es kann kein freier Anschluss (Port) ermittelt werden.");
        }

        /// <summary>
        /// Gives a port handed out by <see cref="GetFreePort"/> back, once its server has stopped.
        /// </summary>
        public static void RemovePort(int port)
        {
            lock (TypeLock)
            {
                ReservedPorts.Remove(port);
            }
        }

        private static bool isPortFree(int port)
        {
            if (ReservedPorts.Contains(port))
            {
                return false;
            }

            // Only TCP listeners are asked, not established connections.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().All(endPoint => endPoint.Port != port);
        }
    }
}
