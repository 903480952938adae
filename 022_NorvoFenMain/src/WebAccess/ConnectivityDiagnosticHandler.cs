/*
 * Wraps an inner HTTP handler and writes one begin line and one end or failure line per request,
 * linked by a per-request id, without changing the request, response or exception the caller sees.
 * The log delegate is only called through write, so a throwing log sink cannot break a request.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NorvoFen.Main.WebAccess;

internal sealed class ConnectivityDiagnosticHandler : DelegatingHandler
{
    private readonly Action<string> log;

    public ConnectivityDiagnosticHandler(
        HttpMessageHandler inner,
        Action<string> log)
        : base(inner)
    {
        this.log = log;
    }

    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // The "N" format gives 32 hex digits with no hyphens, which keeps the id a single token in
        // each log line.
        string id = Guid.NewGuid().ToString("N");
        long started = Stopwatch.GetTimestamp();

        write(
            $"HTTP {id} begin method={request.Method.Method}, " +
            $"endpoint={ConnectivityOptions.FormatEndpointForLog(request.RequestUri)}.");

        try
        {
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            write(
                $"HTTP {id} end status={(int)response.StatusCode}, " +
                $"elapsedMs={Stopwatch.GetElapsedTime(started).TotalMilliseconds:F0}.");

            return response;
        }
        catch (Exception ex)
        {
            write(
                $"HTTP {id} failed type={ex.GetType().Name}, " +
                $"failure={ConnectivityProbe.ClassifyFailure(ex).Failure}, " +
                $"elapsedMs={Stopwatch.GetElapsedTime(started).TotalMilliseconds:F0}.");

            // A bare throw keeps the original stack trace once the failure is logged.
            throw;
        }
    }

    private void write(string message)
    {
        try
        {
            log(message);
        }
        catch
        {
            // HTTP behavior must never be changed by log-sink failures.
        }
    }
}
