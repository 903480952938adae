// Stand-in for ZetaShortPaths.ZspSimpleFileAccessProtector (the maker's path library): runs a file
// access and retries it when it fails with an I/O or access error (a file still locked by another
// process or an undisposed handle), sleeping and optionally collecting garbage between the tries.
namespace ZetaShortPaths;


public sealed class ZspSimpleFileAccessProtectorInformation
{
    public const int DefaultRetryCount = 3;
    public const int DefaultSleepDelaySeconds = 2;

    /// <summary>A new information with the default values.</summary>
    public static ZspSimpleFileAccessProtectorInformation Default => new();

    public bool Use { get; set; } = true;
    public int RetryCount { get; set; } = DefaultRetryCount;
    public int SleepDelaySeconds { get; set; } = DefaultSleepDelaySeconds;
    public bool DoGarbageCollectBeforeSleep { get; set; }

    /// <summary>Text that says what the protected action does; it goes into the trace on failures.</summary>
    public string? Info { get; set; }

    public ZspSimpleFileAccessProtectorInformation SetInfo(string? info)
    {
        Info = info;
        return this;
    }
}

public static class ZspSimpleFileAccessProtector
{
    public static void Protect(Action action, ZspSimpleFileAccessProtectorInformation? info = null)
        => Protect(new Func<object?>(() => { action(); return null; }), info);

    public static T Protect<T>(Func<T> func, ZspSimpleFileAccessProtectorInformation? info = null)
    {
        info ??= ZspSimpleFileAccessProtectorInformation.Default;
        if (!info.Use) return func();

        var tryCount = 0;
        while (true)
        {
            try
            {
                return func();
            }
            catch (Exception x) when (IsRetryable(x) && tryCount < info.RetryCount)
            {
                tryCount++;
                Trace($"{info.Info} Try {tryCount} of {info.RetryCount} failed, retrying: {x.Message}");
                if (info.DoGarbageCollectBeforeSleep) DoGarbageCollect();
                Thread.Sleep(TimeSpan.FromSeconds(info.SleepDelaySeconds));
            }
        }
    }

    public static async Task Protect(Func<Task> func, ZspSimpleFileAccessProtectorInformation? info = null)
        => await Protect(new Func<Task<object?>>(async () => { await func(); return null; }), info);

    public static async Task<T> Protect<T>(Func<Task<T>> func, ZspSimpleFileAccessProtectorInformation? info = null)
    {
        info ??= ZspSimpleFileAccessProtectorInformation.Default;
        if (!info.Use) return await func();

        var tryCount = 0;
        while (true)
        {
            try
            {
                return await func();
            }
            catch (Exception x) when (IsRetryable(x) && tryCount < info.RetryCount)
            {
                tryCount++;
                Trace($"{info.Info} Try {tryCount} of {info.RetryCount} failed, retrying: {x.Message}");
                if (info.DoGarbageCollectBeforeSleep) DoGarbageCollect();
                await Task.Delay(TimeSpan.FromSeconds(info.SleepDelaySeconds));
            }
        }
    }

    /// <summary>Collects garbage so that handles of undisposed objects (images, streams) get released.</summary>
    public static void DoGarbageCollect(bool waitForPendingFinalizers = false, bool collectAgain = false)
    {
        GC.Collect();
        if (waitForPendingFinalizers) GC.WaitForPendingFinalizers();
        if (collectAgain) GC.Collect();
    }

    private static bool IsRetryable(Exception x)
        => x is IOException && x is not FileNotFoundException && x is not DirectoryNotFoundException
           || x is UnauthorizedAccessException
           || x is System.Runtime.InteropServices.ExternalException;

    private static void Trace(string message) => System.Diagnostics.Trace.TraceWarning(message);
}
