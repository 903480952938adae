/*
 * Queues a developer-mode build whose flavor, template copying and extra pages come from a
 * caller-supplied BuildParams. RunAsync creates the main build parameters with the chosen flavor
 * and the consumed rebuild-all flag. In the before-step it applies the developer-mode
 * configuration, optionally adds every template job and appends the requested page IDs, in that
 * order. Afterwards it reloads browsers. The extension class below supplies the developer-mode
 * configuration, which turns on both copy and non-copy jobs.
 */
using System;
using System.Collections.Generic;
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

internal class BuildWebsiteSimpleDeveloperModeOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Options are fixed at construction via init setters; PageIDsToBuild is get-only and filled
	/// through Add or a collection initializer.
	/// </summary>
	public sealed class BuildParams
	{
		/// <summary>
		/// Defaults to MicroAdjusted when the caller sets no flavor.
		/// </summary>
		public OutputFlavor OutputFlavor { get; init; } = OutputFlavor.MicroAdjusted;
		public bool CopyAllTemplateJobs { get; init; }
		/// <summary>
		/// Empty by default, which adds no page IDs.
		/// </summary>
		public List<int> PageIDsToBuild { get; } = new List<int>();

		public Action<Exception> AdditionalActionAfterFinished { get; init; }
	}

	/// <summary>
	/// Read inside the before-step, so changes to it made before the performer invokes the callback
	/// are still seen.
	/// </summary>
	private BuildParams _buildParams;

	public BuildWebsiteSimpleDeveloperModeOperationItem(
		BuildParams buildParams)
	{
		_buildParams = buildParams;
	}

	protected override string GetUniqueContentID()
	{
		return "build-website-simple-developermode";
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
			return "Website erstellen (Entwicklermodus).";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// The flavor comes from the options, and the rebuild-all flag is read and reset just as in
		// the simple build.
		MainBuildParameterInfo buildParameters =
			new MainBuildParameterInfo(actProject,
				new StoreInformation(_buildParams.OutputFlavor), new RebuildCompanion(actProject)
					.GetAndResetNextBuildHasRebuildAllFlag());
		// Initialize the performer's work.
		Performer?.Initialize(buildParameters);

		// Initialize the performer's work.
		Performer?.Initialize(
			beforePerforming: () =>
			{
				// Runs first, so the template jobs and page IDs below are added on top of this
				// configuration.
				buildParameters.AutoConfigureForDeveloperModeBuild(MainHost.Instance,
					ProgressGuiMode.IfAvailable);
				// Only when the caller asked for it.
				if (_buildParams.CopyAllTemplateJobs)
				{
					buildParameters.AddAllTemplateJobs(MainHost.Instance);
				}

				// If PageIDs is null the requested IDs are dropped silently; otherwise they are
				// appended to whatever the parameters already list.
				buildParameters.PageIDs?.AddRange(_buildParams.PageIDsToBuild);
			},
			afterPerforming: () =>
			{
				// The only step after the build.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
			}
		);

		if (Performer != null)
		{
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}

/// <summary>
/// Developer-mode setup as an extension method on MainBuildParameterInfo.
/// </summary>
internal static class MainBuildParameterInfoDeveloperModeExtensions
{
	public static void AutoConfigureForDeveloperModeBuild(
		this MainBuildParameterInfo bpi,
		RuntimeBusinessLogic.FolderStorages.IGlobalFolderEnvironment globalFolderEnvironment,
		ProgressGuiMode progressGuiMode,
		params RuntimeBusinessLogic.Webbing.PublishingSettings.FileOperationOriginalType[] originalTypes)
	{
		// Both job kinds are switched on, whatever the other arguments hold.
		bpi.WantProcessCopyJobs = true;
		bpi.WantProcessNonCopyJobs = true;
	}
}
