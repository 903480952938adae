/*
 * Renders the main window's page sidebar as a Blazor component. It shows a project-name header
 * with an optional project-folder context menu, an embedded PageTree component, and a link for
 * adding a top-level page. Most actions are either forwarded to the captured PageTree reference or
 * handed to add, edit, paste and import controllers, and several of those are queued on the host's
 * IdleQueueProcessor instead of running inline. Context.PagesAndPreview.DidEverFillTree tracks
 * whether the tree needs filling: Fill sets it, Clear and hiding reset it, and SetVisible checks
 * it when the sidebar is shown. The component registers itself with UICommandRoutingEngine on
 * initialization and removes itself on dispose, but both of its command callbacks just return
 * ContinueRouting.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Add;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Edit;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Paste;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Import;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.Utils;
using NorvoFen.Main.MainMaui.ViewModelHelpers;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Clipboard;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using static NorvoFen.RuntimeBusinessLogic.Modfications.Producing.Files.WriterConfigurationSetting;
using NorvoFen.Main.ProcessingControl;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;

namespace NorvoFen.Main.MainMaui.Components.Pages;


/// <summary>
/// Seitenleiste.
/// </summary>
public class PagesSidebar: MainComponentChildPanelsBase, IUICommandRoutingTarget, IUpdateUI, IDisposable, IAsyncDisposable
{
	#region Felder

	/// <summary>
	/// Assigned by the component reference capture in BuildRenderTree, so it is null until the
	/// first render; most members guard it with ?. or a null check.
	/// </summary>
	private PageTree pageTree;
	private Control _observableControl;
	/// <summary>
	/// Captured from the rendered DxContextMenu; OnProjectFolderContextMenu opens it only once this
	/// reference exists.
	/// </summary>
	private DxContextMenu contextMenuProjectFolder;

	/// <summary>
	/// Drives the Visible attribute of the "Einfügen" menu item and is recomputed by
	/// recalculateUpdateUI each time the project folder menu is requested.
	/// </summary>
	private bool canPasteToProjectFolder;
	private bool canImportWebsiteAsNewProjectFolder;
	/// <summary>
	/// True when the project has zero or one project folders; Fill computes it, and BuildRenderTree
	/// shows the header menu icon only when it is set.
	/// </summary>
	private bool hasSimplePageTreeMode;
	#endregion


	#region Ereignisse

	/// <summary>
	/// Wird ausgelöst, wenn der Inhalt in der Vorschau im Bearbeitungsmodus angezeigt wird.
	/// </summary>
	[Parameter]
	public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingNow { get; set; }

	/// <summary>
	/// Wird ausgelöst, wenn der Inhalt in der Vorschau im Bearbeitungsmodus angezeigt wird.
	/// </summary>
	[Parameter]
	public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingAferLoadContent { get; set; }

	/// <summary>
	/// Wird ausgelöst, wenn die Seiten im Baum selektiert wurde.
	/// </summary>
	[Parameter]
	public EventCallback<PageTreeSelectedPageChangedEventArgs> SelectedPageChanged { get; set; }

	#endregion

	#region Kontext

	/// <summary>
	/// Injected main window context that supplies the main form for UI-thread calls, the
	/// communication hub, and the PagesAndPreview state shared with other components.
	/// </summary>
	[Inject]
	private MainFormContext Context { get; set; }

	#endregion

	/// <summary>
	/// Refreshes the two visibility flags for the project folder menu; the import entry needs both
	/// a loaded project and the licensed feature.
	/// </summary>
	private void recalculateUpdateUI()
	{
		// The clipboard is queried through the main form's UI thread and the call blocks, so the
		// flag is already set when the menu is shown afterwards.
		FormHelper.InvokeBlockingOnUiThread(Context.MainForm, () =>
		{
			canPasteToProjectFolder = ProducerClipboard.IsPageOnClipboard;
		});

		canImportWebsiteAsNewProjectFolder = MainHost.Instance.Project.IsLoaded && LicenseManager.Instance.HasFeature(FeatureTypes.CreateProjectFolderFromExternalWebsite);
	}

	/// <summary>
	/// The sidebar starts out visible.
	/// </summary>
	protected override bool InitialVisible => true;

	/// <summary>
	/// Methode mit initiale Elementzugriffe.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		// Makes this instance a command routing target; doDispose removes it again.
		UICommandRoutingEngine.Current.AddTarget(this);

		// Lets other parts ask, through Context.Communication, for the selected web page ID or
		// project folder ID as seen by this tree.
		Context.Communication.CheckBindGetPageTreeSelectedPageID(OnGetPageTreeSelectedPageID);
		Context.Communication.CheckBindGetPageTreeSelectedProjectFolderID(OnGetPageTreeSelectedProjectFolderID);
	}

	/// <summary>
	/// Gibt die ID der aktuell in der AST ausgewählten Seite zurück. Wenn keine Seite ausgewählt ist, wird null zurückgegeben.
	/// </summary>
	private int? OnGetPageTreeSelectedPageID()
	{
		var page = pageTree?.GetCurrentlySelectedPage();
		// A missing tree or an empty selection gives a null type, which also fails this
		// comparison; so no tree, no selection and a selected project folder all return null.
		if (page?.Type != PageType.WebPage)
		{
			// Keine Webseite
			return null;
		}

		return page?.Id;
	}

	/// <summary>
	/// Gibt die ID des aktuell in der AST ausgewählten Projektordners zurück. Wenn kein Projektordner ausgewählt ist, wird null zurückgegeben.
	/// </summary>
	private int? OnGetPageTreeSelectedProjectFolderID()
	{
		var page = pageTree?.GetCurrentlySelectedPage();
		// Mirror of the web page query: a selected web page, no selection or no tree all yield
		// null here.
		if (page?.Type != PageType.ProjectFolder)
		{
			// Kein Projektordner
			return null;
		}

		return page?.Id;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
	}
	/// <summary>
	/// Reads the shared tree-filled flag from Context.PagesAndPreview.
	/// </summary>
	private bool isFilled => Context.PagesAndPreview.IsTreeFilled;

	public async Task Fill()
	{
		// Without a loaded project nothing changes, and DidEverFillTree keeps its previous value.
		if (MainHost.Instance.Project.IsLoaded == false)
		{
			return;
		}

		// Setting the flag first means a later SetVisible(true) only refills when the tree itself
		// reports NeedFill.
		Context.PagesAndPreview.DidEverFillTree = true;
		Context.PagesAndPreview.ProjectName = MainHost.Instance.Project.SettingsGeneral.Title;
		// Re-renders so the header shows the new project title; InvokeAsync runs StateHasChanged
		// on the component's dispatcher.
		await this.InvokeAsync(() => StateHasChanged());

		// Example: one project folder gives a count of 1, so the header menu icon appears; with
		// two folders it is hidden and the tree is used instead.
		hasSimplePageTreeMode = MainHost.Instance.Project.PageManager.GetAllProjectFolderIDs().Count <= 1;

		if (pageTree != null)
		{
			// The tree loading itself is left to PageTree; before the first render, only the
			// shared state above is updated.
			await pageTree.CheckFill();
		}
	}

	public async Task Clear()
	{
		// Resetting the flag makes the next SetVisible(true) call Fill again. pageTree is
		// dereferenced without a check, so the tree must already have been rendered.
		Context.PagesAndPreview.DidEverFillTree = false;
		await pageTree.Clear();
	}

	public override async Task<bool> SetVisible(bool visible, bool callStateHasChanged = true)
	{
		var result = await base.SetVisible(visible, callStateHasChanged);

		if (visible)
		{
			// Ist sichtbar -> Füllen, wenn notwendig.
			if (Context.PagesAndPreview.DidEverFillTree == false || pageTree.NeedFill)
			{
				await Fill();
			}
		}

		if (!visible)
		{
			// Für das nächste mal anzeigen merken, dass irgenwann einmal nicht mehr sichbtbar war und daher nochmal füllen notwendig ist.
			Context.PagesAndPreview.DidEverFillTree = false;
		}

		return result;
	}

	private async Task OnNewChildPageClicked(PageTreeNewChildPageClickedEventArgs e)
	{
		// Works from the tree's current selection rather than from e; nothing happens when there
		// is no selection or no tree.
		var node = pageTree?.CurrentlySelectedTreeNode;
		var page = pageTree?.GetCurrentlySelectedPage();
		if (node != null && page != null)
		{
			// A project folder receives a new top-level page by its ID, while a web page receives
			// a child page; both run directly rather than through the idle queue.
			if (page.IsProjectFolder)
			{
				// Projektordner
				MainMauiTreeAddPageController controller = new MainMauiTreeAddPageController(pageTree, modal: Modal);
				await controller.AddPageToProjectFolderNew(page.Id);
			}
			else
			{
				// Webseite
				MainMauiTreeAddPageController controller = new MainMauiTreeAddPageController(pageTree, modal: Modal);
				await controller.AddPageToPageNew(page);
			}
		}

		await Task.CompletedTask;
	}

	private async Task OnPagePropertiesClicked(PageTreePropertiesClickedEventArgs e)
	{
		if (e.Page.IsProjectFolder)
		{
			// The edit is queued on the idle queue with a descriptive label, so this handler
			// returns without waiting for the edit to finish.
			MainHost.Instance.IdleQueueProcessor.AddAsync($"Projektordner #{e.Page.Id} '{e.Page.VisualNameForTreeNode}' bearbeiten.", async () =>
			{
				MainMauiTreeEditProjectFolderController controller = new MainMauiTreeEditProjectFolderController(pageTree, modal: Modal);
				await controller.EditProjectFolder(e);
			});
		}
		else
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync($"Seite #{e.Page.Id} '{e.Page.VisualNameForTreeNode}' bearbeiten.", async () =>
			{
				MainMauiTreeEditPageController controller = new MainMauiTreeEditPageController(pageTree, modal: Modal);
				await controller.EditPage(e);
			});
		}

		await Task.CompletedTask;
	}

	private async Task OnNewRootPage()
	{
		var node = pageTree?.CurrentlySelectedTreeNode;

		// Walks up to the top-level node of the selection, because the target must be a project
		// folder.
		while (node?.Parent != null)
		{
			node = node.Parent;
		}

		var vm = (node?.DataItem as WebPageCompactViewModel);
		// Example: if the root node is project folder 5, the ID is 5; if it is a page with
		// ProjectFolderId 7, the ID is 7; with no selection it is 0.
		int rootFolderPageID = vm?.IsProjectFolder == true ? vm.Id : vm?.ProjectFolderId ?? 0;

		if(rootFolderPageID <= 0)
		{
			// Aktuell ist kein root-Element ausgewählt

			// -> Ersten Projektordner holen
			var webProject = MainHost.Instance.Project;
			// Falls back to the first project folder; with no project folders the ID stays 0 and
			// no page is added.
			var projectFolder = webProject.PageManager.GetFirstProjectFolder();
			rootFolderPageID = projectFolder?.ID ?? 0;
		}

		if (rootFolderPageID > 0)
		{
			// Im Projektordner -> Root Seite hinzufügen
			MainMauiTreeAddPageController controller = new MainMauiTreeAddPageController(pageTree, modal: Modal);
			await controller.AddPageToProjectFolderNew(rootFolderPageID);
		}

		await Task.CompletedTask;
	}
	private async Task OnProjectFolderProperties()
	{
		var wp = MainHost.Instance.Project;
		// Always edits the first project folder regardless of the tree selection, which matches
		// the header menu being offered only when the project has one folder or fewer.
		var pf = wp.PageManager.GetFirstProjectFolder();
		if (pf != null)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync($"Projektordner #{pf.ID} bearbeiten.", async () =>
			{
				var projektOrdner = pf.Transform();
				// The folder is converted with Transform so it can be passed to the edit
				// controller in the same event args type that the tree uses.
				var args = new PageTreePropertiesClickedEventArgs(projektOrdner,null);

				MainMauiTreeEditProjectFolderController controller = new MainMauiTreeEditProjectFolderController(pageTree, modal: Modal);
				await controller.EditProjectFolder(args);
			});
		}
		await Task.CompletedTask;

	}

	private void OnPasteToProjectFolder()
	{
		// Pasting is queued synchronously on the idle queue and uses the Context for clipboard
		// access.
		MainHost.Instance.IdleQueueProcessor.Add("Seite aus Zwischenablage zu Projektordner einfügen.", () => {
			MainMauiTreePastePageController controller = new MainMauiTreePastePageController(Context, pageTree);
			controller.PastePage(true);
		});
	}

	private void OnMoveReorderPages()
	{
		// Runs immediately on the tree without queuing, and does nothing before the tree exists.
		pageTree?.DoReorderPages();
	}

	private void OnAddNewProjectFolder()
	{
		// Adding a project folder is queued, so the new folder appears only after the idle queue
		// processes it.
		MainHost.Instance.IdleQueueProcessor.AddAsync("Neuen Projektordner hinzufügen.", async () => {
			MainMauiTreeAddProjectFolderController controller = new MainMauiTreeAddProjectFolderController(pageTree, modal: Modal);
			await controller.AddProjectFolderToWebProject();
		});
	}

	private async Task OnImportWebsiteAsNewProjectFolder()
	{
		// Imports pages from another web project as a new folder; the handler returns as soon as
		// the work is queued.
		MainHost.Instance.IdleQueueProcessor.AddAsync("Projekt in Baum als neuer Projektordner importieren.", async () => {
			MainMauiTreeImportPagesController controller = new MainMauiTreeImportPagesController(Context, pageTree);
			await controller.ImportPagesFromWebProject();
		});
		await Task.CompletedTask;
	}

	private async Task OnSelectedPageChanged(PageTreeSelectedPageChangedEventArgs e)
	{
		// Passes the tree's selection change straight to the parent's callback.
		await this.SelectedPageChanged.InvokeAsync(e);
	}

	/// <summary>
	/// No WinForms control is attached to this routing target.
	/// </summary>
	Control IUICommandRoutingTarget.ObservableControl => null;

	UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
	{
		// Never decides a command's enabled state and always lets routing continue to other
		// targets.
		return UICommandResultInformation.ContinueRouting;
	}

	UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
	{
		// Handles no commands; ContinueRouting passes every command on.
		return UICommandResultInformation.ContinueRouting;
	}

	bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

	/// <summary>
	/// The update-UI hooks from both interfaces are intentionally empty for this component.
	/// </summary>
	void IUICommandRoutingTarget.DoUpdateUI(UpdateUIInformation information)
	{
	}

	void IUpdateUI.PerformUpdateUI(object userState)
	{
	}

	void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
	{
	}
	void IUICommandRoutingTarget.PerformUpdateUI(object userState)
	{
	}


	public void Dispose()
	{
		// Both dispose paths share doDispose, so the routing target is removed whichever one the
		// framework calls.
		doDispose();
	}

	public async ValueTask DisposeAsync()
	{
		this.doDispose();
		await ValueTask.CompletedTask;
	}

	private void doDispose()
	{
		UICommandRoutingEngine.Current.RemoveTarget(this);
	}

	#region Extensions

	public async Task Goto(GotoSelectInfo gotoSelectInfo)
	{
		// Like the other tree helpers below, this does nothing before the tree has been rendered.
		if (pageTree != null)
		{
			await pageTree.Goto(gotoSelectInfo);
		}
	}

	public WebPageCompactViewModel GetCurrentlySelectedPage()
	{
		return pageTree?.GetCurrentlySelectedPage();
	}

	public void CheckSync(string url, string? frame, bool? needFollowLinksIntoTree)
	{
		if (pageTree != null)
		{
			// Forwards the browser URL and frame so the tree can align its selection with the
			// preview.
			pageTree.CheckSync(url, frame, needFollowLinksIntoTree);
		}
	}

	public async Task RefreshNodeData(int? pageId)
	{
		if (pageTree != null)
		{
			await pageTree.RefreshNodeData(pageId);
		}
	}

	#endregion

	private async Task OnProjectFolderContextMenu(MouseEventArgs e)
	{
		// Refreshes the paste and import flags right before the menu is shown.
		recalculateUpdateUI();

		if (contextMenuProjectFolder != null)
		{
			await contextMenuProjectFolder.ShowAsync(e);
		}
	}

	private async Task OnNeedSelectInInlineEditingNow(PageTreeNeedSelectContentInInlineEditingEventArgs e)
	{
		await NeedSelectInInlineEditingNow.InvokeAsync(e);
	}

	private async Task OnNeedSelectInInlineEditingAferLoadContent(PageTreeNeedSelectContentInInlineEditingEventArgs e)
	{
		await NeedSelectInInlineEditingAferLoadContent.InvokeAsync(e);
	}

	#region Darstellung

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Sequence numbers are fixed constants as Blazor's diffing requires, so they must stay
		// unique and unchanged when elements are added.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-pages");
		builder.AddAttribute(2, "class", VisibilityCssClass);

		// Kontextmenü des Projektordners
		builder.OpenComponent<DxContextMenu>(3);
		builder.AddAttribute(4, "Items", (RenderFragment)buildProjectFolderMenuItems);
		// Captures the menu instance so OnProjectFolderContextMenu can open it at the mouse
		// position.
		builder.AddComponentReferenceCapture(5, value => contextMenuProjectFolder = (DxContextMenu)value);
		builder.CloseComponent();

		// Projektname
		builder.OpenElement(6, "div");
		builder.AddAttribute(7, "id", "zp-name");
		builder.OpenElement(8, "span");
		builder.AddAttribute(9, "class", "zp-project-name");
		builder.AddContent(10, Context.PagesAndPreview.ProjectName);
		builder.CloseElement();
		// The menu icon shows only in simple mode, when the project has one project folder or
		// fewer.
		if (hasSimplePageTreeMode)
		{
			builder.OpenElement(11, "span");
			builder.AddAttribute(12, "class", "zp-project-name-menu");
			builder.OpenElement(13, "i");
			builder.AddAttribute(14, "class", "bi bi-list");
			builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnProjectFolderContextMenu));
			builder.CloseElement();
			builder.CloseElement();
		}
		builder.CloseElement();

		// Seitenbaum
		builder.OpenElement(16, "div");
		builder.AddAttribute(17, "id", "zp-page-tree");
		builder.OpenComponent<PageTree>(18);
		builder.AddAttribute(19, "NeedSelectInInlineEditingNow", EventCallback.Factory.Create<PageTreeNeedSelectContentInInlineEditingEventArgs>(this, OnNeedSelectInInlineEditingNow));
		builder.AddAttribute(20, "NeedSelectInInlineEditingAferLoadContent", EventCallback.Factory.Create<PageTreeNeedSelectContentInInlineEditingEventArgs>(this, OnNeedSelectInInlineEditingAferLoadContent));
		builder.AddAttribute(21, "SelectedPageChanged", EventCallback.Factory.Create<PageTreeSelectedPageChangedEventArgs>(this, OnSelectedPageChanged));
		builder.AddAttribute(22, "NewChildPageClicked", EventCallback.Factory.Create<PageTreeNewChildPageClickedEventArgs>(this, OnNewChildPageClicked));
		builder.AddAttribute(23, "PropertiesClicked", EventCallback.Factory.Create<PageTreePropertiesClickedEventArgs>(this, OnPagePropertiesClicked));
		// This capture is the only place pageTree gets assigned.
		builder.AddComponentReferenceCapture(24, value => pageTree = (PageTree)value);
		builder.CloseComponent();
		builder.CloseElement();

		// Neue Seite
		builder.OpenElement(25, "div");
		builder.AddAttribute(26, "id", "zp-new-page");
		builder.OpenElement(27, "a");
		builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnNewRootPage));
		// Prevents the anchor's default navigation so only OnNewRootPage runs.
		builder.AddEventPreventDefaultAttribute(29, "onclick", true);
		builder.AddMarkupContent(30, "<i class=\"bi bi-plus-lg\"></i>Neue Seite einfügen");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Uses its own sequence range starting at 40 because this fragment is rendered separately as
	/// the menu's Items.
	/// </summary>
	private void buildProjectFolderMenuItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenuItem>(40);
		builder.AddAttribute(41, "Text", "Eigenschaften");
		builder.AddAttribute(42, "IconCssClass", "");
		builder.AddAttribute(43, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnProjectFolderProperties));
		builder.AddAttribute(44, "Visible", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(45);
		builder.AddAttribute(46, "Text", "Neue Haupteite einfügen");
		builder.AddAttribute(47, "IconCssClass", "bi bi-plus");
		builder.AddAttribute(48, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnNewRootPage));
		builder.AddAttribute(49, "Visible", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(50);
		builder.AddAttribute(51, "Text", "Einfügen");
		builder.AddAttribute(52, "IconCssClass", "");
		builder.AddAttribute(53, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnPasteToProjectFolder));
		// Hidden unless the clipboard held a page at the time recalculateUpdateUI last ran.
		builder.AddAttribute(54, "Visible", canPasteToProjectFolder);
		builder.AddAttribute(55, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(56);
		builder.AddAttribute(57, "Text", "Seiten organisieren");
		builder.AddAttribute(58, "IconCssClass", "");
		builder.AddAttribute(59, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnMoveReorderPages));
		builder.AddAttribute(60, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(61);
		builder.AddAttribute(62, "Text", "Neu");
		builder.AddAttribute(63, "IconCssClass", "");
		builder.AddAttribute(64, "BeginGroup", true);
		// Nests the "Neu" submenu built by buildNewMenuItems.
		builder.AddAttribute(65, "Items", (RenderFragment)buildNewMenuItems);
		builder.CloseComponent();
	}

	private void buildNewMenuItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenuItem>(70);
		builder.AddAttribute(71, "Text", "Neuen Projektordner einfügen");
		builder.AddAttribute(72, "IconCssClass", "");
		builder.AddAttribute(73, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnAddNewProjectFolder));
		builder.CloseComponent();

		builder.OpenComponent<DxContextMenuItem>(74);
		builder.AddAttribute(75, "Text", "Vorhandene Website als neuen Projektordner importieren");
		builder.AddAttribute(76, "IconCssClass", "");
		builder.AddAttribute(77, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnImportWebsiteAsNewProjectFolder));
		// Shown only when a project is loaded and the import feature is licensed, as
		// recalculateUpdateUI computed it.
		builder.AddAttribute(78, "Visible", canImportWebsiteAsNewProjectFolder);
		builder.CloseComponent();
	}

	#endregion
}
