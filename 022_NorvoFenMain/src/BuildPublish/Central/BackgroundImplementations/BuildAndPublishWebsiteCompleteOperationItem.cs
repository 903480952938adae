/*
 * Queues one combined operation that fully rebuilds the current project and then publishes it.
 * RunAsync builds the parameter objects and hands them to the performer. It then registers a
 * before-step that auto-configures both parameter objects for a rebuild and republish, and an
 * after-step that reloads external browsers and reports the publish. It sends the
 * "projectPublishing" web notification and awaits the performer. Every step is skipped quietly
 * when Performer is null.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;
using NorvoFen.Main.BuildPublish.GuiBinding;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Properties;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal class BuildAndPublishWebsiteCompleteOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Fixed ID: every instance of this class reports the same value.
	/// </summary>
	protected override string GetUniqueContentID()
	{
		return "build-publish-complete";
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
			return "Komplette Website erstellen und veröffentlichen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// Passes true where the simple variant passes the rebuild companion's flag, so every run
		// of this item builds with the rebuild-all setting on.
		MainBuildParameterInfo buildParameters =
			new MainBuildParameterInfo(actProject,
				RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All, true);
		// Initialize the publish performer's work.
		PublishParameterInfo publishParameters = 
			new PublishParameterInfo(actProject, 
				new StoreInformation(
					OutputFlavor.ProductionNormal)
			) { 
				PreAction = PublishPreActionHelper.GetPreAction()
			};

		// Parameters go in first; the callbacks are registered by the second Initialize call.
		Performer?.Initialize(buildParameters, publishParameters);

		// Initialize the performer's work.
		Performer?.Initialize(
			beforePerforming: () =>
			{
				// Configuration is left to the beforePerforming callback instead of being done
				// here, so it runs when the performer invokes it rather than when RunAsync sets
				// things up.
				buildParameters.AutoConfigureForRebuild(MainHost.Instance, 
					ProgressGuiMode.IfAvailable);

				publishParameters.AutoConfigureForRepublish(
					ListFillMode.IfDefaultHasNotBeenModifiedOrIsEmpty);
			},
			afterPerforming: () =>
			{
				// Browsers are reloaded before the publish notification is raised.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
				NorvoFen.Main.BuildPublish.Helper.PublishNotifyHelper.NotifyProjectPublished();
			}
		);

		// Sent before the performer is awaited, so listeners are told about publishing even if the
		// run later fails, is cancelled or Performer is null.
		WebNotificationsController.Instance.AsyncNotifyEvent(
			"projectPublishing",
			actProject
		);

		if (Performer != null)
		{
			// ConfigureAwait(false): nothing after the await needs the captured context.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
