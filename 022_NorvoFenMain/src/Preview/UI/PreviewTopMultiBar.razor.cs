/*
 * Renders the preview toolbar: a search bar, view and live links, a dropdown of page actions, and
 * a tab strip that picks edit, design or wireframe view. updateUi computes the visibility flags
 * from the project's loaded and published state and the tree selection mode. It runs after every
 * parameter update and when the host calls NotifySelectionInformationChanged. Clicks go to the
 * parent through EventCallback parameters, mostly with the current page id. Tab changes, whether
 * from the user or from the Start/Stop methods, first write the shared
 * CurrentPreviewModeActiveViewTabIndex and then raise ActiveViewTabChanged. The copy actions run
 * later on the host's idle queue.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Pages.UI.Operations.Page.Copy;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

namespace NorvoFen.Main.Preview.UI
{
    /// <summary>
    /// Multibar welche die Art der Anzeige in der Vorschau setzt. Und dann auch noch ein bissle SEO Check.
    /// </summary>
    public class PreviewTopMultiBar
        : RalvenorComponentBase
    {
        /// <summary>
        /// Shared window state: the active view tab index is read and written here, and
        /// TreeCurrentPageId is forwarded in event args.
        /// </summary>
        [Inject] private MainFormContext Context { get; set; } = null!;

        /// <summary>
        /// Each callback is raised with a new args object; if the parent binds none, invoking the
        /// default EventCallback does nothing.
        /// </summary>
        [Parameter]
        public EventCallback<PreviewTopMultiBarSeoCheckEventArgs> SeoCheckClicked { get; set; }
        [Parameter]
        public EventCallback<PreviewTopMultiBarVorschauPreviewEventArgs> VorschauAnsichtClicked { get; set; }
        [Parameter]
        public EventCallback<PreviewTopMultiBarLivePreviewEventArgs> LiveAnsichtClicked { get; set; }
        /// <summary>
        /// Raised for user tab clicks and for the programmatic Start/Stop switches, told apart by
        /// MenuChangeMode in the args.
        /// </summary>
        [Parameter]
        public EventCallback<PreviewTopMultiBarActiveViewTabChangedEventArgs> ActiveViewTabChanged { get; set; }
        [Parameter]
        public EventCallback<PreviewTopMultiBarShowColumnViewEventArgs> ShowColumnViewClicked { get; set; }
        [Parameter]
        public EventCallback<PreviewTopMultiBarGeneratePageEventArgs> GeneratePageClicked { get; set; }

        /// <summary>
        /// These indexes must match both the order of the DxTab children in BuildRenderTree and the
        /// 0/1/2 cases in ConvertTabIndex.
        /// </summary>
        private const int tabIndexOfEditTab = 0;
        private const int tabIndexOfDisplayTab = 1;
        private const int tabIndexOfWireframeTab = 2;

        /// <summary>
        /// Set only in updateUi and read by BuildRenderTree to include or skip their items.
        /// </summary>
        private bool canShowSeoCheckButton;
        private bool canShowColumnViewButton;
        private bool canShowLiveAnsichtButton;
        private bool canShowPreviewWireframeDisplayToggle;
        /// <summary>
        /// Makes sure ResetMode runs at most once per component instance unless prefered is true.
        /// The flag stays false while no project is loaded, so a later call can still reset.
        /// </summary>
        private bool _everResetMode;

        protected override void OnParametersSet()
        {
            // Checked again here because the project may finish loading after initialization;
            // OnParametersSet runs after init and on each parent re-render.
            checkDoResetMode();
            updateUi();
        }

        private void updateUi()
        {
            // If TreeSelectionInformation is null, the null-conditional comparison with Page is
            // false, so the item stays hidden.
            this.canShowSeoCheckButton = MainHost.Instance.Project.IsLoaded && this.Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.Page;
            this.canShowColumnViewButton = MainHost.Instance.Project.IsLoaded && this.Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.Page;
            // The live link ignores the tree selection and only needs a project that was published
            // at least once.
            canShowLiveAnsichtButton = MainHost.Instance.Project.IsLoaded && MainHost.Instance.Project.WasEverPublished;
            this.canShowPreviewWireframeDisplayToggle = MainHost.Instance.Project.IsLoaded && this.Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.Page;
            // The explicit re-render lets a call from NotifySelectionInformationChanged, outside
            // the lifecycle, update the toolbar.
            this.StateHasChanged();
        }

        protected override Task OnInitializedAsync()
        {
            checkDoResetMode();
            return base.OnInitializedAsync();
        }

        private void checkDoResetMode(bool prefered = false)
        {
            // Example: first call with no project loaded does nothing; the next call after loading
            // resets and sets the flag; any later call without prefered skips.
            if ((!_everResetMode || prefered) && MainHost.Instance.Project.IsLoaded)
            {
                // The flag is set before ResetMode, so if ResetMode throws, no automatic retry
                // follows.
                _everResetMode = true;
                new PreviewVisibilityHelper(MainHost.Instance.Project).ResetMode();
            }
        }

        private async Task OnSeoCheck(MouseEventArgs e)
        {
            // SEO check, live view and preview clicks all forward empty args; the mouse event data
            // is not passed on.
            await this.SeoCheckClicked.InvokeAsync(new PreviewTopMultiBarSeoCheckEventArgs());
        }
        private async Task OnLiveAnsicht(MouseEventArgs e)
        {
            await this.LiveAnsichtClicked.InvokeAsync(new PreviewTopMultiBarLivePreviewEventArgs());
        }
        private async Task OnVorschauAnsicht(MouseEventArgs e)
        {
            await this.VorschauAnsichtClicked.InvokeAsync(new PreviewTopMultiBarVorschauPreviewEventArgs());
        }

        private async Task OnActiveViewTabChanged(int index, MenuChangeMode userClick)
        {
            // The old index is captured before the overwrite. The new one is stored before the
            // event is raised, so handlers that read the context already see it.
            var oldIndex = Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex;
            Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex = index;
            await ActiveViewTabChanged.InvokeAsync(new PreviewTopMultiBarActiveViewTabChangedEventArgs(oldIndex, index, userClick));
            return;
        }

        /// <summary>
        /// Wird von der Anwendung aufgerufen wenn sich die Auswahl im Baum geändert hat.
        /// In diesem Fall wird das UI entsprechend angepasst.
        /// </summary>
        public void NotifySelectionInformationChanged()
        {
            // Only recomputes visibility flags; unlike OnParametersSet it does not try the mode
            // reset.
            updateUi();
        }

        private async Task OnShowColumnView(MouseEventArgs e)
        {
            // TreeCurrentPageId is nullable and forwarded as is, so handlers may receive null when
            // no page is current.
            await this.ShowColumnViewClicked.InvokeAsync(new PreviewTopMultiBarShowColumnViewEventArgs(this.Context.PagesAndPreview.TreeCurrentPageId));
        }

        private async Task OnGeneratePage(MouseEventArgs e)
        {
            await this.GeneratePageClicked.InvokeAsync(new PreviewTopMultiBarGeneratePageEventArgs(this.Context.PagesAndPreview.TreeCurrentPageId));
        }

        /// <summary>
        /// Darstellungs-Anzeigefenster im Wysiwyg-Modus einblenden
        /// </summary>
        public async Task StartEditingDarstellung()
        {
            // Returns early when already on the design tab, so no ActiveViewTabChanged fires for a
            // non-change. From tab 0 or 2 it switches to 1.
            if (this.Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex == tabIndexOfDisplayTab)
            {
                return;
            }
            await OnActiveViewTabChanged(tabIndexOfDisplayTab, MenuChangeMode.Programmatically);
            // Re-render so DxTabs picks up the new ActiveTabIndex from the context.
            await this.InvokeAsync(StateHasChanged);
            return;
        }
        /// <summary>
        /// Darstellungs-Anzeigefenster im Wysiwyg-Modus ausblenden
        /// </summary>
        public async Task StopEditingDarstellung()
        {
            // Returns from design (1) or wireframe (2) to the edit tab (0); does nothing when
            // already on 0.
            if (this.Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex == tabIndexOfEditTab)
            {
                return;
            }
            await OnActiveViewTabChanged(tabIndexOfEditTab, MenuChangeMode.Programmatically);
            await this.InvokeAsync(StateHasChanged);
            return;
        }

        /// <summary>
        /// Wireframe-Modus ausblenden
        /// </summary>
        public async Task StopEditingWireframe()
        {
            // Same test and target as StopEditingDarstellung, so it also leaves the design tab,
            // not only the wireframe tab.
            if (this.Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex == tabIndexOfEditTab)
            {
                return;
            }
            await OnActiveViewTabChanged(tabIndexOfEditTab, MenuChangeMode.Programmatically);
            await this.InvokeAsync(StateHasChanged);
            return;
        }

        private async Task OnCopyPageUrl(MouseEventArgs e)
        {
            // The copy and its success toast run later, as one named job on the idle queue, so the
            // method returns before anything is copied. The lambda captures Context and reads it
            // when the job runs.
            MainHost.Instance.IdleQueueProcessor.Add("CopyPageUrl",
                () =>
                {
                    new MainTreeCopyPageController(Context).CopyPageUrl();
                    Toast.ShowSuccess("Objekt-ID der Seite wurde in die Zwischenablage kopiert.");
                });
            await Task.CompletedTask;
        }

        private async Task OnCopyPageQrCode(MouseEventArgs e)
        {
            // Queued like the URL copy; the toast is shown only after CopyPageQrCode returns
            // inside the job.
            MainHost.Instance.IdleQueueProcessor.Add("CopyPageUrl",
                () =>
                {
                    new MainTreeCopyPageController(Context).CopyPageQrCode();
                    Toast.ShowSuccess("QR-Code der Seite wurde als Bild in die Zwischenablage kopiert.");
                });
            await Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Layout: a root div holding the search bar and an options div, which holds the
            // actions block (links plus dropdown) and the views block with the tabs.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "id", "zp-multibar");
            __builder.OpenComponent<NorvoFen.Main.Pages.UI.SearchTopBar>(2);
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n    ");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "zp-multibar-options");

            // Aktionen.
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "zp-multibar-actions");
            __builder.OpenElement(8, "a");
            // Creating the callback with this as receiver makes Blazor re-render this component
            // after the handler completes.
            __builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnVorschauAnsicht));
            __builder.AddMarkupContent(10, "<i class=\"bi bi-display\"></i>Vorschau");
            __builder.CloseElement();
            if (canShowLiveAnsichtButton)
            {
                __builder.OpenElement(11, "a");
                __builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLiveAnsicht));
                __builder.AddMarkupContent(13, "<i class=\"bi bi-record-circle\"></i>Live-Ansicht");
                __builder.CloseElement();
            }

            // Dropdown mit weiteren Aktionen.
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "dropdown");
            // The dropdown opens through Bootstrap's data-bs-toggle attribute in static markup; no
            // C# handler is involved.
            __builder.AddMarkupContent(16, "<button class=\"btn dropdown-toggle\" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"><i class=\"bi bi-three-dots zp-btn-only-icon\"></i></button>\r\n\t\t\t    ");
            __builder.OpenElement(17, "ul");
            __builder.AddAttribute(18, "class", "dropdown-menu");
            // Conditional items keep fixed sequence numbers, so Blazor's diff lines up the same
            // content whether or not they were shown before.
            if (canShowSeoCheckButton)
            {
                __builder.OpenElement(19, "li");
                __builder.OpenElement(20, "a");
                __builder.AddAttribute(21, "class", "dropdown-item");
                __builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSeoCheck));
                __builder.AddMarkupContent(23, "<i class=\"bi bi-check2-circle\"></i>SEO-Check");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            // The QR-code, page-creation and object-ID items are emitted regardless of the flags,
            // so their handlers can run with no page selected.
            __builder.OpenElement(24, "li");
            __builder.OpenElement(25, "a");
            __builder.AddAttribute(26, "class", "dropdown-item");
            __builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCopyPageQrCode));
            __builder.AddMarkupContent(28, "<i class=\"bi bi-qr-code\"></i>QR-Code kopieren");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\r\n\t\t\t\t    ");
            __builder.AddMarkupContent(30, "<li><hr class=\"dropdown-divider\"></li>");
            if (canShowColumnViewButton)
            {
                __builder.OpenElement(31, "li");
                __builder.OpenElement(32, "a");
                __builder.AddAttribute(33, "class", "dropdown-item");
                __builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnShowColumnView));
                __builder.AddMarkupContent(35, "<i class=\"bi bi-layout-three-columns\"></i>Spaltenansicht");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.OpenElement(36, "li");
            __builder.OpenElement(37, "a");
            __builder.AddAttribute(38, "class", "dropdown-item");
            __builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnGeneratePage));
            __builder.AddMarkupContent(40, "<i class=\"bi bi-file-earmark-check\"></i>Seite erstellen");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\r\n                    ");
            __builder.OpenElement(42, "li");
            __builder.OpenElement(43, "a");
            __builder.AddAttribute(44, "class", "dropdown-item");
            // OnCopyPageUrl copies the page's object ID (see MainTreeCopyPageController.CopyPageUrl).
            __builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCopyPageUrl));
            __builder.AddMarkupContent(46, "<i class=\"bi bi-copy\"></i>Objekt-ID kopieren");
            __builder.CloseElement();
            __builder.CloseElement();
            // Closes the ul, the dropdown div and the actions div, in that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(47, "\r\n\r\n\t    ");

            // Ansichten.
            __builder.OpenElement(48, "div");
            __builder.AddAttribute(49, "class", "zp-multibar-views");
            // The tab strip appears only with a loaded project and a page selected in the tree.
            if (canShowPreviewWireframeDisplayToggle)
            {
                __builder.OpenComponent<DxTabs>(50);
                // Tab clicks go through OnActiveViewTabChanged marked as UserClick, which updates
                // the context that ActiveTabIndex below is read from.
                __builder.AddComponentParameter(51, "ActiveTabIndexChanged",
                    EventCallback.Factory.Create<int>(this, index => OnActiveViewTabChanged(index, MenuChangeMode.UserClick)));
                __builder.AddComponentParameter(52, "ActiveTabIndex", this.Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex);
                __builder.AddAttribute(53, "ChildContent", (RenderFragment)(tabsBuilder =>
                {
                    // The child order fixes the indexes: Bearbeiten 0, Design 1, Wireframe 2.
                    tabsBuilder.OpenComponent<DxTab>(54);
                    tabsBuilder.AddComponentParameter(55, "Text", "Bearbeiten");
                    tabsBuilder.AddComponentParameter(56, "TabIconCssClass", "bi bi-pencil-square");
                    tabsBuilder.CloseComponent();
                    tabsBuilder.AddMarkupContent(57, "\r\n\t\t\t\t    ");
                    tabsBuilder.OpenComponent<DxTab>(58);
                    tabsBuilder.AddComponentParameter(59, "Text", "Design");
                    tabsBuilder.AddComponentParameter(60, "TabIconCssClass", "bi bi-pip");
                    tabsBuilder.CloseComponent();
                    tabsBuilder.AddMarkupContent(61, "\r\n\t\t\t\t    ");
                    tabsBuilder.OpenComponent<DxTab>(62);
                    tabsBuilder.AddComponentParameter(63, "Text", "Wireframe");
                    tabsBuilder.AddComponentParameter(64, "TabIconCssClass", "bi bi-grid-1x2");
                    tabsBuilder.CloseComponent();
                }));
                __builder.CloseComponent();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// Vorschaudarstelung Tabs Ereignissmodell
    /// </summary>
    public sealed class PreviewTopMultiBarActiveViewTabChangedEventArgs
        : System.EventArgs
    {
        /// <summary>
        /// Raw indexes are stored and converted only when a property is read, so an invalid index
        /// throws at read time, not at construction.
        /// </summary>
        int _oldTabIndex, _newTabIndex;

        public PreviewTopMultiBarActiveViewTabChangedEventArgs(int oldTabIndex, int newTabIndex, MenuChangeMode menuChangeMode)
        {
            this._oldTabIndex = oldTabIndex;
            this._newTabIndex = newTabIndex;
            this.MenuChangeMode = menuChangeMode;
        }

        /// <summary>
        /// Default oder Programmatisch wird kein UI Schritt ausgeführt.
        /// </summary>
        public MenuChangeMode MenuChangeMode { get; }

        /// <summary>
        /// Der alte Ansichtsindex
        /// </summary>
        public PreviewTopMultiBarActiveViewTab OldVisibleTab => ConvertTabIndex(_oldTabIndex);
        /// <summary>
        /// Der neue Ansichtsindex
        /// </summary>
        public PreviewTopMultiBarActiveViewTab NewVisibleTab => ConvertTabIndex(_newTabIndex);

        /// <summary>
        /// Example: 2 gives Wireframe; 3 or -1 throws ArgumentOutOfRangeException.
        /// </summary>
        public static PreviewTopMultiBarActiveViewTab ConvertTabIndex(int ti)
        {
            return ti switch
            {
                0 => PreviewTopMultiBarActiveViewTab.InlineEditing,
                1 => PreviewTopMultiBarActiveViewTab.DarstellungDesign,
                2 => PreviewTopMultiBarActiveViewTab.Wireframe,
                _ => throw new ArgumentOutOfRangeException("newTabIndex"),
            };
        }
    }

    /// <summary>
    /// Carries no data; it only signals the live-view click.
    /// </summary>
    public sealed class PreviewTopMultiBarLivePreviewEventArgs
        : System.EventArgs
    { }
    public sealed class PreviewTopMultiBarSeoCheckEventArgs
        : System.EventArgs
    { }
    /// <summary>
    /// Ereignisobjekt (beim Anzeigen der Spaltenansicht)
    /// </summary>
    public sealed class PreviewTopMultiBarShowColumnViewEventArgs
        : System.EventArgs
    {
        /// <summary>
        /// Null when no page is current in the tree.
        /// </summary>
        public PreviewTopMultiBarShowColumnViewEventArgs(int? selectedPageId)
        {
            SelectedPageId = selectedPageId;
        }

        /// <summary>
        /// Die ausgewählte Seiten ID
        /// </summary>
        public int? SelectedPageId { get; }
    }

    public sealed class PreviewTopMultiBarGeneratePageEventArgs
        : System.EventArgs
    {
        /// <summary>
        /// Receives TreeCurrentPageId as is, so it may be null.
        /// </summary>
        public PreviewTopMultiBarGeneratePageEventArgs(int? selectedPageId)
        {
            SelectedPageId = selectedPageId;
        }

        /// <summary>
        /// Die ausgewählte Seiten ID
        /// </summary>
        public int? SelectedPageId { get; }
    }
    /// <summary>
    /// Carries no data; it only signals the preview click.
    /// </summary>
    public sealed class PreviewTopMultiBarVorschauPreviewEventArgs
        : System.EventArgs
    { }
}
