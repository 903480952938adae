/*
 * Log event data passed to the sink, reusing every logging field from its base.
 */
namespace SyvaZa.Runtime.Main
{
    public class PublishingEventSinkLogArgs : LoggingEventArgs
    {
    }
}
