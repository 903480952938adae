// Stand-in for ZetaAsync.AsyncHelper (the maker's async library), written from its callers:
// - RunSync runs an async function (and gives its result) to its end on the calling thread. The thread gets its own
//   synchronization context whose queue it works off until the task is done, so continuations
//   come back to this thread (a UI thread stays the UI thread, and code inside that calls back
//   into the UI thread does not deadlock).
// - RunSyncFireAndForgetSimple starts an async function on the calling thread's context and
//   does not wait for it; a failure is written to the trace instead of being lost silently.
namespace ZetaAsync;

using System.Collections.Concurrent;
using System.Diagnostics;

public static class AsyncHelper
{
    /// <summary>As <see cref="RunSync(Func{Task})"/>, giving the function's result.</summary>
    public static T RunSync<T>(Func<Task<T>> func)
    {
        if (func == null) throw new ArgumentNullException(nameof(func));

        T result = default!;
        RunSync(async () => result = await func());
        return result;
    }

    public static void RunSync(Func<Task> func)
    {
        if (func == null) throw new ArgumentNullException(nameof(func));

        var previous = SynchronizationContext.Current;
        var context = new ExclusiveSynchronizationContext();
        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
            context.Post(async _ =>
            {
                try
                {
                    await func();
                }
                catch (Exception x)
                {
                    context.Error = x;
                }
                finally
                {
                    context.EndMessageLoop();
                }
            }, null);
            context.BeginMessageLoop();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }

        if (context.Error != null)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(context.Error).Throw();
        }
    }

    public static void RunSyncFireAndForgetSimple(Func<Task> func)
    {
        if (func == null) throw new ArgumentNullException(nameof(func));

        Task task;
        try
        {
            task = func();
        }
        catch (Exception x)
        {
            Trace.TraceError($"Fire-and-forget action failed: {x}");
            return;
        }

        task?.ContinueWith(
            t => Trace.TraceError($"Fire-and-forget action failed: {t.Exception?.GetBaseException()}"),
            CancellationToken.None,
            TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously,
            TaskScheduler.Default);
    }

    private sealed class ExclusiveSynchronizationContext : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object? State)> _items = new();

        public Exception? Error { get; set; }

        public override void Post(SendOrPostCallback d, object? state)
        {
            // Work posted after the loop has ended (a continuation nobody awaited) runs on the pool.
            try
            {
                _items.Add((d, state));
            }
            catch (InvalidOperationException)
            {
                ThreadPool.QueueUserWorkItem(_ => d(state));
            }
        }

        public override void Send(SendOrPostCallback d, object? state)
            => throw new NotSupportedException("Send is not supported while running synchronously.");

        public void EndMessageLoop() => _items.CompleteAdding();

        public void BeginMessageLoop()
        {
            foreach (var (callback, state) in _items.GetConsumingEnumerable())
            {
                callback(state);
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
