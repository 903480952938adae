/*
 * Queues an everyday build of the current project: it consumes the pending rebuild-all flag,
 * configures a normal build in the before-step, and reloads browsers afterwards. It differs from
 * the other build items in asking for a Short progress UI delay.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;
using NorvoFen.Main.BuildPublish.GuiBinding;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal class BuildWebsiteSimpleOperationItem
	: BuildOrPublishOperationItemBase
{
	protected override string GetUniqueContentID()
	{
		// Fixed ID for every instance.
		return "build-simple";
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
			// Short here, where most of the other items use None.
			return UIDelay.Short;
		}
	}

	public override string Reason
	{
		get
		{
			return "Website erstellen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// Reads and clears the stored flag; a set flag makes only this one build a rebuild-all.
		MainBuildParameterInfo buildParameters =
			new MainBuildParameterInfo(actProject,
				StoreInformation.All, new RebuildCompanion(actProject)
					.GetAndResetNextBuildHasRebuildAllFlag());
		// Initialize the performer's work.
		Performer?.Initialize(buildParameters);

		// Initialize the performer's work.
		Performer?.Initialize(
			beforePerforming: () =>
			{
				// Deferred so it runs when the performer starts.
				buildParameters.AutoConfigureForBuild(MainHost.Instance,
					ProgressGuiMode.IfAvailable);
			},
			afterPerforming: () =>
			{
				// Build only, so there is no publish notification.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
			}
		);

		if (Performer != null)
		{
			// Nothing happens if Performer is null.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
