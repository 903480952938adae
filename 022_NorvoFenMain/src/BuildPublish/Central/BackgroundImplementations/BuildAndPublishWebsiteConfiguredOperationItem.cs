/*
 * Queues a build followed by a publish that uses parameter objects the caller configured in
 * advance. The constructor stores both objects. RunAsync passes them to the performer unchanged
 * and tells it to publish the jobs produced by the build. It registers only an after-step, which
 * reloads browsers and reports the publish, then notifies "projectPublishing" and awaits the
 * performer.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal sealed class BuildAndPublishWebsiteConfiguredOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Owned by the caller; no before-step auto-configures them, so they must already be complete
	/// when the item runs.
	/// </summary>
	private BuildParameterInfo _buildParameters;
	private PublishParameterInfo _publishParameters;

	public BuildAndPublishWebsiteConfiguredOperationItem(
		BuildParameterInfo buildParameters,
		PublishParameterInfo publishParameters)
	{
		_buildParameters = buildParameters;
		_publishParameters = publishParameters;
	}

	protected override string GetUniqueContentID()
	{
		// Shared by all instances, whatever parameters they carry.
		return "build-publish-configured";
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
			return "Ausgewählte Seiten erstellen und veröffentlichen.";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// Initialize the publish performer's work.

		Performer?.Initialize(
			buildParameters: _buildParameters,
			publishParameters: _publishParameters);

		// Set after the parameters are handed over, and only when a performer exists.
		if (Performer != null)
		{
			Performer.UseBuiltPublishJobsForBuildAndPublish = true;
		}

		// Initialize the performer's work.
		Performer?.Initialize(
			afterPerforming: () =>
			{
				// Same completion steps as the other build-and-publish items.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
				NorvoFen.Main.BuildPublish.Helper.PublishNotifyHelper.NotifyProjectPublished();
			}
		);

		// Raised whether or not Performer is null.
		WebNotificationsController.Instance.AsyncNotifyEvent(
			"projectPublishing",
			actProject
		);

		if (Performer != null)
		{
			// Performer may be null; in that case the method completes without building.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
