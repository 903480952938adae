/*
 * Hosts the page-editing and preview panel: a top tab bar, three sidebars (page tree, wireframe,
 * display/design) and an internal preview, with their events wired to each other. Child references
 * are captured during rendering, so each call into a child first checks for null. Page-tree fill
 * and clear requests made before capture are stored as flags in the shared MainFormContext and run
 * by OnAfterRenderAsync after a later render. A tab change in the top bar shows only the sidebar
 * that belongs to the new tab. Calls from the preview's scripting can hide any sidebar, but can
 * show only the one matching the current tab.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Display;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Pages.UI;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Pages.UI.SeoCheck;
using NorvoFen.Main.Preview.UI;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.Shell.UI.Wireframe;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Shell.UI.PagesAndPreview
{
    public class PagesAndPreview
        : MainComponentRootPanelsBase, IUpdateUI
    {
        /// <summary>
        /// Shared main-window state. Its PagesAndPreview part holds the pending fill/clear flags,
        /// the last tree selection and the active tab index, which this component reads and writes.
        /// </summary>
        [Inject] private MainFormContext Context { get; set; }
        /// <summary>
        /// This field and the four below are set by the reference captures in BuildRenderTree. They
        /// stay null until the first render has run, which is why every member that uses them
        /// checks for null first.
        /// </summary>
        private PagesSidebar pagesSidebar { get; set; }
        private WireframeSidebar wireframeSidebar { get; set; }
        private DisplaySidebar displaySidebar { get; set; }
        private InternalPreview internalPreview { get; set; }
        private PreviewTopMultiBar previewTopMultiBar { get; set; }

        /// <summary>
        /// Counts the transitions to visible. The running total is handed to the preview, e.g. 1 on
        /// first showing and 2 after the panel was hidden and shown again.
        /// </summary>
        private int _madeVisibleCount = 0;

        protected override bool InitialVisible => true;

        /// <summary>
        /// Fill and clear requests that arrived before the page tree reference was captured are
        /// carried out here, after a render has set the reference. Clear runs before fill, so when
        /// both are pending (a project closed and another opened) the tree ends up filled.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            await checkWantClear();
            await checkWantFill();
        }

        protected override async Task OnVisibilityChanged()
        {
            // Only a change to visible is counted; hiding leaves the count alone.
            if (Visible)
            {
                _madeVisibleCount++;
                // The count still rises when the preview isn't captured yet, so a later
                // notification carries the full total.
                if (internalPreview != null)
                {
                    await internalPreview.NotifyMadeVisible(_madeVisibleCount);
                }
            }
            await base.OnVisibilityChanged();
        }

        private async Task checkWantFill()
        {
            if (Context.PagesAndPreview.WantFill)
            {
                // The flag is cleared before the call because PageTreeFill sets it again if the
                // sidebar is still null. That keeps the request pending for the next render
                // instead of losing it.
                Context.PagesAndPreview.WantFill = false;
                await PageTreeFill();
            }
        }

        private async Task checkWantClear()
        {
            if (Context.PagesAndPreview.WantClear)
            {
                // Reset first for the same reason as in checkWantFill: PageTreeClear re-arms the
                // flag when the sidebar is missing.
                Context.PagesAndPreview.WantClear = false;
                await PageTreeClear();
            }
        }

        /// <summary>
        /// Fills the tree right away when the sidebar exists. Otherwise it records the request in
        /// the context so the next OnAfterRenderAsync retries it.
        /// </summary>
        public async Task PageTreeFill()
        {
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
        /// Clears the tree now, or defers the clear the same way PageTreeFill defers a fill.
        /// </summary>
        public async Task PageTreeClear()
        {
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
        /// Forwards to the preview helper. Unlike fill and clear, the request is dropped with no
        /// deferral when the preview hasn't been rendered yet.
        /// </summary>
        public async Task PreviewShowFile(
            string previewFilePathInput, string previewHttpUrlInput,
            bool rendered, string anchorNameInput, bool needPhp,
            bool forceReload = false)
        {
            if (internalPreview != null)
            {
                await internalPreview.PreviewHelper.ShowFile(previewFilePathInput, previewHttpUrlInput, rendered, anchorNameInput, needPhp, forceReload);
            }
        }

        /// <summary>
        /// Shows the page and exception in the preview, or does nothing while the preview isn't
        /// captured.
        /// </summary>
        public async Task PreviewShowRenderingError(WebPage page, Exception exception)
        {
            if (internalPreview != null)
            {
                await internalPreview.PreviewHelper.ShowRenderingError(page, exception);
            }
        }

        /// <summary>
        /// Passes anchor and PHP flag to the preview helper, which decides whether an update is
        /// needed. This is a no-op before capture.
        /// </summary>
        public async Task PreviewCheckDoUpdatePreview(string anchorName, bool needPhp)
        {
            if (internalPreview != null)
            {
                await internalPreview.PreviewHelper.CheckDoUpdatePreview(anchorName, needPhp);
            }
        }

        /// <summary>
        /// Sends a named message with payload to the preview's inner iframe. Nothing is sent while
        /// the preview is missing.
        /// </summary>
        public async Task PreviewPostMessageToInnerIFrame(string message, object data)
        {
            if (internalPreview != null)
            {
                await internalPreview.PostMessageToInnerIFrame(message, data);
            }
        }

        /// <summary>
        /// Returns null while the page tree isn't captured; otherwise it returns whatever the
        /// sidebar reports as selected.
        /// </summary>
        public WebPageCompactViewModel GetPageTreeCurrentlySelectedPage()
        {
            return pagesSidebar?.GetCurrentlySelectedPage();
        }

        /// <summary>
        /// Moves the tree selection as described by gotoSelectInfo. Before capture the request is
        /// ignored, not deferred.
        /// </summary>
        public async Task PageTreeGoto(GotoSelectInfo gotoSelectInfo)
        {
            if (pagesSidebar != null)
            {
                await pagesSidebar.Goto(gotoSelectInfo);
            }
        }

        [Parameter] public EventCallback NeedCloseDisplaySidebar { get; set; }

        /// <summary>
        /// Raised by DisplaySidebar. The sidebar is closed by telling the top bar to stop display
        /// editing, and only once the preview has been captured.
        /// </summary>
        private async Task OnNeedCloseDisplaySidebar()
        {
            if (internalPreview != null)
            {
                await CloseDisplaySidebar();
            }
        }

        /// <summary>
        /// Raised by WireframeSidebar. This stops wireframe editing through the top bar, with the
        /// same preview check as the display case.
        /// </summary>
        private async Task OnNeedCloseWireframeSidebar()
        {
            if (internalPreview != null)
            {
                await CloseWireframeSidebar();
            }
        }

        /// <summary>
        /// Returns at once after queuing. The lambda runs later on the idle queue, so the project
        /// state and the internalPreview field are read when it runs, not when the event fires.
        /// </summary>
        private async Task OnSelectedPageChanged(PageTreeSelectedPageChangedEventArgs e)
        {
            //Schreibe die Arbeit erstmal in die Queue,
            //damit die UI nicht hängt und sofort wieder frei ist für den Nutzer.
            MainHost.Instance.IdleQueueProcessor.AddAsync("Baum-Selektion geändert.", async () =>
            {
                // Check if project is loaded BEFORE attempting to refresh preview
                if (!MainHost.Instance.Project.IsLoaded)
                {
                    // With no project loaded, the preview isn't touched and only a warning is
                    // logged.
                    LogAndTraceHelper.LogWarn(
                        $"OnSelectedPageChanged aufgerufen im Auswahl-Modus '{e.SelectionInfo.SelectionMode}' " +
                        $"Überspringe Vorschau-Aktualisierung, da Projekt nicht geladen ist.");
                    return;
                }

                LogAndTraceHelper.LogInfo(
                    $"OnSelectedPageChanged aufgerufen im Auswahl-Modus '{e.SelectionInfo.SelectionMode}' " +
                    $"auf Seite '{e.SelectionInfo.Page?.Name}', ID #{e.SelectionInfo.Page?.ID ?? -1}, " +
                    $"Projektordner '{e.SelectionInfo.ProjectFolder?.Name}', ID # {e.SelectionInfo.ProjectFolder?.ID ?? -1}");

                // A selection can be a project folder with no page; in that case there is nothing
                // to preview.
                if (e.SelectionInfo.Page == null)
                {
                    LogAndTraceHelper.LogInfo("Überspringe Vorschau-Aktualisierung, da keine Seite ausgewählt ist.");
                    return;
                }

                if (internalPreview != null)
                {
                    LogAndTraceHelper.LogInfo("Aktualisiere Vorschau.");
                    // The preview is made visible before it gets the selection, so the selection
                    // lands on a shown preview.
                    await internalPreview.SetVisible(true);
                    await internalPreview.SetPageSelectionInfo(e.SelectionInfo);
                }
            });
            // Keeps the async signature without waiting for the queued work.
            await Task.CompletedTask;
        }

        /// <summary>
        /// Called after the inner iframe navigates. The tree is synced to the URL only when the
        /// last recorded tree selection was in page mode; with no recorded selection or another
        /// mode the tree is left as it is.
        /// </summary>
        public void PageTreeCheckSync(string url, string frame)
        {
            if (internalPreview == null || pagesSidebar == null)
            {
                return;
            }

            LogAndTraceHelper.LogInfo($"Inside async on start navigate with URL '{url}'.");

            var lastSelectionInformation = Context.PagesAndPreview.TreeSelectionInformation;
            if (lastSelectionInformation != null)
            {
                if (lastSelectionInformation.SelectionMode == TreeSelectionMode.Page)
                {
                    pagesSidebar.CheckSync(url, frame, true);
                }
            }
        }

        #region IUpdateUI

        /// <summary>
        /// Both IUpdateUI members are deliberate no-ops; this panel refreshes through its children.
        /// </summary>
        void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
        {
            //nichts zu tun
        }

        void IUpdateUI.PerformUpdateUI(object userState)
        {
            //nichts zu tun
        }

        #endregion IUpdateUI

        /// <summary>
        /// Same result as GetPageTreeCurrentlySelectedPage: null while the tree isn't captured.
        /// </summary>
        public WebPageCompactViewModel GetCurrentSelectedPage()
        {
            return pagesSidebar?.GetCurrentlySelectedPage();
        }

        /// <summary>
        /// Returns early instead of nesting; otherwise it behaves like
        /// PreviewPostMessageToInnerIFrame.
        /// </summary>
        public async Task PostMessageToInnerIFrame(string message, object data)
        {
            if (internalPreview == null)
            {
                return;
            }

            await internalPreview.PostMessageToInnerIFrame(message, data);
        }

        /// <summary>
        /// Passes the nullable page ID through to the sidebar unchanged. The call is ignored before
        /// the sidebar is captured.
        /// </summary>
        public async Task PageTreeRefreshNodeData(int? pageId)
        {
            if (pagesSidebar == null)
            {
                return;
            }

            await pagesSidebar.RefreshNodeData(pageId);
        }

        #region Events from InternalPreview

        /// <summary>
        /// These callbacks let the parent receive events from the top bar and preview; the relay
        /// handlers below raise them.
        /// </summary>
        [Parameter] public EventCallback<BlazorWebApiCallNotificationReceivedEventArgs> BlazorWebApiCallNotificationReceived { get; set; }
        [Parameter] public EventCallback<PreviewTopMultiBarVorschauPreviewEventArgs> VorschauAnsichtClicked { get; set; }
        [Parameter] public EventCallback<PreviewTopMultiBarLivePreviewEventArgs> LiveAnsichtClicked { get; set; }
        [Parameter] public EventCallback<PreviewTopMultiBarActiveViewTabChangedEventArgs> ActiveViewTabChanged { get; set; }
        [Parameter] public EventCallback<PreviewTopMultiBarShowColumnViewEventArgs> ShowColumnViewClicked { get; set; }
        [Parameter] public EventCallback<PreviewTopMultiBarGeneratePageEventArgs> GeneratePageClicked { get; set; }
        [Parameter] public EventCallback<string> InnerIFrameLoaded { get; set; }

        #endregion Events from InternalPreview

        #region Implementation: Events from InternalPreview

        /// <summary>
        /// Two command names are handled here and never reach the parent; every other command is
        /// forwarded through BlazorWebApiCallNotificationReceived.
        /// </summary>
        private async Task OnBlazorWebApiCallNotificationReceived(BlazorWebApiCallNotificationReceivedEventArgs e)
        {
            if (e.IsEffectiveCommandName("EditDarstellung"))
            {
                // Without a display sidebar, EditDarstellung is swallowed: editing isn't started
                // and nothing is forwarded.
                if (displaySidebar != null)
                {
                    // The top bar enters display editing first, then the sidebar receives the
                    // command parameters.
                    await StartEditDarstellung();
                    await displaySidebar.HandleEditDarstellung(e.CommandParameters);
                }
            }
            else if (e.IsEffectiveCommandName("SetPreviewPagesOrDesignSidebarVisibility"))
            {
                // The ?. operator turns a null parameter collection into a null value before
                // conversion.
                bool visible = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(e.CommandParameters?.GetValue("visible"), false);
                await setPreviewPagesOrDesignSidebarVisibilityFromScripting(visible);
            }
            else
            {
                await BlazorWebApiCallNotificationReceived
                    .InvokeAsync(e);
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
        /// A selection of a folder, a page of another type, or a page with ID 0 or below opens no
        /// dialog.
        /// </summary>
        private async Task OnSeoCheckClicked(PreviewTopMultiBarSeoCheckEventArgs e)
        {
            // Verwende die aktuell im Seitenbaum selektierte Seite, nicht die im Inline-Editing geladene.
            // So funktioniert der SEO-Check immer, unabhängig vom aktiven Tab (Seite, Wireframe, Vorschau).
            var page = Context.PagesAndPreview.TreeSelectionInformation?.Page;
            if (page is { Type: PageType.Seite, ID: > 0 })
            {
                await SeoCheckComponentHelper.ShowSeoCheck(Modal, page.ID);
            }
        }

        private async Task OnActiveViewTabChanged(PreviewTopMultiBarActiveViewTabChangedEventArgs e)
        {
            // The preview is told first and not awaited. Each sidebar is then shown only when it
            // belongs to the new tab: switching to Wireframe shows the wireframe sidebar and hides
            // the page tree and the display sidebar.
            internalPreview?.NotifyActiveViewTabChanged(e);
            if (displaySidebar != null)
            {
                await displaySidebar.SetVisibleSpecial(
                    e.NewVisibleTab == PreviewTopMultiBarActiveViewTab.DarstellungDesign, e.MenuChangeMode);
            }
            if (pagesSidebar != null)
            {
                await pagesSidebar.SetVisible(e.NewVisibleTab == PreviewTopMultiBarActiveViewTab.InlineEditing);
            }
            if(wireframeSidebar != null)
            {
                await wireframeSidebar.SetVisible(e.NewVisibleTab == PreviewTopMultiBarActiveViewTab.Wireframe);
            }

            // The parent is notified last, after all sidebars have been set.
            await ActiveViewTabChanged.InvokeAsync(e);
        }

        /// <summary>
        /// The current tab comes from the index stored in the context. Each of the three sidebars
        /// is handled on its own: it is skipped when already in the requested state, may always be
        /// hidden, and is shown only when the tab matches. Example: visible=true on the
        /// InlineEditing tab shows only a hidden page tree, and the other two log a refusal.
        /// </summary>
        private async Task setPreviewPagesOrDesignSidebarVisibilityFromScripting(bool visible)
        {
            int activeViewTabIndex = Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex;
            var activeTopBarTab = PreviewTopMultiBarActiveViewTabChangedEventArgs.ConvertTabIndex(activeViewTabIndex);

            LogAndTraceHelper.LogInfo(
                $"Betrete Methode '{nameof(setPreviewPagesOrDesignSidebarVisibilityFromScripting)}': " +
                $"Setze Seitenbaum- und/oder Design-Sidebar sichtbar auf '{visible}' " +
                $"(aus Skripting, aktueller Tab: '{activeTopBarTab}').");

            if (pagesSidebar != null)
            {
                if (pagesSidebar.Visible != visible)
                {
                    LogAndTraceHelper.LogInfo($"Setze Seitenbaum-Sidebar sichtbar auf '{visible}'.");
                    if (visible == false ||
                        activeTopBarTab == PreviewTopMultiBarActiveViewTab.InlineEditing)
                    {
                        LogAndTraceHelper.LogInfo($"Setze Seitenbaum-Sidebar sichtbar auf '{visible}'.");
                        await pagesSidebar.SetVisible(visible);
                        // This is posted once per sidebar that actually changed, so a single hide
                        // call can send up to three messages. It goes through the main form and is
                        // skipped when the application context or main form is null.
                        MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame(
                            "previewPagesOrDesignSidebarVisibilityWasSet",
                            new
                            {
                                visible = visible,
                                activeTopBarTab = activeTopBarTab.ToString()
                            });
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo(
                            $"Setze Seitenbaum-Sidebar sichtbar NICHT auf '{visible}', weil Tab aktuell '{activeTopBarTab}' ist.");
                    }
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"Seitenbaum-Sidebar ist bereits sichtbar auf '{visible}'.");
                }
            }
            else
            {
                LogAndTraceHelper.LogWarn($"Seitenbaum-Sidebar ist nicht vorhanden.");
            }

            if (displaySidebar != null)
            {
                if (displaySidebar.Visible != visible)
                {
                    LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");
                    // Hiding is always allowed; showing needs the DarstellungDesign tab.
                    if (visible == false ||
                        activeTopBarTab == PreviewTopMultiBarActiveViewTab.DarstellungDesign)
                    {
                        LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");
                        await displaySidebar.SetVisible(visible);
                        MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame(
                            "previewPagesOrDesignSidebarVisibilityWasSet",
                            new
                            {
                                visible = visible,
                                activeTopBarTab = activeTopBarTab.ToString()
                            });
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo(
                            $"Setze Design-Sidebar sichtbar NICHT auf '{visible}', weil Tab aktuell '{activeTopBarTab}' ist.");
                    }
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"Design-Sidebar ist bereits sichtbar auf '{visible}'.");
                }
            }
            else
            {
                LogAndTraceHelper.LogWarn($"Design-Sidebar ist nicht vorhanden.");
            }

            if (wireframeSidebar != null)
            {
                if (wireframeSidebar.Visible != visible)
                {
                    LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");
                    // Here the tab check is against Wireframe; otherwise this block behaves like
                    // the two above.
                    if (visible == false ||
                        activeTopBarTab == PreviewTopMultiBarActiveViewTab.Wireframe)
                    {
                        LogAndTraceHelper.LogInfo($"Setze Design-Sidebar sichtbar auf '{visible}'.");
                        await wireframeSidebar.SetVisible(visible);
                        MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame(
                            "previewPagesOrDesignSidebarVisibilityWasSet",
                            new
                            {
                                visible = visible,
                                activeTopBarTab = activeTopBarTab.ToString()
                            });
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo(
                            $"Setze Design-Sidebar sichtbar NICHT auf '{visible}', weil Tab aktuell '{activeTopBarTab}' ist.");
                    }
                }
                else
                {
                    LogAndTraceHelper.LogInfo($"Design-Sidebar ist bereits sichtbar auf '{visible}'.");
                }
            }
            else
            {
                LogAndTraceHelper.LogWarn($"Design-Sidebar ist nicht vorhanden.");
            }
        }

        /// <summary>
        /// This handler and OnGeneratePage pass the top-bar or preview event to the parent
        /// unchanged.
        /// </summary>
        private async Task OnShowColumnView(PreviewTopMultiBarShowColumnViewEventArgs e)
        {
            await ShowColumnViewClicked.InvokeAsync(e);
        }

        private async Task OnGeneratePage(PreviewTopMultiBarGeneratePageEventArgs e)
        {
            await GeneratePageClicked.InvokeAsync(e);
        }

        /// <summary>
        /// When the panel's own visibility changes, the page tree is shown only for the Pages menu
        /// kind, display editing is stopped, the other two sidebars are hidden, and the result of
        /// the panel's SetVisible is returned. When visibility stays the same, only the sidebars
        /// are adjusted and false is returned.
        /// </summary>
        public async Task<bool> SetVisibleSpecial(
            bool visible, MenuItemKind currentMenuItemKind, MenuChangeMode menuChangeMode, bool callStateHasChanged = true)
        {
            if (visible != Visible)
            {
                if (pagesSidebar != null)
                {
                    bool visibleIfPages = currentMenuItemKind == MenuItemKind.Pages;
                    // Hiding the panel still sets the page tree from the menu kind; the outer
                    // div's CSS class hides everything together.
                    await pagesSidebar.SetVisible(visibleIfPages);
                    if (internalPreview != null)
                    {
                        await CloseDisplaySidebar();
                    }
                }

                if (displaySidebar != null)
                {
                    await displaySidebar.SetVisible(false);
                }

                if (wireframeSidebar != null)
                {
                    await wireframeSidebar.SetVisible(false);
                }

                return await SetVisible(visible); //mit callStateHasChanged
            }
            else
            {
                // With |=, every SetVisible call runs, unlike with ||, so each sidebar is updated
                // even after an earlier one reported a change.
                bool any = false;

                if (pagesSidebar != null)
                {
                    any |= await pagesSidebar.SetVisible(
                        currentMenuItemKind == MenuItemKind.Pages);
                }

                if (wireframeSidebar != null)
                {
                    any |= await wireframeSidebar.SetVisible(false);
                }

                if (displaySidebar != null)
                {
                    // The display sidebar gets the menu change mode; the others get a plain
                    // visibility flag.
                    any |= await displaySidebar.SetVisibleSpecial(false, menuChangeMode);
                }

                // The re-render happens only if a child reported a change and the caller didn't
                // opt out. Passing false lets a caller batch several updates into one render.
                if (any && callStateHasChanged)
                {
                    await InvokeAsync(StateHasChanged);
                }

                // False because the panel's own visibility didn't change, even if sidebars did.
                return (false);
            }
        }

        #endregion Implementation: Events from InternalPreview

        #region Implementation: Events from InnerIFrame

        /// <summary>
        /// The parent hears about the load first. Then the tree is synced to the URL without a
        /// frame name, and then both design sidebars are told about the URL.
        /// </summary>
        private async Task OnInnerIFrameLoaded(string url)
        {
            await InnerIFrameLoaded.InvokeAsync(url);

            PageTreeCheckSync(url, null);

            displaySidebar?.NotifyOnInnerIFrameLoaded(url);
            wireframeSidebar?.NotifyOnInnerIFrameLoaded(url);
        }

        #endregion Implementation: Events from InnerIFrame

        /// <summary>
        /// Display editing is started through the top bar, which owns the tab state. Before capture
        /// this does nothing.
        /// </summary>
        private async Task StartEditDarstellung()
        {
            if (previewTopMultiBar != null)
            {
                await previewTopMultiBar.StartEditingDarstellung();
            }
        }

        /// <summary>
        /// The display sidebar is closed indirectly by stopping display editing in the top bar, so
        /// tab state and sidebar stay in step.
        /// </summary>
        public async Task CloseDisplaySidebar()
        {
            if (previewTopMultiBar != null)
            {
                await previewTopMultiBar.StopEditingDarstellung();
            }
        }

        /// <summary>
        /// Wireframe counterpart of CloseDisplaySidebar.
        /// </summary>
        public async Task CloseWireframeSidebar()
        {
            if (previewTopMultiBar != null)
            {
                await previewTopMultiBar.StopEditingWireframe();
            }
        }

        /// <summary>
        /// The top bar is notified synchronously. The awaited completed task only keeps the method
        /// async for the EventCallback.
        /// </summary>
        private async Task OnNotifySelectionInformationChanged(EventArgs args)
        {
            await Task.CompletedTask;
            previewTopMultiBar?.NotifySelectionInformationChanged();
        }

        private async Task OnNeedSelectInInlineEditingNow(
            PageTreeNeedSelectContentInInlineEditingEventArgs e)
        {
            await CloseDisplaySidebar(); //bereits hier, weil sie nach DoSelectNodeInInlineEditing() geschlossen werden würde, denn dort wird die TabSelection geändert
            if (internalPreview != null)
            {
                await internalPreview.SelectInInlineEditingNow(e);
            }
        }

        private async Task OnNeedSelectInInlineEditingAferLoadContent(
            PageTreeNeedSelectContentInInlineEditingEventArgs e)
        {
            await CloseDisplaySidebar(); //bereits hier, weil sie nach DoSelectNodeInInlineEditing() geschlossen werden würde, denn dort wird die TabSelection geändert
            if (internalPreview != null)
            {
                await internalPreview.SelectInInlineEditingAferLoadContent(e);
            }
        }

        #region Rendering

        /// <summary>
        /// Runs in the browser. It watches the element with ID zp-sidebars-internal-preview for any
        /// DOM change and makes the currently visible sidebar resizable on its right edge, once per
        /// element thanks to the uiResizable data check. While dragging it shows an overlay and
        /// copies the new width to the other sidebars, so they keep the same width.
        /// </summary>
        private const string SidebarResizerScript = @"<script>
            $(function () {
                let $overlay = $('<div id=""resize-overlay""></div>').appendTo('body');
                let observer;

                function updateSidebarWidth(target, width) {
                    let $sidebars = $('#zp-pages, #zp-wireframe-sidebar, #zp-display-sidebar, #zp-search').not(target);
                    $sidebars.each(function () {
                        if (this.style.width !== width + 'px') {
                            this.style.width = width + 'px';
                        }
                    });
                }

                function makeResizable($sidebar) {
                    if (!$sidebar.length || !$sidebar.is(':visible')) return;

                    if ($sidebar.data(""uiResizable"")) {
                        return;
                    }

                    $sidebar.resizable({
                        handles: 'e',
                        start: function () {
                            $overlay.show();
                        },
                        resize: function (event, ui) {
                            updateSidebarWidth($sidebar, ui.size.width);
                        },
                        stop: function (event, ui) {
                            updateSidebarWidth($sidebar, ui.size.width);
                            $overlay.hide();
                        }
                    });
                }

                function initializeResizer() {
                    let $activeSidebar = $('#zp-pages, #zp-wireframe-sidebar, #zp-display-sidebar').filter(':visible');
                    if ($activeSidebar.length) {
                        makeResizable($activeSidebar);
                    }
                }

                function observeSidebarChanges() {
                    let targetNode = document.getElementById('zp-sidebars-internal-preview');

                    if (!targetNode) return;

                    observer = new MutationObserver(() => {
                        initializeResizer();
                    });

                    observer.observe(targetNode, { attributes: true, childList: true, subtree: true });
                }

                $(document).ready(function () {
                    observeSidebarChanges();
                    initializeResizer();
                });

                $(window).on('beforeunload', function () {
                    if (observer) observer.disconnect();
                });
            });
        </script>";

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can diff consistently. The top bar
        /// and the preview get the same click handlers, so a click from either reaches the same
        /// relay, while tab changes come only from the top bar.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "zp-pages-internal-preview");
            // VisibilityCssClass comes from the base class and shows or hides the whole panel with
            // one class.
            builder.AddAttribute(2, "class", VisibilityCssClass);

            builder.OpenComponent<PreviewTopMultiBar>(3);
            builder.AddComponentParameter(4, "VorschauAnsichtClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarVorschauPreviewEventArgs>(this, OnVorschauAnsichtClicked));
            builder.AddComponentParameter(5, "LiveAnsichtClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarLivePreviewEventArgs>(this, OnLiveAnsichtClicked));
            builder.AddComponentParameter(6, "SeoCheckClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarSeoCheckEventArgs>(this, OnSeoCheckClicked));
            builder.AddComponentParameter(7, "ActiveViewTabChanged",
                EventCallback.Factory.Create<PreviewTopMultiBarActiveViewTabChangedEventArgs>(this, OnActiveViewTabChanged));
            builder.AddComponentParameter(8, "GeneratePageClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarGeneratePageEventArgs>(this, OnGeneratePage));
            builder.AddComponentParameter(9, "ShowColumnViewClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarShowColumnViewEventArgs>(this, OnShowColumnView));
            // The cast assumes the captured component is a PreviewTopMultiBar; this assignment is
            // what the null checks on previewTopMultiBar wait for.
            builder.AddComponentReferenceCapture(10, component => previewTopMultiBar = (PreviewTopMultiBar)component);
            builder.CloseComponent();

            builder.OpenElement(11, "div");
            // The resizer script looks up this ID to attach its MutationObserver, so changing it
            // disables resizing.
            builder.AddAttribute(12, "id", "zp-sidebars-internal-preview");

            builder.OpenComponent<PagesSidebar>(13);
            builder.AddComponentParameter(14, "NeedSelectInInlineEditingNow",
                EventCallback.Factory.Create<PageTreeNeedSelectContentInInlineEditingEventArgs>(this, OnNeedSelectInInlineEditingNow));
            builder.AddComponentParameter(15, "NeedSelectInInlineEditingAferLoadContent",
                EventCallback.Factory.Create<PageTreeNeedSelectContentInInlineEditingEventArgs>(this, OnNeedSelectInInlineEditingAferLoadContent));
            builder.AddComponentParameter(16, "SelectedPageChanged",
                EventCallback.Factory.Create<PageTreeSelectedPageChangedEventArgs>(this, OnSelectedPageChanged));
            builder.AddComponentReferenceCapture(17, component => pagesSidebar = (PagesSidebar)component);
            builder.CloseComponent();

            builder.OpenComponent<WireframeSidebar>(18);
            builder.AddComponentParameter(19, "NeedCloseWireframeSidebar",
                EventCallback.Factory.Create(this, OnNeedCloseWireframeSidebar));
            builder.AddComponentReferenceCapture(20, component => wireframeSidebar = (WireframeSidebar)component);
            builder.CloseComponent();

            builder.OpenComponent<DisplaySidebar>(21);
            builder.AddComponentParameter(22, "NeedCloseDisplaySidebar",
                EventCallback.Factory.Create(this, OnNeedCloseDisplaySidebar));
            builder.AddComponentReferenceCapture(23, component => displaySidebar = (DisplaySidebar)component);
            builder.CloseComponent();

            builder.OpenComponent<InternalPreview>(24);
            builder.AddComponentParameter(25, "VorschauAnsichtClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarVorschauPreviewEventArgs>(this, OnVorschauAnsichtClicked));
            builder.AddComponentParameter(26, "LiveAnsichtClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarLivePreviewEventArgs>(this, OnLiveAnsichtClicked));
            builder.AddComponentParameter(27, "SeoCheckClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarSeoCheckEventArgs>(this, OnSeoCheckClicked));
            builder.AddComponentParameter(28, "GeneratePageClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarGeneratePageEventArgs>(this, OnGeneratePage));
            builder.AddComponentParameter(29, "ShowColumnViewClicked",
                EventCallback.Factory.Create<PreviewTopMultiBarShowColumnViewEventArgs>(this, OnShowColumnView));
            builder.AddComponentParameter(30, "BlazorWebApiCallNotificationReceived",
                EventCallback.Factory.Create<BlazorWebApiCallNotificationReceivedEventArgs>(this, OnBlazorWebApiCallNotificationReceived));
            builder.AddComponentParameter(31, "NotifySelectionInformationChanged",
                EventCallback.Factory.Create<EventArgs>(this, OnNotifySelectionInformationChanged));
            // The preview exposes its iframe-loaded event under the parameter name
            // InnerIFrameLoaded2; the name must match the preview's parameter.
            builder.AddComponentParameter(32, "InnerIFrameLoaded2",
                EventCallback.Factory.Create<string>(this, OnInnerIFrameLoaded));
            builder.AddComponentReferenceCapture(33, component => internalPreview = (InternalPreview)component);
            builder.CloseComponent();

            // The script is placed inside the sidebar container, after all children, so the
            // elements it selects already exist when it runs.
            builder.AddMarkupContent(34, SidebarResizerScript);

            // Closes the sidebar container first, then the outer panel div.
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion Rendering
    }
}
