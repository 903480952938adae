/*
 * Builds a new protector setting on each access: enabled, with the default retry count and sleep
 * delay, and garbage collection before each sleep.
 */
using ZetaShortPaths;

namespace NorvoFen.BaseImaging.Internal;

internal static class ImplHelper
{
    public static ZspSimpleFileAccessProtectorInformation ProtectorInfo
        => new()
        {
            DoGarbageCollectBeforeSleep = true,
            RetryCount = ZspSimpleFileAccessProtectorInformation.DefaultRetryCount,
            SleepDelaySeconds = ZspSimpleFileAccessProtectorInformation.DefaultSleepDelaySeconds,
            Use = true,
        };
}
