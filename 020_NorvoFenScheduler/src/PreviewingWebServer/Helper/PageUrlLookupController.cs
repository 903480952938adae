using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Scheduler.PreviewingWebServer.Helper;

/// <summary>
/// Looks up the pages behind preview URLs on the given thread pool. The scheduler makes it with
/// its host and asks it nothing (no task of it maps a URL back to a page).
/// </summary>
public sealed class PageUrlLookupController
{
	private readonly ThreadPoolManager _threadPoolManager;

	public PageUrlLookupController(ThreadPoolManager threadPoolManager)
	{
		_threadPoolManager = threadPoolManager;
	}
}
