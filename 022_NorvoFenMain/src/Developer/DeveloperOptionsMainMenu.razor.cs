/*
 * Renders the developer main-menu panel as a hand-built render tree of buttons. Whenever
 * parameters are set, recalculateUpdateUI recalculates the project and caches the visibility flags
 * and the current layout name. BuildRenderTree reads only those cached fields. Simple actions are
 * handed to the host's IdleQueueProcessor as labelled lambdas that route an AppCommandTypes
 * command. Export and layout actions open modal dialogs through this.Modal. Copying or creating a
 * layout refreshes the cache, marks routing state dirty and re-renders, but only when the dialog
 * returns a non-null result. Closing is left to the parent through WantCloseMe.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Developer.ExportArticleGroup;
using NorvoFen.Main.Developer.ExportBranch;
using NorvoFen.Main.Developer.CopyLayoutToProject;
using NorvoFen.Main.Developer.CreateNewLayout;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Project.UI;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.Developer;

/// <summary>
/// Hauptmenü "Entwickler".
/// </summary>
public class DeveloperOptionsMainMenu : MainComponentRootPanelsBase
{
	#region Injections

	/// <summary>
	/// Used for project recalculation, the currently selected page in the page tree, and the main
	/// form that opens the browser tools.
	/// </summary>
	[Inject]
	private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; } = null!;

	#endregion

	#region Parameters

	[Parameter] public EventCallback WantCloseMe { get; set; }

	#endregion

	#region States

	// Menü: Branche exportieren
	private bool canExportBranch = false;
	/// <summary>
	/// True for manufacturer installations or when LayoutLocationHelper reports the current layout
	/// as local; it gates the "Layout-Ordner anzeigen" button.
	/// </summary>
	private bool canOpenLayoutFolder = false;
	/// <summary>
	/// Copied from DevToolsUIController on each recalculation; it gates the
	/// "Browser-Entwicklertools" button.
	/// </summary>
	private bool canOpenBrowserDevelopmentTools = false;
	/// <summary>
	/// Null when the project has no layout; it is then rendered as an empty &lt;em&gt; inside the
	/// copy button label.
	/// </summary>
	private string? currentLayoutName = null;

	/// <summary>
	/// Must run before rendering, because BuildRenderTree shows or hides buttons using only these
	/// cached fields. It is called from OnParametersSetAsync and again after a layout is copied or
	/// created.
	/// </summary>
	private void recalculateUpdateUI()
	{
		Context.Project.Recalculate();

		// Layout (Variante) - Name
		var webProject = MainHost.Instance.Project;
		// The layout may be null; it is still passed to IsLocalLayout, and its name is read
		// null-safely.
		var layout = webProject.GetLayout();
		this.canExportBranch = LicenseManager.Instance.IsManufacturerInstallation;
		this.canOpenLayoutFolder = LicenseManager.Instance.IsManufacturerInstallation || LayoutLocationHelper.IsLocalLayout(webProject, layout);
		this.currentLayoutName = layout?.Name;
		this.canOpenBrowserDevelopmentTools = DevToolsUIController.IsF12DevToolsEnabledIntelli;
	}

	#endregion

	#region Lifecycle

	/// <summary>
	/// The flags are recalculated before the base call, so they are already current when the
	/// component renders after parameters are set.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		// Branche exportieren, Layout-Ordner öffnen
		this.recalculateUpdateUI();

		await base.OnParametersSetAsync();
	}

	#endregion

	#region Events

	/// <summary>
	/// Raises WantCloseMe. Hiding the panel is up to the parent that handles the callback.
	/// </summary>
	private async Task CloseMe()
	{
		await this.WantCloseMe.InvokeAsync();
	}

	private void ExecuteActivateDeveloperLiveMode()
	{
		// The command is queued with a descriptive label rather than executed inside the click
		// handler. The queued lambdas below follow the same pattern.
		MainHost.Instance.IdleQueueProcessor.Add("Entwickler-Live-Modus.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.DeveloperLiveMode);
		});
	}


	private void ExecuteApplyChanges()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Vorlagen-Änderungen anwenden.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.CheckAndApplyTemplateModification);
		});
	}

	private void ExecuteShopLayoutFolderInWindowsFileExplorer()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Layout-Ordner im Windows File Explorer öffnen.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer);
		});
	}

	private void ExecuteWidgets()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Widgets-Bearbeitung.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWidgets);
		});
	}

	/// <summary>
	/// The licence is checked again here even though the button is only rendered when
	/// canExportBranch is set. Without the licence the method returns silently.
	/// </summary>
	private async Task ExecuteExportBranch()
	{
		var licensed = NorvoFen.LicensingV17.LicenseManager.Instance.IsManufacturerInstallation;
		if (!licensed)
		{
			return;
		}

		var project = MainHost.Instance.Project;
		await ExportBranchComponentHelper.ShowExportBranchComponent(this.Modal, project);
	}

	private async Task ExecuteExportDesignBlock()
	{
		// If no page is selected in the tree, GetValueOrDefault passes the default value of the id
		// type to the export dialog.
		var idPage = Context.PagesAndPreview.TreeCurrentPageId.GetValueOrDefault();
		await ExportArticleGroupComponentHelper.ShowExportArticleGroupComponent(this.Modal, MainHost.Instance.Project, idPage);
	}

	private async Task ExecuteCopyLayoutToProject()
	{
		// A null result ends the method with no refresh and no toast.
		var result = await CopyLayoutToProjectComponentHelper.ShowCopyLayoutToProjectComponent(this.Modal, MainHost.Instance.Project);
		if (result is null)
		{
			return;
		}

		// The copy can change the current layout, so the flags and layout name are recomputed.
		// Routing state is then marked dirty, and StateHasChanged is invoked on the renderer's
		// context so the button label shows the new name.
		this.recalculateUpdateUI();
		UICommandRoutingEngine.Current.NotifyStateDirty();
		await InvokeAsync(StateHasChanged);

		// Shown only after a non-null dialog result.
		Toast.ShowSuccess($"Das Layout wurde erfolgreich in das Projekt kopiert.");
	}

	private async Task ExecuteCreateNewLayout()
	{
		// Same refresh sequence as copying a layout, but without a success toast.
		var result = await CreateNewLayoutComponentHelper.ShowCreateNewLayoutComponent(this.Modal, MainHost.Instance.Project);
		if (result is null)
		{
			return;
		}

		this.recalculateUpdateUI();
		UICommandRoutingEngine.Current.NotifyStateDirty();
		await InvokeAsync(StateHasChanged);
	}

	private void ExecuteOpenDeveloperDocumentation()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Entwickler-Dokumentation öffnen.", () =>
		{
			// "devdoc" is the identifier handed to the host's online-command handling.
			MainHost.Instance.ExecuteOnlineCommand("devdoc");
		});
	}

	/// <summary>
	/// F12-Browser-Entwicklertools öffnen.
	/// </summary>
	private void ExecuteOpenBrowserDevelopmentTools()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Browser-Entwicklertools öffnen.", () =>
		{
			this.Context.MainForm.ShowDeveloperTools();
		});
	}

	#endregion

	#region Rendering

	/// <summary>
	/// Nothing is emitted while Visible is false. The sequence numbers are fixed literals per
	/// source position, which Blazor uses for diffing. Conditional buttons keep their own numbers,
	/// so the numbers of the other elements do not shift when a button is hidden.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (Visible)
		{
			// Structure: zp-settings contains the breadcrumb (close link and title) and
			// zp-content, which holds grid > column > buttons.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-settings");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "id", "zp-breadcrumb");
			builder.OpenElement(4, "div");
			if (ShowCloseButton)
			{
				builder.OpenElement(5, "a");
				builder.AddAttribute(6, "class", "zp-close");
				builder.AddAttribute(7, "data-testid", "zp-main-close");
				builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseMe));
				builder.AddMarkupContent(9, "<i class=\"bi bi-x-lg\"></i>");
				builder.CloseElement();
			}
			builder.AddMarkupContent(10, "<span>Entwickler</span>");
			// Closes the inner breadcrumb div and then zp-breadcrumb.
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "id", "zp-content");
			builder.AddAttribute(14, "class", "zp-scrollbar");
			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "zp-grid");
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "zp-column");

			builder.OpenElement(19, "a");
			builder.AddAttribute(20, "class", "btn btn-primary text-start");
			builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteActivateDeveloperLiveMode));
			builder.AddMarkupContent(22, "<i class=\"bi bi-eye\"></i>Entwickler-Live-Modus");
			builder.CloseElement();

			builder.OpenElement(24, "a");
			builder.AddAttribute(25, "class", "btn btn-primary text-start");
			builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteApplyChanges));
			builder.AddMarkupContent(27, "<i class=\"bi bi-arrow-return-right\"></i>Änderungen übernehmen");
			builder.CloseElement();

			// The three conditional buttons depend on flags set in recalculateUpdateUI.
			if (canOpenLayoutFolder)
			{
				builder.OpenElement(28, "a");
				builder.AddAttribute(29, "class", "btn btn-primary text-start");
				builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteShopLayoutFolderInWindowsFileExplorer));
				builder.AddMarkupContent(31, "<i class=\"bi bi-folder\"></i>Layout-Ordner anzeigen");
				builder.CloseElement();
			}

			builder.OpenElement(32, "a");
			builder.AddAttribute(33, "class", "btn btn-primary text-start");
			builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteWidgets));
			builder.AddMarkupContent(35, "<i class=\"bi bi-grid-1x2\"></i>Widgets");
			builder.CloseElement();

			if (canExportBranch)
			{
				builder.OpenElement(36, "a");
				builder.AddAttribute(37, "class", "btn btn-primary text-start");
				builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteExportBranch));
				builder.AddMarkupContent(39, "<i class=\"bi bi-signpost-2\"></i>Branche exportieren");
				builder.CloseElement();
			}

			builder.OpenElement(40, "a");
			builder.AddAttribute(41, "class", "btn btn-primary text-start");
			builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteExportDesignBlock));
			builder.AddMarkupContent(43, "<i class=\"bi bi-box-arrow-right\"></i>Design-Block exportieren");
			builder.CloseElement();

			builder.OpenElement(45, "a");
			builder.AddAttribute(46, "class", "btn btn-primary text-start");
			builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteCopyLayoutToProject));
			// The label is composed of markup, an <em> holding the layout name added as text
			// content (so it is encoded), and trailing plain text.
			builder.AddMarkupContent(48, "<i class=\"bi bi-layout-text-window\"></i>Layout ");
			builder.OpenElement(49, "em");
			builder.AddContent(50, currentLayoutName);
			builder.CloseElement();
			builder.AddContent(51, " in Projekt kopieren");
			builder.CloseElement();

			builder.OpenElement(53, "a");
			builder.AddAttribute(54, "class", "btn btn-primary text-start");
			builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteCreateNewLayout));
			builder.AddMarkupContent(56, "<i class=\"bi bi-\"></i>Neues Layout erstellen");
			builder.CloseElement();

			builder.OpenElement(58, "a");
			builder.AddAttribute(59, "class", "btn btn-primary text-start");
			builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOpenDeveloperDocumentation));
			builder.AddMarkupContent(61, "<i class=\"bi bi-journal-code\"></i>Entwickler-Dokumentation");
			builder.CloseElement();

			if (canOpenBrowserDevelopmentTools)
			{
				builder.OpenElement(62, "a");
				builder.AddAttribute(63, "class", "btn btn-primary text-start");
				builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOpenBrowserDevelopmentTools));
				builder.AddMarkupContent(65, "<i class=\"bi bi-tools\"></i>Browser-Entwicklertools");
				builder.CloseElement();
			}

			// Closes zp-column, zp-grid, zp-content and zp-settings, in that order.
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}

	#endregion
}
