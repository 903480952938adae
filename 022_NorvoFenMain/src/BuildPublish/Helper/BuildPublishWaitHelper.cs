/*
 * Polls the build/publish controller every 200 ms and completes once it is idle. Cancelling the
 * token ends the wait with an OperationCanceledException from Task.Delay.
 */
namespace NorvoFen.Main.BuildPublish.Helper
{
    using System.Threading;
    using System.Threading.Tasks;

    using NorvoFen.Main.BuildPublish.StatusIndicator;

    internal static class BuildPublishWaitHelper
    {
        public static async Task WaitUntilBuildPublishFinishedAsync(CancellationToken cancellationToken = default)
        {
            while (!BuildPublishUIController.Instance.IsIdle)
            {
                await Task.Delay(200, cancellationToken);
            }
        }
    }
}
