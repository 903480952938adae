using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace NorvoFen.Main.Tools.SqlBrowserClient
{
    /// <summary>
    /// Finds the SQL Server instances in the local network: asks the SQL Server Browser services
    /// (UDP port 1434) by broadcast and collects their answers for a moment.
    /// </summary>
    public sealed class SqlBrowserClient
    {
        private const int BrowserPort = 1434;

        // CLNT_BCAST_EX: every browser that hears it answers with the list of its instances.
        private const byte ClientBroadcastEx = 0x02;

        // SVR_RESP: the answer, followed by the 16-bit length and the instance list.
        private const byte ServerResponse = 0x05;

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(1.5);

        public List<SqlInstance> GetInstances()
        {
            var result = new List<SqlInstance>();

            using var client = new UdpClient { EnableBroadcast = true };
            client.Send([ClientBroadcastEx], 1, new IPEndPoint(IPAddress.Broadcast, BrowserPort));

            var until = DateTime.UtcNow + Timeout;
            while (DateTime.UtcNow < until)
            {
                var wait = until - DateTime.UtcNow;
                var receive = client.ReceiveAsync();
                if (!receive.Wait(wait > TimeSpan.Zero ? wait : TimeSpan.Zero))
                {
                    break;
                }

                result.AddRange(Parse(receive.Result.Buffer));
            }

            return result
                .GroupBy(i => (i.MachineName.ToUpperInvariant(), (i.InstanceName ?? string.Empty).ToUpperInvariant()))
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// An answer lists its instances as "ServerName;M;InstanceName;I;IsClustered;No;Version;V;
        /// tcp;1433;np;\\M\pipe\sql\query;;" one after the other.
        /// </summary>
        internal static IEnumerable<SqlInstance> Parse(byte[] response)
        {
            if (response == null || response.Length < 3 || response[0] != ServerResponse)
            {
                yield break;
            }

            var length = Math.Min(response[1] | (response[2] << 8), response.Length - 3);
            var text = Encoding.ASCII.GetString(response, 3, length);

            foreach (var block in text.Split(new[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = block.Split(';');
                var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i + 1 < parts.Length; i += 2)
                {
                    values[parts[i]] = parts[i + 1];
                }

                values.TryGetValue("ServerName", out var machine);
                if (string.IsNullOrEmpty(machine))
                {
                    continue;
                }

                values.TryGetValue("InstanceName", out var instance);
                values.TryGetValue("IsClustered", out var clustered);
                values.TryGetValue("Version", out var version);
                values.TryGetValue("tcp", out var tcp);
                values.TryGetValue("np", out var np);

                yield return new SqlInstance(
                    machine,
                    string.Equals(instance, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase) ? string.Empty : instance,
                    string.Equals(clustered, "Yes", StringComparison.OrdinalIgnoreCase),
                    version,
                    int.TryParse(tcp, out var port) ? port : 0,
                    np);
            }
        }
    }
}
