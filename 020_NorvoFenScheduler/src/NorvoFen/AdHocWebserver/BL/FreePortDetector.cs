/*
 * Hands out TCP ports for local web servers and records each one in a static list, so later calls
 * in the same process skip it until RemovePort releases it. A configured port is tried first, then
 * random ones.
 */
using System.Configuration;
using System.Net.NetworkInformation;

namespace NorvoFen.AdHocWebserver.BL
{
  public static class FreePortDetector
  {
    public static bool IsPortFree(
      int port)
    {
      // A port is free only if this class has not reserved it and no active TCP listener on the
      // machine uses it.
      return !ReservedPorts.Contains(port)
             && IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().All(
               information => information.Port != port);
    }

    public static void RemovePort(int port)
    {
      // Shrinking the list also lowers the offset GetFreePort adds to the configured port.
      ReservedPorts.Remove(port);
    }

    private static readonly List<int> ReservedPorts = [];

    /// <summary>
    ///   Ermittelt einen freien Anschluss (Port).
    /// </summary>
    public static int GetFreePort()
    {
      // Verwende als erstes den gespeicherten Port
      if (int.TryParse(ConfigurationManager.AppSettings["webserver.listenPort"], out var initialPort)
          && initialPort > 0)
      {
        // Offsets by the number of reservations, e.g. configured 8080 with two ports reserved
        // tries 8082.
        initialPort += ReservedPorts.Count;
        if (IsPortFree(initialPort))
        {
          ReservedPorts.Add(initialPort);
          return initialPort;
        }
      }

      // Ermittle zufallsbasiert einen freien Port
      for (var iLoop = 0; iLoop < 10; iLoop++)
      {
        // The upper bound is exclusive, so candidates run from 11000 to 14999; after ten misses
        // the method throws.
        var port = Random.Shared.Next(11000, 15000);
        if (IsPortFree(port))
        {
          ReservedPorts.Add(port);
          return port;
        }
      }

      throw new Exception("Es kann kein freier Anschluss (Port) ermittelt werden.");
    }
  }
}
