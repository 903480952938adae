/*
 * Queue entry for the build/publish controller, wrapping one client that may be null.
 */
namespace NorvoFen.Main.BuildPublish.StatusIndicator
{
    using NorvoFen.Main.BuildPublish.Central;

    public class OperationItem
    {
        public INonVisualBuildPublishPerformerClient? Client { get; set; }
    }
}
