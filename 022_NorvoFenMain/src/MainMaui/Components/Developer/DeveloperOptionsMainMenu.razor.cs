/*
 * Code-behind for the developer options menu panel. Each time parameters are set, it recalculates
 * the project and refreshes the three fields the markup reads: export permission, current layout
 * name and dev-tools availability. Every Execute method queues its work on the host's idle queue
 * with a German description, so the action runs later instead of inside the click handler. Most of
 * them route through the command engine, which runs the command only if it is enabled. WantCloseMe
 * lets the parent close the panel.
 */
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using System;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Editors;
using NorvoFen.Main.MainMaui.Components.NotifyBars;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.Components.Project;
using NorvoFen.Main.Layout.Create;
using NorvoFen.Main.Layout.Copy;
using NorvoFen.Main.PageContent.Articles.Grouping;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.LicensingV17;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.CommandRouting;
// For GetLayout
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

namespace NorvoFen.Main.MainMaui.Components.Developer;

public partial class DeveloperOptionsMainMenu : MainComponentRootPanelsBase
{
	private bool canExportBranch;
	private bool canOpenBrowserDevelopmentTools;
	private string currentLayoutName;

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Raised by CloseMe; the parent decides how to close the panel.
	/// </summary>
	[Parameter] public EventCallback WantCloseMe { get; set; }

	private void recalculateUpdateUI()
	{
		// The project is recalculated before the layout is read, so the displayed name reflects
		// the current state.
		Context.Project.Recalculate();

		WebProject webProject = MainHost.Instance.Project;
		NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout = webProject.GetLayout(false);
		// Only manufacturer installations may export a branch.
		canExportBranch = LicenseManager.Instance.IsManufacturerInstallation;
		// Null when the project has no layout.
		currentLayoutName = layout?.Name;
		canOpenBrowserDevelopmentTools = DevToolsUIController.IsF12DevToolsEnabledIntelli;
	}

	/// <summary>
	/// Runs before the base call, so the fields are current before the render that follows a
	/// parameter set.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		recalculateUpdateUI();
		await base.OnParametersSetAsync();
	}

	private async Task CloseMe()
	{
		await WantCloseMe.InvokeAsync();
	}

	private void ExecuteActivateDeveloperLiveMode()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Entwickler-Live-Modus.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DeveloperLiveMode);
		});
	}

	private void ExecuteApplyChanges()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Vorlagen-Änderungen anwenden.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.CheckAndApplyTemplateModification);
		});
	}

	private void ExecuteShopLayoutFolderInWindowsFileExplorer()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Layout-Ordner im Windows File Explorer öffnen.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer);
		});
	}

	private void ExecuteWidgets()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Widgets-Bearbeitung.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWidgets);
		});
	}


	private void ExecuteExportBranch()
	{
		// The license is checked again at click time, independently of the canExportBranch value
		// the markup uses.
		if (LicenseManager.Instance.IsManufacturerInstallation)
		{
			AppHost.MainHost.Instance.IdleQueueProcessor.Add("Branche exportieren.", () =>
			{
				ExportContentController.Export(Context.MainForm);
			});
		}
	}


	private void ExecuteExportDesignBlock()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Design-Block exportieren.", () =>
		{
			// When no tree page is selected, GetValueOrDefault yields 0, and that value is passed
			// on as is.
			int pageId = Context.PagesAndPreview.TreeCurrentPageId.GetValueOrDefault();
			ArticleGroupExportController.Export(Context.MainForm, pageId);
		});
	}

	private void ExecuteCopyLayoutToProject()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Layout in Projekt kopieren.", () =>
		{
			// The success toast appears only when the copy reports true; otherwise nothing is
			// shown here.
			if (LayoutToLocalProjectCopyUIController.CopyLayoutToProject(Context.MainForm, AppHost.MainHost.Instance.Project))
			{
				Toast.ShowSuccess("Das Layout wurde erfolgreich in das Projekt kopiert.");
			}
		});
	}

	private void ExecuteCreateNewLayout()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Neues Layout erstellen.", () =>
		{
			HighLevelLayoutCreationController.CreateNewLayout(Context.MainForm);
		});
	}

	private void ExecuteOpenDeveloperDocumentation()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Entwickler-Dokumentation öffnen.", () =>
		{
			AppHost.MainHost.Instance.ExecuteOnlineCommand("devdoc");
		});
	}

	private void ExecuteOpenBrowserDevelopmentTools()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Browser-Entwicklertools öffnen.", () =>
		{
			Context.MainForm.ShowDeveloperTools();
		});
	}
}
