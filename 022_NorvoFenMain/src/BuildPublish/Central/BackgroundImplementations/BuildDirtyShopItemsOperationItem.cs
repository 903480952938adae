/*
 * Queues a build-only operation for the current project with no publish step. The rebuild-all flag
 * is read and cleared. The parameters are auto-configured for a normal build in the before-step,
 * and browsers are reloaded afterwards. Its run matches the simple build item; only the ID, the
 * Reason and a None progress delay differ.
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

internal class BuildDirtyShopItemsOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Fixed ID shared by every instance.
	/// </summary>
	protected override string GetUniqueContentID()
	{
		return "build-dirty-shop-items";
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
			return "Dirty Shop-Items erstellen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// Consumes the pending rebuild-all flag, even when Performer turns out to be null.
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
				// Deferred into the callback so it runs when the performer invokes it.
				buildParameters.AutoConfigureForBuild(MainHost.Instance,
					ProgressGuiMode.IfAvailable);
			},
			afterPerforming: () =>
			{
				// Nothing is published here, so the publish notification is not raised.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
			}
		);

		if (Performer != null)
		{
			// No performer, no build.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
