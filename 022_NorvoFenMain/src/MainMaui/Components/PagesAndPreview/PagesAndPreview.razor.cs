/*
 * Hosts the page tree, wireframe and design sidebars, the internal preview and the preview top
 * bar, and forwards calls and events between them and the parent component. Every call to a child
 * first checks that the child reference is set, so a missing child turns the call into a no-op.
 * Fill and clear requests for the page tree are the exception: they are parked as flags in
 * Context.PagesAndPreview and replayed after the next render. Top-bar tab changes and scripting
 * commands decide which of the three sidebars is visible, and unhandled child events are passed up
 * through the EventCallback parameters.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display;
using NorvoFen.Main.MainMaui.Components.Navigation;
using NorvoFen.Main.MainMaui.Components.Pages;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck;
using NorvoFen.Main.MainMaui.Components.Preview;
using NorvoFen.Main.MainMaui.Components.Wireframe;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.ToolsConverterRuntime.Tools;

namespace NorvoFen.Main.MainMaui.Components.PagesAndPreview;

public partial class PagesAndPreview : MainComponentRootPanelsBase, IUpdateUI
{
	#region Fields

	/// <summary>
	/// Child component references stay null until assigned, which is why every method below checks
	/// them before use.
	/// </summary>
	private PagesSidebar pagesSidebar;
	private WireframeSidebar wireframeSidebar;
	private DisplaySidebar displaySidebar;
	private InternalPreview internalPreview;
	private PreviewTopMultiBar previewTopMultiBar;
	/// <summary>
	/// Counts transitions to visible since this instance was created; the first showing passes 1 to
	/// the preview, the second passes 2.
	/// </summary>
	private int _madeVisibleCount = 0;

	#endregion

	#region Properties

	[Inject]
	private MainFormContext Context { get; set; }

	protected override bool InitialVisible => true;

	#endregion

	#region Automatic lifecycle

	/// <summary>
	/// Runs after every render, not only the first, so a request deferred while the page tree was
	/// missing is picked up as soon as a later render finds it.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// Clear runs before fill, so if both flags were set while the sidebar was missing, the
		// tree ends up filled.
		await checkWantClear();
		await checkWantFill();
	}

	/// <summary>
	/// The counter is raised even when the preview is missing, so the numbers the preview later
	/// receives still reflect every showing.
	/// </summary>
	protected override async Task OnVisibilityChanged()
	{
		if (Visible)
		{
			_madeVisibleCount++;

			if (internalPreview != null)
			{
				await internalPreview.NotifyMadeVisible(_madeVisibleCount);
			}
		}

		await base.OnVisibilityChanged();
	}

	#endregion

	#region Methods

	/// <summary>
	/// The flag is cleared before PageTreeFill runs; if the sidebar is still missing, PageTreeFill
	/// sets it again, so the request survives until a render finds the sidebar.
	/// </summary>
	private async Task checkWantFill()
	{
		if (Context.PagesAndPreview.WantFill)
		{
			Context.PagesAndPreview.WantFill = false;
			await PageTreeFill();
		}
	}

	/// <summary>
	/// Same pattern as checkWantFill: clear the flag first and let PageTreeClear set it again if
	/// the sidebar is still missing.
	/// </summary>
	private async Task checkWantClear()
	{
		if (Context.PagesAndPreview.WantClear)
		{
			Context.PagesAndPreview.WantClear = false;
			await PageTreeClear();
		}
	}

	/// <summary>
	/// Unlike the preview methods, a missing sidebar does not drop the request: it is stored in
	/// WantFill and replayed from OnAfterRenderAsync.
	/// </summary>
	public async Task PageTreeFill()
	{
		// Diesen Aufruf machen wir ohne Sichtbarkeits-Prüfung.

		if (pagesSidebar != null)
		{
			await pagesSidebar.Fill();
		}
		else
		{
			Context.PagesAndPreview.WantFill = true;
		}
	}

	/// <summary>
	/// A missing sidebar stores the request in WantClear, which OnAfterRenderAsync handles before
	/// any pending fill.
	/// </summary>
	public async Task PageTreeClear()
	{
		// Diesen Aufruf machen wir ohne Sichtbarkeits-Prüfung.

		if (pagesSidebar != null)
		{
			await pagesSidebar.Clear();
		}
		else
		{
			Context.PagesAndPreview.WantClear = true;
		}
	}

	/// <summary>
	/// Without a preview the request is dropped, not queued for later.
	/// </summary>
	public async Task PreviewShowFile(string previewFilePathInput, string previewHttpUrlInput, bool rendered, string anchorNameInput, bool needPhp)
	{
		if (internalPreview != null)
		{
			await internalPreview.PreviewHelper.ShowFile(previewFilePathInput, previewHttpUrlInput, rendered, anchorNameInput, needPhp);
		}
	}

	public async Task PreviewShowRenderingError(WebPage page, Exception exception)
	{
		if (internalPreview != null)
		{
			await internalPreview.PreviewHelper.ShowRenderingError(page, exception);
		}
	}

	public async Task PreviewCheckDoUpdatePreview(string anchorName, bool needPhp)
	{
		if (internalPreview != null)
		{
			await internalPreview.PreviewHelper.CheckDoUpdatePreview(anchorName, needPhp);
		}
	}

	public async Task PreviewPostMessageToInnerIFrame(string message, object data)
	{
		if (internalPreview != null)
		{
			await internalPreview.PostMessageToInnerIFrame(message, data);
		}
	}

	/// <summary>
	/// Returns null both when nothing is selected and when the page tree sidebar does not exist.
	/// </summary>
	public WebPageCompactViewModel GetPageTreeCurrentlySelectedPage()
	{
		return pagesSidebar?.GetCurrentlySelectedPage();
	}

	public async Task PageTreeGoto(GotoSelectInfo gotoSelectInfo)
	{
		if (pagesSidebar != null)
		{
			await pagesSidebar.Goto(gotoSelectInfo);
		}
	}

	#endregion

	#region Event handlers of child components

	[Parameter]
	public EventCallback NeedCloseDisplaySidebar { get; set; }

	/// <summary>
	/// Leaving design editing goes through the top bar's StopEditingDarstellung and not through the
	/// design sidebar itself.
	/// </summary>
	private async Task OnNeedCloseDisplaySidebar()
	{
		if (internalPreview != null)
		{
			await CloseDisplaySidebar();
		}
	}

	private async Task OnNeedCloseWireframeSidebar()
	{
		if (internalPreview != null)
		{
			await CloseWireframeSidebar();
		}
	}

	/// <summary>
	/// The handler only queues the work on the idle queue and does not wait for it. The
	/// project-loaded check and the null-page check therefore run when the queue executes the work,
	/// against the captured event arguments.
	/// </summary>
	private async Task OnSelectedPageChanged(PageTreeSelectedPageChangedEventArgs e)
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync(
			"Baum-Selektion geändert.",
			async () =>
			{
				if (!MainHost.Instance.Project.IsLoaded)
				{
					LogAndTraceHelper.LogWarn($"OnSelectedPageChanged aufgerufen im Auswahl-Modus '{e.SelectionInfo.SelectionMode}' " +
						"Überspringe Vorschau-Aktualisierung, da Projekt nicht geladen ist.");

					return;
				}

				LogAndTraceHelper.LogInfo($"OnSelectedPageChanged aufgerufen im Auswahl-Modus '{e.SelectionInfo.SelectionMode}' " +
					$"auf Seite '{e.SelectionInfo.Page?.Name}', ID #{e.SelectionInfo.Page?.ID ?? -1}, " +
					$"Projektordner '{e.SelectionInfo.ProjectFolder?.Name}', ID # {e.SelectionInfo.ProjectFolder?.ID ?? -1}");

				if (e.SelectionInfo.Page == null)
				{
					LogAndTraceHelper.LogInfo("Überspringe Vorschau-Aktualisierung, da keine Seite ausgewählt ist.");
				}
				else
				{
					if (internalPreview != null)
					{
						LogAndTraceHelper.LogInfo("Aktualisiere Vorschau.");

						// The preview is made visible before the new selection is handed to it.
						await internalPreview.SetVisible(true, true);
						await internalPreview.SetPageSelectionInfo(e.SelectionInfo);
					}
				}
			});

		// Ansonsten blockiert es UI-Thread in OnSelectedPageChanged?
		await Task.CompletedTask;
	}

	#endregion

	#region External methods called

	/// <summary>
	/// Syncing happens only when both the preview and the page tree exist and the stored tree
	/// selection is a page; folder selections are ignored.
	/// </summary>
	public void PageTreeCheckSync(string url, string frame)
	{
		if (internalPreview == null ||
			pagesSidebar == null)
		{
			return;
		}

		LogAndTraceHelper.LogInfo("Inside async on start navigate with URL '" + url + "'.");

		MauiPageTreeSelectionInformation selection = Context.PagesAndPreview.TreeSelectionInformation;
		if ((selection != null) &&
			(selection.SelectionMode == TreeSelectionMode.Page))
		{
			pagesSidebar.CheckSync(url, frame, true);
		}
	}

	void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
	{
	}

	void IUpdateUI.PerformUpdateUI(object userState)
	{
	}

	public WebPageCompactViewModel GetCurrentSelectedPage()
	{
		return pagesSidebar?.GetCurrentlySelectedPage();
	}

	public async Task PostMessageToInnerIFrame(string message, object data)
	{
		if (internalPreview == null)
		{
			return;
		}

		await internalPreview.PostMessageToInnerIFrame(message, data);
	}

	/// <summary>
	/// A null pageId is passed through to the sidebar unchanged.
	/// </summary>
	public async Task PageTreeRefreshNodeData(int? pageId)
	{
		// Diesen Aufruf machen wir ohne Sichtbarkeits-Prüfung.

		if (pagesSidebar == null)
		{
			return;
		}

		await pagesSidebar.RefreshNodeData(pageId);
	}


	[Parameter]
	public EventCallback<BlazorWebApiCallNotificationReceivedEventArgs> BlazorWebApiCallNotificationReceived { get; set; }

	[Parameter]
	public EventCallback<PreviewTopMultiBarVorschauPreviewEventArgs> VorschauAnsichtClicked { get; set; }

	[Parameter]
	public EventCallback<PreviewTopMultiBarLivePreviewEventArgs> LiveAnsichtClicked { get; set; }

	[Parameter]
	public EventCallback<PreviewTopMultiBarActiveViewTabChangedEventArgs> ActiveViewTabChanged { get; set; }

	[Parameter]
	public EventCallback<PreviewTopMultiBarShowColumnViewEventArgs> ShowColumnViewClicked { get; set; }

	[Parameter]
	public EventCallback<PreviewTopMultiBarGeneratePageEventArgs> GeneratePageClicked { get; set; }

	[Parameter]
	public EventCallback<string> InnerIFrameLoaded { get; set; }

	/// <summary>
	/// Two commands are handled here: EditDarstellung and SetPreviewPagesOrDesignSidebarVisibility.
	/// Every other command goes up to the parent through BlazorWebApiCallNotificationReceived.
	/// </summary>
	private async Task OnBlazorWebApiCallNotificationReceived(BlazorWebApiCallNotificationReceivedEventArgs e)
	{
		// WICHTIG: Anpassungen hier auch in InternalPreview.razor.cs, Methode OnBlazorWebApiCallNotificationReceived() ?!

		if (e.IsEffectiveCommandName("EditDarstellung"))
		{
			if (displaySidebar != null)
			{
				// The top bar is switched into design editing before the sidebar receives the
				// command parameters. Without a design sidebar, EditDarstellung is neither handled
				// nor passed up.
				await StartEditDarstellung();
				await displaySidebar.HandleEditDarstellung(e.CommandParameters);
			}
		}

		else if (e.IsEffectiveCommandName("SetPreviewPagesOrDesignSidebarVisibility"))
		{
			// A missing "visible" value or null CommandParameters yields false, so the sidebars
			// are hidden.
			bool visible = ConvertHelper.ToBoolean(e.CommandParameters?.GetValue("visible", null), false);
			await setPreviewPagesOrDesignSidebarVisibilityFromScripting(visible);
		}

		else
		{
			await BlazorWebApiCallNotificationReceived.InvokeAsync(e);
		}
	}

	private async Task OnVorschauAnsichtClicked(PreviewTopMultiBarVorschauPreviewEventArgs e)
	{
		await VorschauAnsichtClicked.InvokeAsync(e);
	}

	private async Task OnLiveAnsichtClicked(PreviewTopMultiBarLivePreviewEventArgs e)
	{
		await LiveAnsichtClicked.InvokeAsync(e);
	}

	/// <summary>
	/// The SEO check opens only for a selected page of type Standard with a positive ID; folders,
	/// other page types and IDs of 0 or less do nothing.
	/// </summary>
	private async Task OnSeoCheckClicked(PreviewTopMultiBarSeoCheckEventArgs e)
	{
		WebPage page = Context.PagesAndPreview.TreeSelectionInformation?.Page;

		if ((page != null) &&
			(page.Type == PageType.Standard) &&
			(page.ID > 0))
		{
			await SeoCheckComponentHelper.ShowSeoCheck(this.Modal, page.ID);
		}
	}

	/// <summary>
	/// Each sidebar is shown only for its own tab: design for DarstellungDesign, page tree for
	/// InlineEditing, wireframe for Wireframe. Every other sidebar is hidden, and the parent is
	/// notified only after all children are updated.
	/// </summary>
	private async Task OnActiveViewTabChanged(PreviewTopMultiBarActiveViewTabChangedEventArgs e)
	{
		internalPreview?.NotifyActiveViewTabChanged(e);

		if (displaySidebar != null)
		{
			await displaySidebar.SetVisibleSpecial(e.NewVisibleTab == PreviewTopMultiBarActiveViewTab.DarstellungDesign, e.MenuChangeMode, callStateHasChanged: true);
		}

		if (pagesSidebar != null)
		{
			await pagesSidebar.SetVisible(e.NewVisibleTab == PreviewTopMultiBarActiveViewTab.InlineEditing);
		}

		if (wireframeSidebar != null)
		{
			await wireframeSidebar.SetVisible(e.NewVisibleTab == PreviewTopMultiBarActiveViewTab.Wireframe);
		}

		await ActiveViewTabChanged.InvokeAsync(e);
	}

	/// <summary>
	/// The same rule applies to all three sidebars. A sidebar already in the requested state is
	/// skipped. Hiding is always allowed. Showing happens only when the current top-bar tab belongs
	/// to that sidebar: Standard for the page tree, DarstellungDesign for design, Wireframe for
	/// wireframe. For example, visible=true on tab Standard shows only the page tree and leaves the
	/// other two hidden.
	/// </summary>
	private async Task setPreviewPagesOrDesignSidebarVisibilityFromScripting(bool visible)
	{
		int tabIndex = Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex;
		// The tab stored in the context as an index is turned into the enum used in the
		// comparisons below.
		PreviewTopMultiBarActiveViewTab activeTopBarTab = PreviewTopMultiBarActiveViewTabChangedEventArgs.ConvertTabIndex(tabIndex);

		const string methodName = nameof(setPreviewPagesOrDesignSidebarVisibilityFromScripting);

		LogAndTraceHelper.LogInfo($"Betrete Methode '{methodName}': " +
			$"Setze Seitenbaum- und/oder Design-Sidebar sichtbar auf '{visible}' " +
			$"(aus Skripting, aktueller Tab: '{activeTopBarTab}').");

		if (pagesSidebar != null)
		{
			if (pagesSidebar.Visible != visible)
			{
				LogAndTraceHelper.LogInfo($"Setze Seitenbaum-Sidebar sichtbar auf '{visible}'.");

				//
				// Seitenbaum-Sidebar:
				// Wenn wir sie sichtbar schalten wollen, soll jedoch aktuell nicht als aktiver Tab angezeigt werden, tun wir dies nicht.
				//

				if ((!visible) ||
					(activeTopBarTab == PreviewTopMultiBarActiveViewTab.Standard))
				{
					LogAndTraceHelper.LogInfo($"Setze Seitenbaum-Sidebar sichtbar auf '{visible}'.");
					await pagesSidebar.SetVisible(visible, callStateHasChanged: true);
					// After each change the inner iframe gets the new state and the tab name as a
					// tuple; one call can post up to three such messages.
					MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("previewPagesOrDesignSidebarVisibilityWasSet", (visible, activeTopBarTab.ToString()), true);
				}
				else
				{
					LogAndTraceHelper.LogInfo($"Setze Seitenbaum-Sidebar sichtbar NICHT auf '{visible}', weil Tab aktuell '{activeTopBarTab}' ist.");
				}
			}
			else
			{
				LogAndTraceHelper.LogInfo($"Seitenbaum-Sidebar ist bereits sichtbar auf '{visible}'.");
			}
		}
		else
		{
			LogAndTraceHelper.LogWarn("Seitenbaum-Sidebar ist nicht vorhanden.");
		}

		if (displaySidebar != null)
		{
			if (displaySidebar.Visible != visible)
			{
				LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");

				//
				// Design-Sidebar:
				// Wenn wir sie sichtbar schalten wollen, soll jedoch aktuell nicht als aktiver Tab angezeigt werden, tun wir dies nicht.
				//

				if ((!visible) ||
					(activeTopBarTab == PreviewTopMultiBarActiveViewTab.DarstellungDesign))
				{
					LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");
					await displaySidebar.SetVisible(visible, callStateHasChanged: true);
					MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("previewPagesOrDesignSidebarVisibilityWasSet", (visible, activeTopBarTab.ToString()), true);
				}
				else
				{
					LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar NICHT auf '{visible}', " +
						$"weil Tab aktuell '{activeTopBarTab}' ist.");
				}
			}
			else
			{
				LogAndTraceHelper.LogInfo($"Design-Sidebar ist bereits sichtbar auf '{visible}'.");
			}
		}
		else
		{
			LogAndTraceHelper.LogWarn("Design-Sidebar ist nicht vorhanden.");
		}

		if (wireframeSidebar != null)
		{
			if (wireframeSidebar.Visible != visible)
			{
				LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");

				// Hiding is always allowed; showing happens only while the Wireframe tab is
				// active.
				if ((!visible) ||
					(activeTopBarTab == PreviewTopMultiBarActiveViewTab.Wireframe))
				{
					LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");
					await wireframeSidebar.SetVisible(visible, callStateHasChanged: true);
					MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("previewPagesOrDesignSidebarVisibilityWasSet", (visible, activeTopBarTab.ToString()), true);
				}
				else
				{
					LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar NICHT auf '{visible}', weil Tab aktuell '{activeTopBarTab}' ist.");
				}
			}
			else
			{
				LogAndTraceHelper.LogInfo($"Design-Sidebar ist bereits sichtbar auf '{visible}'.");
			}
		}
		else
		{
			LogAndTraceHelper.LogWarn("Design-Sidebar ist nicht vorhanden.");
		}
	}

	private async Task OnShowColumnView(PreviewTopMultiBarShowColumnViewEventArgs e)
	{
		await ShowColumnViewClicked.InvokeAsync(e);
	}

	private async Task OnGeneratePage(PreviewTopMultiBarGeneratePageEventArgs e)
	{
		await GeneratePageClicked.InvokeAsync(e);
	}

	/// <summary>
	/// If the main window tab changes visibility, the page tree is shown only for
	/// MenuItemKind.Pages, design editing is stopped, the design sidebar is hidden, and the result
	/// of SetVisible is returned. If visibility is unchanged, the call comes from the top-bar tabs:
	/// the sidebars are adjusted and false is always returned.
	/// </summary>
	public async Task<bool> SetVisibleSpecial(bool visible, MenuItemKind currentMenuItemKind, MenuChangeMode menuChangeMode, bool callStateHasChanged = true)
	{
		if (visible != Visible)
		{
			// Main-Window-Tab wird angeklickt.

			if (pagesSidebar != null)
			{
				bool pagesSidebarVisible = (currentMenuItemKind == MenuItemKind.Pages);
				await pagesSidebar.SetVisible(pagesSidebarVisible);

				if (internalPreview != null)
				{
					// Design editing is stopped only when the page tree, the preview and the top
					// bar all exist.
					await CloseDisplaySidebar();
				}
			}

			if (displaySidebar != null)
			{
				await displaySidebar.SetVisible(false);
			}

			return await SetVisible(visible);
		}
		else
		{
			// Im PreviewTopMultiBar werden die Tabs "Seitenbaum" / "Darstellung" / "Vorschau" angeklickt.

			bool anyVisibilityWasChanged = false;

			if (pagesSidebar != null)
			{
				// Each SetVisible result counts as a change flag, so one re-render covers all
				// three sidebars. For example, switching to Pages while the page tree is hidden
				// makes the flag true.
				anyVisibilityWasChanged |= await pagesSidebar.SetVisible(currentMenuItemKind == MenuItemKind.Pages);
			}

			if (wireframeSidebar != null)
			{
				anyVisibilityWasChanged |= await wireframeSidebar.SetVisible(false);
			}

			if (displaySidebar != null)
			{
				anyVisibilityWasChanged |= await displaySidebar.SetVisibleSpecial(false, menuChangeMode);
			}

			if (anyVisibilityWasChanged && callStateHasChanged)
			{
				// Going through InvokeAsync lets StateHasChanged run on the component's dispatcher
				// even when the caller is on another thread.
				await InvokeAsync(StateHasChanged);
			}

			return false;
		}
	}

	/// <summary>
	/// The parent is notified first, then the design and wireframe sidebars.
	/// </summary>
	private async Task OnInnerIFrameLoaded(string url)
	{
		await InnerIFrameLoaded.InvokeAsync(url);

		displaySidebar?.NotifyOnInnerIFrameLoaded(url);
		wireframeSidebar?.NotifyOnInnerIFrameLoaded(url);
	}

	private async Task StartEditDarstellung()
	{
		if (previewTopMultiBar != null)
		{
			await previewTopMultiBar.StartEditingDarstellung();
		}
	}

	/// <summary>
	/// Closing the design sidebar means stopping Darstellung editing in the top bar; nothing
	/// happens without a top bar.
	/// </summary>
	public async Task CloseDisplaySidebar()
	{
		if (previewTopMultiBar != null)
		{
			await previewTopMultiBar.StopEditingDarstellung();
		}
	}

	/// <summary>
	/// Like CloseDisplaySidebar, this goes only through the top bar, here to stop wireframe
	/// editing.
	/// </summary>
	public async Task CloseWireframeSidebar()
	{
		if (previewTopMultiBar != null)
		{
			await previewTopMultiBar.StopEditingWireframe();
		}
	}

	private async Task OnNotifySelectionInformationChanged(EventArgs args)
	{
		await Task.CompletedTask;

		// Bei Seitenbaum-Auswahl wird die Themen-Gruppierung im TopMultiBar zurückgesetzt.
		previewTopMultiBar?.NotifySelectionInformationChanged();
	}

	/// <summary>
	/// Design editing is stopped before the preview selects content, and even when no preview
	/// exists.
	/// </summary>
	private async Task OnNeedSelectInInlineEditingNow(PageTreeNeedSelectContentInInlineEditingEventArgs e)
	{
		await CloseDisplaySidebar();

		if (internalPreview != null)
		{
			await internalPreview.SelectInInlineEditingNow(e);
		}
	}

	/// <summary>
	/// Same order as OnNeedSelectInInlineEditingNow; only the preview method called differs.
	/// </summary>
	private async Task OnNeedSelectInInlineEditingAferLoadContent(PageTreeNeedSelectContentInInlineEditingEventArgs e)
	{
		await CloseDisplaySidebar();

		if (internalPreview != null)
		{
			await internalPreview.SelectInInlineEditingAferLoadContent(e);
		}
	}
	#endregion
}
