/*
 * Wraps a transport delegate with a time budget, sharing of concurrent checks and result caching.
 * CheckAsync returns the cached result while it is young enough; otherwise it joins the running
 * check or starts a new one. Only the caller that creates the TaskCompletionSource launches
 * RunAsync, which runs the transport under the budget, stores the outcome and clears inFlight
 * under the same lock. Invalidate increments a generation counter, so a run started before it
 * cannot overwrite the cache when it finishes. ClassifyFailure maps exceptions to failure kinds
 * and is shared with the other connectivity classes.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace NorvoFen.Main.WebAccess
{
    internal sealed class ConnectivityProbe
    {
        /// <summary>
        /// The defaults are a 5 s budget, successes cached for 120 s and failures for 5 s. The
        /// clock is injectable, so elapsed time can be controlled from outside.
        /// </summary>
        public ConnectivityProbe(
            Func<CancellationToken, Task<ConnectivityResult>> transport,
            TimeProvider? clock = null,
            TimeSpan? budget = null,
            TimeSpan? successCacheLifetime = null,
            TimeSpan? failureCacheLifetime = null,
            Action<string>? diagnostic = null)
        {
            this.transport = transport;
            this.clock = clock ?? TimeProvider.System;
            this.budget = budget ?? TimeSpan.FromSeconds(5);
            this.successCacheLifetime = successCacheLifetime ?? TimeSpan.FromSeconds(120);
            this.failureCacheLifetime = failureCacheLifetime ?? TimeSpan.FromSeconds(5);
            this.diagnostic = diagnostic;
        }

        /// <summary>
        /// Clearing inFlight makes the next CheckAsync start a new run even while an old run goes
        /// on. The old run still completes its own waiters, but because generation has moved on, it
        /// leaves cached alone.
        /// </summary>
        public void Invalidate()
        {
            lock (sync)
            {
                cached = null;
                inFlight = null;
                generation++;
            }
            Report("Invalidated");
        }

        public Task<ConnectivityResult> CheckAsync(
            bool forceCheck = false,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            TaskCompletionSource<ConnectivityResult>? ownedOperation = null;
            Task<ConnectivityResult> result;
            long currentGeneration = 0;
            string outcome;
            lock (sync)
            {
                // The lifetime depends on the cached outcome: with the defaults, an available
                // result is reused for under 120 s and a failure for under 5 s. forceCheck skips
                // the cache but still joins a run that is already in flight.
                if (!forceCheck && cached is not null
                    && clock.GetElapsedTime(completedAt) < (cached.IsAvailable ? successCacheLifetime : failureCacheLifetime))
                {
                    result = Task.FromResult(cached);
                    outcome = "CacheHit";
                }
                else
                {
                    if (inFlight is null)
                    {
                        ownedOperation = new TaskCompletionSource<ConnectivityResult>(
                            TaskCreationOptions.RunContinuationsAsynchronously);
                        inFlight = ownedOperation.Task;
                        // The generation is captured under the lock so that RunAsync can later
                        // tell whether Invalidate ran in the meantime.
                        currentGeneration = generation;
                    }

                    result = inFlight;
                    outcome = ownedOperation is null ? "Shared" : "Fresh";
                }
            }

            if (ownedOperation is not null)
            {
                // RunAsync is started outside the lock and not awaited. It catches transport
                // exceptions itself and delivers every outcome through the completion source.
                _ = RunAsync(ownedOperation, currentGeneration);
            }

            Report(outcome);
            // The caller's token only ends this caller's wait. The shared run continues for the
            // other waiters and is limited only by the budget in RunAsync.
            return cancellationToken.CanBeCanceled ? result.WaitAsync(cancellationToken) : result;
        }

        private readonly Func<CancellationToken, Task<ConnectivityResult>> transport;
        private readonly TimeProvider clock;
        private readonly TimeSpan budget;
        private readonly TimeSpan successCacheLifetime;
        private readonly TimeSpan failureCacheLifetime;
        private readonly Action<string>? diagnostic;
        private readonly object sync = new();
        private Task<ConnectivityResult>? inFlight;
        private ConnectivityResult? cached;
        /// <summary>
        /// Holds the clock timestamp taken when cached was stored; it is only read while cached is
        /// not null.
        /// </summary>
        private long completedAt;
        private long generation;

        private async Task RunAsync(TaskCompletionSource<ConnectivityResult> completion, long currentGeneration)
        {
            using var timeout = new CancellationTokenSource(budget);
            ConnectivityResult result;
            try
            {
                // Task.Run means a transport that blocks synchronously before its first await
                // cannot hold up the budget.
                var operation = Task.Run(() => transport(timeout.Token), timeout.Token);
                try
                {
                    // WaitAsync gives up when the budget expires, even if the transport ignores
                    // its token.
                    result = await operation.WaitAsync(timeout.Token).ConfigureAwait(false);
                }
                finally
                {
                    // The continuation reads the Exception of a transport task that faults after
                    // being abandoned, so the exception is observed.
                    operation.ContinueWith(
                        t => t.Exception,
                        CancellationToken.None,
                        TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously,
                        TaskScheduler.Default);
                }
            }
            catch (OperationCanceledException)
            {
                // Every OperationCanceledException raised inside the run ends up here and is
                // reported as a budget timeout with phase "Budget".
                result = new ConnectivityResult(ConnectivityFailure.Timeout, "Budget");
                Report("BudgetExceeded");
            }
            catch (Exception exception)
            {
                result = ClassifyFailure(exception);
            }

            lock (sync)
            {
                if (generation == currentGeneration)
                {
                    cached = result;
                    completedAt = clock.GetTimestamp();
                }
                // inFlight is cleared only if it still points at this run; after Invalidate, a
                // newer run may already own it.
                if (ReferenceEquals(inFlight, completion.Task)) inFlight = null;
            }

            Report("Result: " + result.Failure);
            // The result is set after the lock is released, so waiters that resume already see the
            // updated cache.
            completion.SetResult(result);
        }

        private void Report(string message)
        {
            // Exceptions from the diagnostic callback are swallowed, so logging can never fail a
            // check.
            try { diagnostic?.Invoke(message); }
            catch { }
        }

        /// <summary>
        /// Order matters. A 407 HttpRequestException also has a non-null StatusCode, so checking
        /// proxy authentication first keeps it from becoming ServiceUnavailable. Timeouts come
        /// next. Any HTTP status, protocol error or bad JSON means the server answered, so it maps
        /// to ServiceUnavailable. Other HTTP, web and socket errors map to NetworkUnavailable, and
        /// anything else to ServiceUnavailable. The phase is always "Completed" and callers replace
        /// it.
        /// </summary>
        internal static ConnectivityResult ClassifyFailure(Exception exception)
        {
            if (exception is HttpRequestException { StatusCode: HttpStatusCode.ProxyAuthenticationRequired }
                || exception is WebException
                   {
                       Response: HttpWebResponse
                       {
                           StatusCode: HttpStatusCode.ProxyAuthenticationRequired
                       }
                   })
            {
                return new ConnectivityResult(
                    ConnectivityFailure.ProxyAuthenticationRequired, "Completed");
            }

            if (exception is TimeoutException or OperationCanceledException
                || exception is WebException { Status: WebExceptionStatus.Timeout })
            {
                return new ConnectivityResult(ConnectivityFailure.Timeout, "Completed");
            }

            if (exception is HttpRequestException { StatusCode: not null }
                || exception is WebException { Status: WebExceptionStatus.ProtocolError }
                || exception is JsonException)
            {
                return new ConnectivityResult(ConnectivityFailure.ServiceUnavailable, "Completed");
            }

            if (exception is HttpRequestException or WebException or System.Net.Sockets.SocketException)
            {
                return new ConnectivityResult(ConnectivityFailure.NetworkUnavailable, "Completed");
            }
            return new ConnectivityResult(ConnectivityFailure.ServiceUnavailable, "Completed");
        }
    }
}
