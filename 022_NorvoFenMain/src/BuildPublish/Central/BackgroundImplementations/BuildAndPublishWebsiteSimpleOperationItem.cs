/*
 * Queues an incremental build and publish of the current project. RunAsync reads and clears the
 * project's pending rebuild-all flag and uses it for the build parameters. Publishing targets the
 * ProductionNormal flavor. A before-step auto-configures the build and the publish, and an
 * after-step reloads browsers and reports the publish. The "projectPublishing" notification is
 * sent before the performer is awaited.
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

internal class BuildAndPublishWebsiteSimpleOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Fixed ID, identical for every instance.
	/// </summary>
	protected override string GetUniqueContentID()
	{
		return "build-publish-simple";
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
			return "Website erstellen und veröffentlichen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// The flag is read and reset here, before Performer is checked for null, so it is used up
		// even if no build runs. For example, a flag of true set earlier yields a rebuild-all
		// build now and false on the next run.
		MainBuildParameterInfo buildParameters =
			new MainBuildParameterInfo(actProject,
				StoreInformation.All, new RebuildCompanion(actProject)
					.GetAndResetNextBuildHasRebuildAllFlag());
		// Initialize the publish performer's work.
		PublishParameterInfo publishParameters = 
			new PublishParameterInfo(actProject, 
				new StoreInformation(
					OutputFlavor.ProductionNormal)
			) { 
				PreAction = PublishPreActionHelper.GetPreAction()
			};

		// Parameters are registered first; the callbacks follow in the second call.
		Performer?.Initialize(buildParameters, publishParameters);

		// Initialize the performer's work.
		Performer?.Initialize(
			beforePerforming: () =>
			{
				// Uses the plain build and publish configuration, where the complete variant uses
				// rebuild and republish.
				buildParameters.AutoConfigureForBuild(MainHost.Instance, 
					ProgressGuiMode.IfAvailable);
					
				// The list is filled only if its default was not modified or it is empty, so a
				// selection the user changed is kept.
				publishParameters.AutoConfigureForPublish(
					ListFillMode.IfDefaultHasNotBeenModifiedOrIsEmpty);
			},
			afterPerforming: () =>
			{
				// Browsers are reloaded, then the publish is reported.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
				NorvoFen.Main.BuildPublish.Helper.PublishNotifyHelper.NotifyProjectPublished();
			}
		);

		// Goes out before the run, even if the run later fails.
		WebNotificationsController.Instance.AsyncNotifyEvent(
			"projectPublishing",
			actProject
		);

		if (Performer != null)
		{
			// ConfigureAwait(false) drops the captured context for the rest of the method.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
