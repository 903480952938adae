namespace NorvoFen.Scheduler.PreviewingWebServer.ApacheWebServer;

/// <summary>
/// The scheduler's handle on an Apache web server for the PHP pages of a preview. The scheduler
/// starts none (none of its tasks previews PHP pages), so it has no address: its preview URLs are
/// empty.
/// </summary>
public sealed class ApacheWebServerProcessController
{
	public string InternalPreviewBaseFullAbsoluteUrl => string.Empty;

	public string ExternalPreviewBaseFullAbsoluteUrl => string.Empty;
}
