/*
 * Queues a build-only operation that always uses the rebuild-all setting. It builds with
 * StoreInformation.All, configures the parameters for a rebuild in the before-step, and reloads
 * browsers afterwards.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;
using NorvoFen.Main.BuildPublish.GuiBinding;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal class BuildWebsiteCompleteOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Same ID for every instance.
	/// </summary>
	protected override string GetUniqueContentID()
	{
		return "build-complete";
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
			return "Komplette Website erstellen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// Hard-coded true, so the stored rebuild-all flag is neither read nor reset by this item.
		MainBuildParameterInfo buildParameters =
			new MainBuildParameterInfo(actProject,
				StoreInformation.All, true);
		// Initialize the performer's work.
		Performer?.Initialize(buildParameters);

		// Initialize the performer's work.
		Performer?.Initialize(
			beforePerforming: () =>
			{
				// Rebuild configuration, unlike the AutoConfigureForBuild used by the simple
				// build.
				buildParameters.AutoConfigureForRebuild(MainHost.Instance,
					ProgressGuiMode.IfAvailable);
			},
			afterPerforming: () =>
			{
				// Browsers only; this build publishes nothing, so nothing is reported.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
			}
		);

		if (Performer != null)
		{
			// Skipped when Performer is null.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
