/*
 * Queues a build that runs exactly with caller-supplied parameters. The constructor stores the
 * parameters. RunAsync passes them and a browser-reload after-step to the performer in a single
 * Initialize call, then awaits it.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal sealed class BuildWebsiteConfiguredOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Used as given; there is no before-step, so the caller must configure it completely.
	/// </summary>
	private BuildParameterInfo _buildParameters;

	public BuildWebsiteConfiguredOperationItem(
		BuildParameterInfo buildParameters)
	{
		_buildParameters = buildParameters;
	}

	protected override string GetUniqueContentID()
	{
		// Shared by every instance, regardless of the parameters held.
		return "build-configured";
	}

	protected override bool AllowDuplicatesInQueue
	{
		get
		{
			return false;
		}
	}

	public override UIDelay AllowProgressUIDelayed
	{
		get
		{
			return UIDelay.None;
		}
	}

	public override string Reason
	{
		get
		{
			return "Ausgewählte Seiten erstellen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// Initialize the performer's work.
		Performer?.Initialize(
			_buildParameters,
			afterPerforming: () =>
			{
				// The only completion step; no publish notification.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
			}
		);

		// Without a performer the method simply completes.
		if (Performer != null)
		{
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
