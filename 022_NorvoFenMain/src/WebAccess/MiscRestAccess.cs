using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;

namespace NorvoFen.Main.WebAccess
{
    /// <summary>
    /// The backend's "misc" REST calls (ping, UI notifications, additional client settings,
    /// freeware notices, import reports, logs): JSON posted to
    /// "&lt;backend&gt;/api/v1.0/misc/&lt;call&gt;" through the program's proxy. A failed call throws
    /// a <see cref="WebException"/> (the proxy dialog is offered on HTTP 407 where an owner is given).
    /// </summary>
    internal sealed class MiscRestAccess
    {
        private const string BackendUserName = "api-client@vendor.example";

        private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

        private static string ApiUrl => BackendHelper.BaseUrl.TrimEnd('/') + "/api";

        /// <summary>
        /// A client for the diagnostic checks: the program's proxy, 15 s timeout.
        /// </summary>
        public static HttpClient CreateDiagnosticHttpClient()
        {
            var handler = new HttpClientHandler();
            var proxy = WebServiceManager.Current.WebProxy;
            if (proxy != null)
            {
                handler.Proxy = proxy;
                handler.UseProxy = true;
            }

            return new HttpClient(handler, true) { Timeout = TimeSpan.FromSeconds(15) };
        }

        /// <summary>
        /// Authenticates at the backend and pings it, without any dialog.
        /// </summary>
        public Task<ConnectivityResult> PingDiagnosticAsync(CancellationToken cancellationToken)
        {
            return BackendConnectivityTransport.CheckAsync(
                _ => Task.FromResult(ApiUrl),
                CreateDiagnosticHttpClient,
                BackendUserName,
                LicenseManager.Instance.CurrentKey,
                cancellationToken);
        }

        public MiscPingResult Ping(Control owner, MiscPingInformation information) =>
            post<MiscPingResult>(owner, @"misc/ping", information);

        public Task<MiscPingResult> PingAsync(Control owner, MiscPingInformation information, CancellationToken cancellationToken = default) =>
            postAsync<MiscPingResult>(owner, @"misc/ping", information, cancellationToken);

        public MiscUINotificationResult QueryUINotification(MiscUINotificationInformation information) =>
            post<MiscUINotificationResult>(null, @"misc/ui-notification", information);

        public AdditionalClientSettingsResult GetAdditionalClientSettings(AdditionalClientSettingsInformation information) =>
            post<AdditionalClientSettingsResult>(null, @"misc/additional-client-settings", information);

        public FreewareVersionNotifyResult GetFreewareVersionNotify(Control owner, FreewareVersionNotifyInformation information) =>
            post<FreewareVersionNotifyResult>(owner, @"misc/freeware-version-notify", information);

        public ReportImportResult ReportImport(ReportImportInformation information) =>
            post<ReportImportResult>(null, @"misc/report-import", information);

        public Task<ReportImportResult> ReportImportAsync(Control owner, ReportImportInformation information, CancellationToken cancellationToken = default) =>
            postAsync<ReportImportResult>(owner, @"misc/report-import", information, cancellationToken);

        /// <summary>
        /// Sends a log text with its level ("info", "error", ...) to the backend.
        /// </summary>
        public Task LogAsync(string text, string level) =>
            postAsync<object>(null, @"misc/log", new { Text = text, Level = level }, CancellationToken.None);

        private static T post<T>(Control owner, string resource, object body)
        {
            T result = default;
            using var client = WebServiceManager.Current.NewWebClient();
            client.DoProxyProtect(owner ?? MainHost.GetIntelligentActiveForm(), () =>
            {
                client.Headers[HttpRequestHeader.ContentType] = @"application/json";
                var answer = client.UploadString(ApiUrl + @"/v1.0/" + resource, @"POST", JsonSerializer.Serialize(body));
                result = string.IsNullOrWhiteSpace(answer) ? default : JsonSerializer.Deserialize<T>(answer, JsonOptions);
            });
            return result;
        }

        private static async Task<T> postAsync<T>(Control owner, string resource, object body, CancellationToken cancellationToken)
        {
            T result = default;
            await ProxyProtect.DoProxyProtectAsync(owner ?? MainHost.GetIntelligentActiveForm(), async () =>
            {
                using var client = WebServiceManager.Current.NewWebClient();
                client.Headers[HttpRequestHeader.ContentType] = @"application/json";
                using var registration = cancellationToken.Register(client.CancelAsync);
                var answer = await client.UploadStringTaskAsync(ApiUrl + @"/v1.0/" + resource, @"POST", JsonSerializer.Serialize(body));
                result = string.IsNullOrWhiteSpace(answer) ? default : JsonSerializer.Deserialize<T>(answer, JsonOptions);
            });
            return result;
        }
    }
}
