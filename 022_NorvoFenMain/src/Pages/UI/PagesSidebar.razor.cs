namespace NorvoFen.Main.Pages.UI
{
	using System;
	using System.Threading.Tasks;
	using DevExpress.Blazor;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Rendering;
	using Microsoft.AspNetCore.Components.Web;
	using Newtonsoft.Json.Linq;
	using NorvoFen.ExtendedControls.Core.General.UIUpdating;
	using NorvoFen.Main.AppHost;
	using NorvoFen.Main.Clipboard;
	using NorvoFen.Main.CommandRouting.Core;
	using NorvoFen.Main.Pages.Models;
	using NorvoFen.Main.Pages.UI.Operations.Page;
	using NorvoFen.Main.Pages.UI.Operations.Page.Add;
	using NorvoFen.Main.Pages.UI.Operations.Page.Edit;
	using NorvoFen.Main.Pages.UI.Operations.Page.Import;
	using NorvoFen.Main.Pages.UI.Operations.Page.Paste;
	using NorvoFen.Main.PageContent.UI.ColumnView;
	using NorvoFen.Main.Shell.MainWindow.Context;
	using NorvoFen.Main.UI.Base;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
	using NorvoFen.Main.Shell.MainWindow.Context;
	using System.Windows.Forms;
	using Zeta.VoyagerLibrary.Core.WinForms.Common;
	using CommandRouting.Core;
	using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;
	
	/// <summary>
	/// Pages-Sidebar: PagesTree mit ProjectFolder-Context-Menu
	/// </summary>
	public class PagesSidebar : MainComponentChildPanelsBase, IUICommandRoutingTarget, IDisposable, IAsyncDisposable, IUpdateUI
	{
		#region parameters ---------------------------------------------------------------
		/// <summary>
		/// Need select in inline editing now event callback
		/// </summary>
		[Parameter]
		public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingNow { get; set; }

		/// <summary>
		/// Need select in inline editing after load event callback
		/// </summary>
		[Parameter]
		public EventCallback<PageTreeNeedSelectContentInInlineEditingEventArgs> NeedSelectInInlineEditingAferLoadContent { get; set; }

		/// <summary>
		/// Selected page changed event callback
		/// </summary>
		[Parameter]
		public EventCallback<PageTreeSelectedPageChangedEventArgs> SelectedPageChanged { get; set; }
		#endregion

		#region private fields -------------------------------------------------------------
		/// <summary>
		/// Page tree
		/// </summary>
		private PageTree? pageTree = null;

		/// <summary>
		/// The observable control
		/// </summary>
		private Control _observableControl;

		/// <summary>
		/// The context menu project folder
		/// </summary>
		private DxContextMenu contextMenuProjectFolder = default!;

		/// <summary>
		/// The can paste to project folder
		/// </summary>
		private bool canPasteToProjectFolder = false;

		/// <summary>
		/// The can import website as new project folder
		/// </summary>
		private bool canImportWebsiteAsNewProjectFolder = false;

		/// <summary>
		/// Whether a new root page can currently be added
		/// (focused page tree node is within a project folder with permission)
		/// </summary>
		private bool canAddRootPage = false;

		/// <summary>
		/// The has simple page tree mode
		/// True when no project folder other than an empty one exists
		/// </summary>
		private bool hasSimplePageTreeMode = false;
		#endregion

		#region private properties -------------------

		/// <summary>
		/// Gets the main window context.
		/// </summary>
		/// <value>The context.</value>
		[Inject]
		private MainFormContext Context { get; set; }
		#endregion

		#region private methods ------------------------------------------------------------
		/// <summary>
		/// Recalculates the updates the UI.
		/// </summary>
		private void recalculateUpdateUI()
		{
			//recalculate values for menus
			FormHelper.InvokeBlockingOnUiThread(Context.MainForm, delegate
			{
				// The clipboard query is marshalled onto the main form's UI thread and blocks
				// until done; the other two flags are computed on the calling thread.
				this.canPasteToProjectFolder = ProducerClipboard.IsPageOnClipboard;
			});
			// Import needs both a loaded project and the licensed copy-website feature; without a
			// loaded project the menu entry stays hidden regardless of license.
			this.canImportWebsiteAsNewProjectFolder =
				MainHost.Instance.Project.IsLoaded &&
				LicensingV17.LicenseManager.Instance.HasFeature(LicensingV17.FeatureTypes.CopyWebsiteFromOneProjectToAnother);
			// Evaluated after the clipboard flag so that all three menu flags reflect the same
			// moment before the next render reads them.
			this.canAddRootPage = this.canAddSubPagesToCurrentProjectFolder();
		}

	#endregion

		#region protected properties -----------------------------------------------------
		/// <summary>
		/// Gets a value indicating whether the initial visible state.
		/// </summary>
		/// <value><c>true</c> if the initial visible state; otherwise, <c>false</c>.</value>
		protected override bool InitialVisible { get { return true; } }
		#endregion

		#region protected methods ----------------------------------------------------------
		/// <summary>
		/// Called when [initialized asynchronous].
		/// </summary>
		/// <returns>A Task representing the asynchronous operation.</returns>
		protected override async Task OnInitializedAsync()
		{
			//call base
			await base.OnInitializedAsync();

			//command routing for context menu: router
			UICommandRoutingEngine.Current.AddTarget(this);

			//provide editor's current page as page tree's selected page
			//(needed for external connection in canconnect; see TBLOG-4860)
			this.Context.Communication.CheckBindGetPageTreeSelectedPageID(this.OnGetPageTreeSelectedPageID);
			// Both callbacks are bound here so external callers can ask for the selection before
			// any page is clicked; each returns null unless the selection has the matching page
			// type.
			this.Context.Communication.CheckBindGetPageTreeSelectedProjectFolderID(this.OnGetPageTreeSelectedProjectFolderID);
		}

		/// <summary>
		/// Gets the page tree selected page id.
		/// </summary>
		/// <returns>System.Nullable&lt;System.Int32&gt;.</returns>
		private int? OnGetPageTreeSelectedPageID()
		{
			//no selected page?
			var selectedPage = this.pageTree?.GetCurrentlySelectedPage();
			// A null selection also lands here, because a null Type never equals WebPage, so no
			// separate null check is needed before reading the ID.
			if (selectedPage?.Type != PageType.WebPage)
			{
				return null;
			}

			//ok: Return its ID
			return selectedPage.Id;
		}

		/// <summary>
		/// Gets the page tree selected project folder id.
		/// </summary>
		/// <returns>System.Nullable&lt;System.Int32&gt;.</returns>
		private int? OnGetPageTreeSelectedProjectFolderID()
		{
			//no selected page?
			var selectedPage = this.pageTree?.GetCurrentlySelectedPage();
			// Same pattern as for web pages: no selection or any non-folder type yields null.
			if (selectedPage?.Type != PageType.ProjectFolder)
			{
				return null;
			}

			//ok: Return its ID
			return selectedPage.Id;
		}

		/// <summary>
		/// Called when [after render asynchronous].
		/// </summary>
		/// <param name="firstRender">if set to <c>true</c> [first render].</param>
		/// <returns>A Task representing the asynchronous operation.</returns>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);
		}
	/// <summary>
		/// Gets a value indicating whether this instance is filled.
		/// </summary>
		/// <value><c>true</c> if this instance is filled; otherwise, <c>false</c>.</value>
		private bool isFilled
		{
			get
			{
				// The filled state lives on the shared context, not on this component, so it
				// survives this sidebar being re-rendered.
				return this.Context.PagesAndPreview.IsTreeFilled;
			}
		}

		/// <summary>
		/// Fills the page tree if web project is loaded and we are visible.
		/// </summary>
		public async Task Fill()
		{
			//web site loaded at all?
			if (!MainHost.Instance.Project.IsLoaded)
			{
				// Nothing is marked as filled when no project is loaded, so a later
				// SetVisible(true) will try filling again.
				return;
			}

			//remember did ever fill tree
			this.Context.PagesAndPreview.DidEverFillTree = true;

			//set properties
			this.Context.PagesAndPreview.ProjectName = MainHost.Instance.Project.SettingsGeneral.Title;
			// Simple mode means at most one active, visible project folder; zero folders also
			// counts, and only in this mode the project name gets its menu icon.
			this.hasSimplePageTreeMode = MainHost.Instance.Project.PageManager.GetAllProjectFolderIDs(PageActiveMode.Active, PageVisibleMode.Visible).Count <= 1;

			//recalculate updates
			this.recalculateUpdateUI();

			//needs render with filling...
			await this.InvokeAsync(this.StateHasChanged);

			//have page tree: let it fill it
			if (this.pageTree != null)
			{
				//needs filling
				await this.pageTree.CheckFill();
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public async Task Clear()
		{
			//remember did ever fill tree
			this.Context.PagesAndPreview.DidEverFillTree = false;

			// Unlike Fill, this assumes the page tree reference was already captured by a render;
			// calling it before the first render throws.
			await this.pageTree.Clear();
		}

		/// <summary>
		/// Sets the visible.
		/// </summary>
		/// <param name="visible">if set to <c>true</c> [visible].</param>
		/// <param name="callStateHasChanged">if set to <c>true</c> [call state has changed].</param>
		/// <returns><c>true</c> if visible has been physically toggled.</returns>
		public override async Task<bool> SetVisible(bool visible, bool callStateHasChanged = true)
		{
			//call base
			var result = await base.SetVisible(visible, callStateHasChanged);

			//when made visible: Check fill pages and preview
			if (visible)
			{
				//needs filling?
				if (!this.Context.PagesAndPreview.DidEverFillTree || this.pageTree.NeedFill)
				{
					//fill
					await this.Fill();
				}
			}
			//when made not visible: mark changed
			if (!visible)
			{
				// Hiding resets the flag so that the next SetVisible(true) refills the tree
				// instead of showing stale content.
				this.Context.PagesAndPreview.DidEverFillTree = false;
			}

			//return
			return result;
		}

		/// <summary>
		/// Called when a new child page clicked.
		/// Not page type dependent because child tree node types can be mixed!
		/// </summary>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		/// <returns>A Task representing the asynchronous operation of sending notification message.</returns>
		private async Task OnNewChildPageClicked(PageTreeNewChildPageClickedEventArgs e)
		{
			try
			{
				//must have selected node with selected page and selected node is a project folder
				ITreeViewNodeInfo selectedNode = this.pageTree?.CurrentlySelectedTreeNode;
				WebPageCompactViewModel selectedPage = this.pageTree?.GetCurrentlySelectedPage();
				// Both a node and its page view model are required; with either missing the click
				// is silently ignored.
				if ((selectedNode != null) && (selectedPage != null))
				{
					//project folder: find select the first page and add behind
					if (selectedPage.IsProjectFolder)
					{
						//add new page to project folder
						await new MainTreeAddPageController(this.pageTree, this.Modal).AddPageToProjectFolderNew(selectedPage.Id);
					}
					//non project folder: add as well-known child page
					else
					{
						//add new page to the current-selected child page
						await new MainTreeAddPageController(this.pageTree, this.Modal).AddPageToPageNew(selectedPage);
					}
				}
			}
			catch (Exception ex)
			{
				//notice
				MainHost.Instance.NotifyAboutException(ex);
			}

			//required for Task return type
			await Task.CompletedTask;
		}

		/// <summary>
		/// Called when [page properties clicked].
		/// </summary>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		/// <returns>A Task representing the asynchronous operation of sending notification message.</returns>
		private async Task OnPagePropertiesClicked(PageTreePropertiesClickedEventArgs e)
		{
			//project folder?
			if (e.Page.IsProjectFolder)
			{
				// Editing is queued as an idle job rather than run inline, so this handler returns
				// before the dialog opens; exceptions inside the job are not caught here.
				MainHost.Instance.IdleQueueProcessor.AddAsync(
					$"Projektordner #{e.Page.Id} '{e.Page.VisualNameForTreeNode}' bearbeiten.",
					async () => await new MainTreeEditProjectFolderController(this.pageTree, this.Modal).EditProjectFolder(e));
			}
			//page
			else
			{
				MainHost.Instance.IdleQueueProcessor.AddAsync(
					$"Seite #{e.Page.Id} '{e.Page.VisualNameForTreeNode}' bearbeiten.",
					async () => await new MainTreeEditPageController(this.pageTree, this.Modal).EditPage(e));
			}

			//required for Task return type
			await Task.CompletedTask;
		}

		/// <summary>
		/// Called when a new root page has clicked.
		/// </summary>
		/// <returns>A Task representing the asynchronous operation of sending notification message.</returns>
		private async Task OnNewRootPage()
		{
			try
			{
				//remember selected node
				ITreeViewNodeInfo nodeToEdit = this.pageTree?.CurrentlySelectedTreeNode;

				//find the nearest parent project folder ("outermost" node ie. just below the root)
				while (nodeToEdit?.Parent != null)
				{
					// Walk up to the top-level node, which sits directly below the tree root and
					// normally is the project folder.
					nodeToEdit = nodeToEdit.Parent;
				}

				//try to find project folder
				WebPageCompactViewModel parentPage = nodeToEdit?.DataItem as WebPageCompactViewModel;
				// A selected folder gives its own ID; any other page gives its ProjectFolderId; no
				// selection or a missing ID gives 0.
				var projectFolderId = parentPage?.IsProjectFolder == true ? parentPage.Id : (parentPage?.ProjectFolderId ?? 0);
				// IDs of zero or below are treated as "no folder", triggering the fallback to the
				// first active, visible project folder.
				if (projectFolderId <= 0)
				{
					//get first project folder and use it
					var project = MainHost.Instance.Project;
					var projectFolder = project.PageManager.GetFirstProjectFolder(PageActiveMode.Active, PageVisibleMode.Visible);
					projectFolderId = projectFolder?.ID ?? 0;
				}

				// If the project has no such folder either, nothing is added and no message is
				// shown.
				if (projectFolderId > 0)
				{
					//add new page to project folder
					await new MainTreeAddPageController(this.pageTree, this.Modal).AddPageToProjectFolderNew(projectFolderId);
				}
			}
			catch (Exception ex)
			{
				//notice
				MainHost.Instance.NotifyAboutException(ex);
			}

			//required for Task return type
			await Task.CompletedTask;
		}

		/// <summary>
		/// Called when project folder properties.
		/// </summary>
		/// <returns>A Task representing the asynchronous operation of sending notification message.</returns>
		private async Task OnProjectFolderProperties()
		{
			//get project
			var project = MainHost.Instance.Project;

			//find project folder
			var projectFolder = project.PageManager.GetFirstProjectFolder(PageActiveMode.Active, PageVisibleMode.Visible);
			// Properties always target the first active, visible folder, matching simple mode
			// where only one folder exists.
			if (projectFolder != null)
			{
				//add as idle job
				MainHost.Instance.IdleQueueProcessor.AddAsync(
					$"Projektordner #{projectFolder.ID} bearbeiten.",
					async () =>
					{
						//convert to viewmodel
						var viewModel = projectFolder.Transform();

						//fake clicked event args
						var e = new PageTreePropertiesClickedEventArgs(viewModel, null);

						//edit
						await new MainTreeEditProjectFolderController(this.pageTree, this.Modal).EditProjectFolder(e);
					});
			}

			//required for Task return type
			await Task.CompletedTask;
		}

		/// <summary>
		/// Called when paste project folder.
		/// </summary>
		private void OnPasteToProjectFolder()
		{
			//paste page...
			MainHost.Instance.IdleQueueProcessor.Add(
				$"Seite aus Zwischenablage zu Projektordner einfügen.",
				() => new MainTreePastePageController(this.Context, this.pageTree).PastePage(true));
		}

		/// <summary>
		/// Called when move reorder pages.
		/// </summary>
		private void OnMoveReorderPages()
		{
			//reorder pages
			this.pageTree?.DoReorderPages();
		}

		/// <summary>
		/// Called when add new project folder.
		/// </summary>
		private void OnAddNewProjectFolder()
		{
			//add as idle job
			MainHost.Instance.IdleQueueProcessor.AddAsync(
				$"Neuen Projektordner hinzufügen.",
				async () => await new MainTreeAddProjectFolderController(this.pageTree, this.Modal).AddProjectFolderToWebProject());
		}

		/// <summary>
		/// Called when [import website as new project folder].
		/// </summary>
		/// <returns>A Task representing the asynchronous operation.</returns>
		private async Task OnImportWebsiteAsNewProjectFolder()
		{
			//add as idle job
			MainHost.Instance.IdleQueueProcessor.AddAsync(
				$"Projekt in Baum als neuer Projektordner importieren.",
				async () => await new MainTreeImportPagesController(this.Context, this.pageTree, this.Modal).ImportPagesFromWebProject());

			//required for Task return type
			await Task.CompletedTask;
		}

		/// <summary>
		/// Called when [selected page changed].
		/// </summary>
		/// <param name="e">The e.</param>
		private async Task OnSelectedPageChanged(PageTreeSelectedPageChangedEventArgs e)
		{
			//update
			this.recalculateUpdateUI();
			// Render after recalculation so context menu items and the new-page link reflect the
			// new selection before the parent is notified.
			await this.InvokeAsync(this.StateHasChanged);

			//call up
			await this.SelectedPageChanged.InvokeAsync(e);
		}
		#endregion

		#region rendering ------------------------------------------------------------------
		/// <summary>
		/// Builds the render tree: project folder context menu, project name, page tree and new page link.
		/// </summary>
		/// <param name="builder">The render tree builder.</param>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-pages");
			builder.AddAttribute(2, "class", this.VisibilityCssClass);

			//context menu for project folder
			builder.OpenComponent<DxContextMenu>(3);
			// The menu is built once per render; item visibility comes from the flags computed by
			// recalculateUpdateUI, so they must be refreshed before showing it.
			builder.AddAttribute(4, "Items", (RenderFragment)(itemsBuilder =>
			{
				itemsBuilder.OpenComponent<DxContextMenuItem>(5);
				itemsBuilder.AddAttribute(6, "Text", "Eigenschaften");
				itemsBuilder.AddAttribute(7, "IconCssClass", "");
				itemsBuilder.AddAttribute(8, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, this.OnProjectFolderProperties));
				// Properties is always visible, while its handler does nothing if no project
				// folder exists.
				itemsBuilder.AddAttribute(9, "Visible", true);
				itemsBuilder.CloseComponent();

				itemsBuilder.OpenComponent<DxContextMenuItem>(11);
				itemsBuilder.AddAttribute(12, "Text", "Neue Hauptseite einfügen");
				itemsBuilder.AddAttribute(13, "IconCssClass", "bi bi-plus");
				itemsBuilder.AddAttribute(14, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, this.OnNewRootPage));
				// Shares its flag with the "Neue Seite einfügen" link below, so both appear and
				// disappear together.
				itemsBuilder.AddAttribute(15, "Visible", this.canAddRootPage);
				itemsBuilder.CloseComponent();

				itemsBuilder.OpenComponent<DxContextMenuItem>(17);
				itemsBuilder.AddAttribute(18, "Text", "Einfügen");
				itemsBuilder.AddAttribute(19, "IconCssClass", "");
				itemsBuilder.AddAttribute(20, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, this.OnPasteToProjectFolder));
				// Reflects the clipboard state captured at the last recalculation, not at click
				// time.
				itemsBuilder.AddAttribute(21, "Visible", this.canPasteToProjectFolder);
				itemsBuilder.AddAttribute(22, "BeginGroup", true);
				itemsBuilder.CloseComponent();

				itemsBuilder.OpenComponent<DxContextMenuItem>(24);
				itemsBuilder.AddAttribute(25, "Text", "Seiten organisieren");
				itemsBuilder.AddAttribute(26, "IconCssClass", "");
				itemsBuilder.AddAttribute(27, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, this.OnMoveReorderPages));
				itemsBuilder.AddAttribute(28, "BeginGroup", true);
				itemsBuilder.CloseComponent();

				itemsBuilder.OpenComponent<DxContextMenuItem>(30);
				itemsBuilder.AddAttribute(31, "Text", "Neu");
				itemsBuilder.AddAttribute(32, "IconCssClass", "");
				itemsBuilder.AddAttribute(33, "BeginGroup", true);
				itemsBuilder.AddAttribute(34, "Items", (RenderFragment)(subItemsBuilder =>
				{
					subItemsBuilder.OpenComponent<DxContextMenuItem>(35);
					subItemsBuilder.AddAttribute(36, "Text", "Neuen Projektordner einfügen");
					subItemsBuilder.AddAttribute(37, "IconCssClass", "");
					subItemsBuilder.AddAttribute(38, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, this.OnAddNewProjectFolder));
					subItemsBuilder.CloseComponent();

					subItemsBuilder.OpenComponent<DxContextMenuItem>(40);
					subItemsBuilder.AddAttribute(41, "Text", "Vorhandene Website als neuen Projektordner importieren");
					subItemsBuilder.AddAttribute(42, "IconCssClass", "");
					subItemsBuilder.AddAttribute(43, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, this.OnImportWebsiteAsNewProjectFolder));
					// The submenu parent "Neu" stays visible even when only the project folder
					// entry remains.
					subItemsBuilder.AddAttribute(44, "Visible", this.canImportWebsiteAsNewProjectFolder);
					subItemsBuilder.CloseComponent();
				}));
				itemsBuilder.CloseComponent();
			}));
			// The captured reference is used by OnProjectFolderContextMenu to open the menu at the
			// click position.
			builder.AddComponentReferenceCapture(45, value => this.contextMenuProjectFolder = (DxContextMenu)value);
			builder.CloseComponent();

			//project name with menu
			builder.OpenElement(47, "div");
			builder.AddAttribute(48, "id", "zp-name");
			builder.OpenElement(49, "span");
			builder.AddAttribute(50, "class", "zp-project-name");
			builder.AddContent(51, this.Context.PagesAndPreview.ProjectName);
			builder.CloseElement();
			// The menu icon is offered only in simple mode; otherwise the context menu has no
			// opener in this markup.
			if (this.hasSimplePageTreeMode)
			{
				builder.OpenElement(52, "span");
				builder.AddAttribute(53, "class", "zp-project-name-menu");
				builder.OpenElement(54, "i");
				builder.AddAttribute(55, "class", "bi bi-list");
				builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.OnProjectFolderContextMenu));
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();

			//page tree
			builder.OpenComponent<PageTree>(58);
			builder.AddAttribute(59, "NeedSelectInInlineEditingNow", EventCallback.Factory.Create<PageTreeNeedSelectContentInInlineEditingEventArgs>(this, this.OnNeedSelectInInlineEditingNow));
			builder.AddAttribute(60, "NeedSelectInInlineEditingAferLoadContent", EventCallback.Factory.Create<PageTreeNeedSelectContentInInlineEditingEventArgs>(this, this.OnNeedSelectInInlineEditingAferLoadContent));
			builder.AddAttribute(61, "SelectedPageChanged", EventCallback.Factory.Create<PageTreeSelectedPageChangedEventArgs>(this, this.OnSelectedPageChanged));
			builder.AddAttribute(62, "NewChildPageClicked", EventCallback.Factory.Create<PageTreeNewChildPageClickedEventArgs>(this, this.OnNewChildPageClicked));
			builder.AddAttribute(63, "PropertiesClicked", EventCallback.Factory.Create<PageTreePropertiesClickedEventArgs>(this, this.OnPagePropertiesClicked));
			// Captured on first render; until then pageTree is null, which is why most members use
			// null-conditional access.
			builder.AddComponentReferenceCapture(64, value => this.pageTree = (PageTree)value);
			builder.CloseComponent();

			//new page link
			builder.OpenElement(66, "div");
			builder.AddAttribute(67, "id", "zp-new-page");
			if (this.canAddRootPage)
			{
				builder.OpenElement(68, "a");
				builder.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.OnNewRootPage));
				// Prevents the anchor's default navigation so only the Blazor handler runs.
				builder.AddEventPreventDefaultAttribute(70, "onclick", true);
				builder.AddMarkupContent(71, "<i class=\"bi bi-plus-lg\"></i>Neue Seite einfügen");
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.CloseElement();
		}
		#endregion

		#region IUICommandRoutingTarget
		/// <summary>
		/// Observable Control, which determines if the target is active.
		/// </summary>
		/// <remarks>
		/// Implementors may return <see langword="null"/> and let other mechanisms in the pipeline
		/// determine if the CommandRoutingTarget is active/enabled.
		/// 
		/// The test "if the observable control has the focus" will cause
		/// a CommandRoutingTarget to lose the focus for modal dialogs or windows from other applications.
		/// Because all 3 of those things actually remove the focus from your application.
		/// </remarks>
		Control IUICommandRoutingTarget.ObservableControl => null;

		/// <summary>
		/// Checks, whether Command is enabled in this Routingtarget
		/// </summary>
		/// <param name="isEnabled">returns, if routing target can process that command (?true:false)</param>
		/// <param name="command"></param>
		/// <param name="args"></param>
		/// <returns>if true, stop routing here, no need to search further</returns>
		UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
		{
			// This target never claims commands, leaving enabling to later targets in the routing
			// chain.
			return UICommandResultInformation.ContinueRouting;
		}

		/// <summary>
		/// Executes the command for UI commands.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <param name="args">The arguments.</param>
		/// <returns>if true, stop routing here, no need to search further</returns>
		UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
		{
			return UICommandResultInformation.ContinueRouting;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is command routing active.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is command routing active; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>
		/// Used to determine if this instance is part of the UICommandRouting chain.
		/// 
		/// This may be of use when several controls overlay one another, for example
		/// Master-Detail Where only one is visible at any time.
		/// </remarks>
		bool IUICommandRoutingTarget.IsCommandRoutingActive =>
			true;

		/// <summary>
		/// Routes the command update UI.
		/// </summary>
		/// <param name="information">The information.</param>
		void IUICommandRoutingTarget.DoUpdateUI(UpdateUIInformation information)
		{
		}

		/// <summary>
		/// Performs the update UI.
		/// </summary>
		/// <param name="userState">State of the user.</param>
		void IUpdateUI.PerformUpdateUI(object userState)
		{
		}

		void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
		{
		}

		/// <summary>
		/// Routes the command update UI.
		/// </summary>
		/// <param name="userState">State of the user.</param>
		void IUICommandRoutingTarget.PerformUpdateUI(object userState)
		{
		}
		#endregion

		#region IDisposable ---------------------------------------------------------------
		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		/// <filterpriority>2</filterpriority>
		public void Dispose()
		{
			//dispose
			this.doDispose();
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources asynchronously.
		/// </summary>
		/// <returns>
		/// A task that represents the asynchronous dispose operation.
		/// </returns>
		public async ValueTask DisposeAsync()
		{
			// Both dispose paths only unregister from command routing; removing twice is left to
			// the routing engine.
			this.doDispose();

			//only return task
			await ValueTask.CompletedTask;
		}

		/// <summary>
		/// Dos the dispose.
		/// </summary>
		private void doDispose()
		{
			//command routing for context menu: remove router
			UICommandRoutingEngine.Current.RemoveTarget(this);
		}
		#endregion

		#region public methods -----------------------------------------------------------
		/// <summary>
		/// Goto / Select Page
		/// </summary>
		/// <param name="gotoSelectInfo">The goto select information.</param>
		public async Task Goto(GotoSelectInfo gotoSelectInfo)
		{
			//have page tree: select page
			if (this.pageTree != null)
			{
				await this.pageTree.Goto(gotoSelectInfo);
			}
		}

		/// <summary>
		/// Gets the currently selected page.
		/// </summary>
		public WebPageCompactViewModel GetCurrentlySelectedPage()
		{
			return this.pageTree?.GetCurrentlySelectedPage();
		}

		/// <summary>
		/// Checks the synchronize.
		/// </summary>
		/// <param name="url">The URL.</param>
		/// <param name="frame">The frame.</param>
		public void CheckSync(string url, string frame, bool? needFollowLinksIntoTree)
		{
			//check sync with frame
			this.pageTree?.CheckSync(url, frame, needFollowLinksIntoTree);
		}

		/// <summary>
		/// Refreshes the node data.
		/// </summary>
		/// <param name="pageId">The page id.</param>
		/// <returns>A Task representing the asynchronous operation.</returns>
		/// <remarks>
		/// Called externally for renaming via connect
		/// </remarks>
		public async Task RefreshNodeData(int? pageId)
		{
			//have pagetree
			if (this.pageTree != null)
			{
				await this.pageTree.RefreshNodeData(pageId);
			}
		}

		/// <summary>
		/// Called when [project folder context menu].
		/// </summary>
		/// <param name="e">The e.</param>
		/// <returns>A Task representing the asynchronous operation.</returns>
		private async Task OnProjectFolderContextMenu(MouseEventArgs e)
		{
			//update
			this.recalculateUpdateUI();

			//show context menu
			if (this.contextMenuProjectFolder != null)
			{
				// Flags were just recalculated above, but the menu shows items from the last
				// render, so a change may appear only after rerendering.
				await this.contextMenuProjectFolder.ShowAsync(e);
			}
		}

		/// <summary>
		/// Called when [need select in inline editing now].
		/// </summary>
		/// <param name="e">The e.</param>
		/// <returns>A Task representing the asynchronous operation.</returns>
		private async Task OnNeedSelectInInlineEditingNow(PageTreeNeedSelectContentInInlineEditingEventArgs e)
		{
			//call up
			await this.NeedSelectInInlineEditingNow.InvokeAsync(e);
		}

		/// <summary>
		/// Called when [need select in inline editing after load].
		/// </summary>
		/// <param name="e">The e.</param>
		/// <returns>A Task representing the asynchronous operation.</returns>
		private async Task OnNeedSelectInInlineEditingAferLoadContent(PageTreeNeedSelectContentInInlineEditingEventArgs e)
		{
			//call up
			await this.NeedSelectInInlineEditingAferLoadContent.InvokeAsync(e);
		}

		/// <summary>
		/// Whether the currently focused page tree node is within a project
		/// folder in which adding sub pages is allowed
		/// </summary>
		private bool canAddSubPagesToCurrentProjectFolder()
		{
			var selectedPage = this.pageTree?.GetCurrentlySelectedPage();
			// Same folder resolution as OnNewRootPage, but based on the selected page directly
			// instead of walking up the tree.
			var contextProjectFolderId = selectedPage?.IsProjectFolder == true
				? selectedPage.Id
				: (selectedPage?.ProjectFolderId ?? 0);

			// fallback to first project folder like OnNewRootPage
			if (contextProjectFolderId <= 0)
			{
				var project = MainHost.Instance.Project;
				// Guarded by IsLoaded here because this runs from recalculateUpdateUI even before
				// any project is loaded.
				var projectFolder = project.IsLoaded ? project.PageManager.GetFirstProjectFolder(PageActiveMode.Active, PageVisibleMode.Visible) : null;
				contextProjectFolderId = projectFolder?.ID ?? 0;
			}

			// A resolved ID of 0 is passed through unchanged; the helper decides what permission
			// that yields.
			return PageTreePermissionHelper.CanAddSubPagesToProjectFolder(contextProjectFolderId);
		}
		#endregion
	}
}
