/*
 * Queues a build of a single page, optionally with its resources, for a chosen store flavor. The
 * caller sets Page, StoreInformation and WithResources before the item runs. RunAsync builds
 * parameters from them and only checks visibilities. It gathers the predefined dirty copy jobs
 * plus the assets the page refers to, then runs the performer with a browser reload afterwards.
 * Unlike the full builds, it peeks at the rebuild-all flag without clearing it.
 */
using System.Linq;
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
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal class GenerateCurrentPageOperationItem
	: BuildOrPublishOperationItemBase
{
	/// <summary>
	/// Write-only from outside; they are read only by this class when it builds its ID, Reason and
	/// parameters.
	/// </summary>
	public WebPage Page { private get; set; }
	public StoreInformation StoreInformation { private get; set; }
	public bool WithResources { private get; set; }

	protected override string GetUniqueContentID()
	{
		// The ID varies with the inputs, e.g. page 42, ProductionNormal, resources on gives
		// "build-current-page-42-ProductionNormal-True"; a null Page leaves the ID segment empty.
		return $"build-current-page-{Page?.ID}-{StoreInformation?.OutputFlavor}-{WithResources}";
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
			return UIDelay.Short;
		}
	}

	public override string Reason
	{
		get
		{
			// Carries the same three values as the ID, shown to the user.
			return $"Aktuelle Seite erstellen ({Page?.ID}-{StoreInformation?.OutputFlavor}-{WithResources}).";
		}
	}

	protected override async Task RunAsync(CancellationToken cancellationToken)
	{
		// The build parameters...
		WebProject actProject = MainHost.Instance.Project;
		// GetNext rather than GetAndReset: the flag is left in place, so a later full build still
		// sees it.
		MainBuildParameterInfo buildParameters =
			new MainBuildParameterInfo(actProject,
				StoreInformation, new RebuildCompanion(actProject)
					.GetNextBuildHasRebuildAllFlag());

		((INonVisualBuildPublishPerformerHost)this).Log(Resources.AdjustingVisibilities);
		// CheckingOnly mode, run after logging the visibility step.
		buildParameters
			.CheckAndSetVisibilities(CheckAndSetVisibilityMode.CheckingOnly,
				ProgressGuiMode.IfAvailable);
		// A null Page turns into page ID 0.
		buildParameters.PageID = Page?.ID ?? 0;

		// The copy list starts with the predefined dirty copy jobs for this flavor; the referred
		// assets are added below.
		buildParameters.JobsToCopy = new RenderEngineParameterInfo(actProject, 
				StoreInformation, false, null)
			.GetPredefinedDirtyCopyJobs(MainHost.Instance,
				StoreInformation)
			.ToList();
		// Non-copy jobs run only when resources were requested.
		buildParameters.WantProcessNonCopyJobs = WithResources;
		buildParameters.TreatWarningsAsErrors = false;
		buildParameters.GenerateFaviconsEtAlIfApplicable = true;
		buildParameters.GenerateWebFontFilesIfApplicable = true;
		// Asset jobs use the flavor with the OptimizedForDevelopmentNeeds bit cleared, e.g. X |
		// OptimizedForDevelopmentNeeds becomes X. If StoreInformation is null, the clone call and
		// its argument are skipped and null is passed.
		buildParameters.JobsToCopy.AddRange(new RenderEngineParameterInfo(actProject, 
				StoreInformation, false, null)
			.GetReferredAssetJobs(MainHost.Instance,
				Page,
				StoreInformation?.CloneAsOutputFlavor(
					StoreInformation.OutputFlavor & ~OutputFlavor.OptimizedForDevelopmentNeeds)
			));

		// Initialize the performer's work.
		Performer?.Initialize(buildParameters,
			afterPerforming: () =>
			{
				// The only completion step; this page build publishes nothing.
				DeveloperModeMainManager.Instance.TriggerExternalBrowsersToReload();
			}
		);

		if (Performer != null)
		{
			// Without a performer the prepared parameters go unused.
			await Performer.RunAsync(cancellationToken)
				.ConfigureAwait(false);
		}
	}
}
