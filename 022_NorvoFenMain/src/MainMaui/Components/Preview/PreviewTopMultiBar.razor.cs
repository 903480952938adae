/*
 * Blazor bar above the preview. It offers the preview and live-view links, a dropdown of page
 * actions and, for page selections, tabs for edit, design and wireframe modes. Most actions only
 * raise an EventCallback to the parent. The two copy actions instead queue work on MainHost's idle
 * queue and show a toast. Visibility flags are recomputed on each parameter set and when the
 * parent calls NotifySelectionInformationChanged. The active tab index lives in PagesAndPreview,
 * so the Start/Stop editing methods change mode by writing it there and notifying the parent.
 */
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Components.Tools;
using NorvoFen.Main.Components.Tools.WebsiteTool;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Navigation;
using NorvoFen.Main.MainMaui.Components.Pages;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Copy;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Preview
{
	public class PreviewTopMultiBar : RalvenorComponentBase
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		/// <summary>
		/// These flags are set by updateUi and only read by BuildRenderTree, so they stay as they
		/// are until the next updateUi.
		/// </summary>
		private bool canShowSeoCheckButton;
		private bool canShowLiveAnsichtButton;
		private bool canShowPreviewWireframeDisplayToggle;
		/// <summary>
		/// Makes PreviewVisibilityHelper.ResetMode run once per component instance. If no project
		/// is loaded yet, later calls try again until one is.
		/// </summary>
		private bool _everResetMode = false;

		/// <summary>
		/// These indices follow the order of the DxTab children in BuildRenderTree: 0 Bearbeiten, 1
		/// Design, 2 Wireframe.
		/// </summary>
		const int tabIndexOfEditTab = 0;
		const int tabIndexOfDisplayTab = 1;
		const int tabIndexOfWireframeTab = 2;

		[Parameter] public EventCallback<PreviewTopMultiBarSeoCheckEventArgs> SeoCheckClicked { get; set; }
		[Parameter] public EventCallback<PreviewTopMultiBarVorschauPreviewEventArgs> VorschauAnsichtClicked { get; set; }
		[Parameter] public EventCallback<PreviewTopMultiBarLivePreviewEventArgs> LiveAnsichtClicked { get; set; }
		[Parameter] public EventCallback<PreviewTopMultiBarActiveViewTabChangedEventArgs> ActiveViewTabChanged { get; set; }
		[Parameter] public EventCallback<PreviewTopMultiBarShowColumnViewEventArgs> ShowColumnViewClicked { get; set; }
		[Parameter] public EventCallback<PreviewTopMultiBarGeneratePageEventArgs> GeneratePageClicked { get; set; }

		/// <summary>
		/// The mode reset runs before the flags are recomputed, on every parameter change.
		/// </summary>
		protected override void OnParametersSet()
		{
			checkDoResetMode();
			updateUi();
		}

		private void updateUi()
		{
			// The SEO check and the view tabs need a loaded project and a page selection. A null
			// selection makes the comparison false, so both stay hidden.
			canShowSeoCheckButton =
				MainHost.Instance.Project.IsLoaded == true &
				Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.Page;

			// Live view also needs the project to have been published at least once.
			canShowLiveAnsichtButton =
				MainHost.Instance.Project.IsLoaded && MainHost.Instance.Project.WasEverPublished;

			canShowPreviewWireframeDisplayToggle =
				MainHost.Instance.Project.IsLoaded == true &
				Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.Page;

			// Calling StateHasChanged here makes NotifySelectionInformationChanged, which runs
			// outside the normal parameter flow, re-render the bar.
			StateHasChanged();
		}

		protected override Task OnInitializedAsync()
		{
			checkDoResetMode();
			return base.OnInitializedAsync();
		}

		/// <summary>
		/// Passing true for prefered repeats the reset even after it has already run, but only
		/// while a project is loaded.
		/// </summary>
		private void checkDoResetMode(bool prefered = false)
		{
			if ((!_everResetMode || prefered) && MainHost.Instance.Project.IsLoaded == true)
			{
				_everResetMode = true;
				new PreviewVisibilityHelper(MainHost.Instance.Project).ResetMode();
			}
		}

		private async Task OnSeoCheck(MouseEventArgs e)
		{
			await SeoCheckClicked.InvokeAsync(new PreviewTopMultiBarSeoCheckEventArgs());
		}

		private async Task OnLiveAnsicht(MouseEventArgs e)
		{
			await LiveAnsichtClicked.InvokeAsync(new PreviewTopMultiBarLivePreviewEventArgs());
		}

		private async Task OnVorschauAnsicht(MouseEventArgs e)
		{
			await VorschauAnsichtClicked.InvokeAsync(new PreviewTopMultiBarVorschauPreviewEventArgs());
		}

		/// <summary>
		/// The new index is stored in the shared context before the parent is notified, so handlers
		/// already read it there. The event carries the old index, the new index and whether the
		/// change came from a click or from code.
		/// </summary>
		private async Task OnActiveViewTabChanged(int index, MenuChangeMode userClick)
		{
			int oldIndex = Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex;
			Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex = index;
			await ActiveViewTabChanged.InvokeAsync(new PreviewTopMultiBarActiveViewTabChangedEventArgs(oldIndex, index, userClick));
		}

		public void NotifySelectionInformationChanged()
		{
			updateUi();
		}

		private async Task OnShowColumnView(MouseEventArgs e)
		{
			await ShowColumnViewClicked.InvokeAsync(new PreviewTopMultiBarShowColumnViewEventArgs(Context.PagesAndPreview.TreeCurrentPageId));
		}

		private async Task OnGeneratePage(MouseEventArgs e)
		{
			await GeneratePageClicked.InvokeAsync(new PreviewTopMultiBarGeneratePageEventArgs(Context.PagesAndPreview.TreeCurrentPageId));
		}

		/// <summary>
		/// Does nothing when the design tab is already active. Otherwise it switches through the
		/// same path as a click, marked Programmatically, and re-renders so DxTabs shows the new
		/// index.
		/// </summary>
		public async Task StartEditingDarstellung()
		{
			if (Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex != tabIndexOfDisplayTab)
			{
				await OnActiveViewTabChanged(
					tabIndexOfDisplayTab,
					MenuChangeMode.Programmatically);
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Returns to the edit tab from either the design or the wireframe tab;
		/// StopEditingWireframe below does the same.
		/// </summary>
		public async Task StopEditingDarstellung()
		{
			if (Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex != tabIndexOfEditTab)
			{
				await OnActiveViewTabChanged(
					tabIndexOfEditTab,
					MenuChangeMode.Programmatically);
				await InvokeAsync(StateHasChanged);
			}
		}

		public async Task StopEditingWireframe()
		{
			if (Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex != tabIndexOfEditTab)
			{
				await OnActiveViewTabChanged(
					tabIndexOfEditTab,
					MenuChangeMode.Programmatically);
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// The handler returns at once; the copy and the success toast run later inside the queued
		/// action.
		/// </summary>
		private async Task OnCopyPageUrl(MouseEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.Add("CopyPageUrl",
				() =>
				{
					new MainMauiTreeCopyPageController(Context).CopyPageUrl();
					Toast.ShowSuccess("Objekt-ID der Seite wurde in die Zwischenablage kopiert.");
				});
			await Task.CompletedTask;
		}

		/// <summary>
		/// Same queue pattern as OnCopyPageUrl, with the same queue key; here the page's QR code
		/// image is copied.
		/// </summary>
		private async Task OnCopyPageQrCode(MouseEventArgs e)
		{
			MainHost.Instance.IdleQueueProcessor.Add("CopyPageUrl",
				() =>
				{
					new MainMauiTreeCopyPageController(Context).CopyPageQrCode();
					Toast.ShowSuccess("QR-Code der Seite wurde als Bild in die Zwischenablage kopiert.");
				});
			await Task.CompletedTask;
		}

		/// <summary>
		/// Sequence numbers are fixed per call site, so the conditional blocks keep distinct
		/// numbers whether or not they are emitted.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-multibar");

			builder.OpenComponent<SearchTopBar>(2);
			builder.CloseComponent();

			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "zp-multibar-options");

			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "zp-multibar-actions");

			builder.OpenElement(8, "a");
			builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnVorschauAnsicht));
			builder.AddMarkupContent(10, "<i class=\"bi bi-display\"></i>Vorschau");
			builder.CloseElement();

			// The live-view link is emitted only for a loaded, once-published project.
			if (canShowLiveAnsichtButton)
			{
				builder.OpenElement(11, "a");
				builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLiveAnsicht));
				builder.AddMarkupContent(13, "<i class=\"bi bi-record-circle\"></i>Live-Ansicht");
				builder.CloseElement();
			}

			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "dropdown");
			builder.AddMarkupContent(16,
				"<button class=\"btn dropdown-toggle\" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">" +
				"<i class=\"bi bi-three-dots zp-btn-only-icon\"></i></button>");

			builder.OpenElement(17, "ul");
			builder.AddAttribute(18, "class", "dropdown-menu");

			// The SEO-Check item appears only for a page selection; the other dropdown items are
			// always shown.
			if (canShowSeoCheckButton)
			{
				builder.OpenElement(19, "li");
				builder.OpenElement(20, "a");
				builder.AddAttribute(21, "class", "dropdown-item");
				builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSeoCheck));
				builder.AddMarkupContent(23, "<i class=\"bi bi-check2-circle\"></i>SEO-Check");
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenElement(24, "li");
			builder.OpenElement(25, "a");
			builder.AddAttribute(26, "class", "dropdown-item");
			builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCopyPageQrCode));
			builder.AddMarkupContent(28, "<i class=\"bi bi-qr-code\"></i>QR-Code kopieren");
			builder.CloseElement();
			builder.CloseElement();

			builder.AddMarkupContent(30, "<li><hr class=\"dropdown-divider\"></li>");

			builder.OpenElement(31, "li");
			builder.OpenElement(32, "a");
			builder.AddAttribute(33, "class", "dropdown-item");
			builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnShowColumnView));
			builder.AddMarkupContent(35, "<i class=\"bi bi-layout-three-columns\"></i>Spaltenansicht");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(37, "li");
			builder.OpenElement(38, "a");
			builder.AddAttribute(39, "class", "dropdown-item");
			builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnGeneratePage));
			builder.AddMarkupContent(41, "<i class=\"bi bi-file-earmark-check\"></i>Seite erstellen");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(43, "li");
			builder.OpenElement(44, "a");
			builder.AddAttribute(45, "class", "dropdown-item");
			builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCopyPageUrl));
			builder.AddMarkupContent(47, "<i class=\"bi bi-copy\"></i>Objekt-ID kopieren");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(49, "div");
			builder.AddAttribute(50, "class", "zp-multibar-views");

			// Tabs appear only for a page selection. ActiveTabIndex is read from the shared
			// context on each render, and user changes go through OnActiveViewTabChanged marked
			// UserClick.
			if (canShowPreviewWireframeDisplayToggle)
			{
				builder.OpenComponent<DxTabs>(51);
				builder.AddComponentParameter(52, "ActiveTabIndexChanged",
					EventCallback.Factory.Create<int>(this, index => OnActiveViewTabChanged(index, MenuChangeMode.UserClick)));
				builder.AddComponentParameter(53, "ActiveTabIndex", Context.PagesAndPreview.CurrentPreviewModeActiveViewTabIndex);
				builder.AddAttribute(54, "ChildContent", (RenderFragment)(tabsBuilder =>
				{
					tabsBuilder.OpenComponent<DxTab>(55);
					tabsBuilder.AddComponentParameter(56, "Text", "Bearbeiten");
					tabsBuilder.AddComponentParameter(57, "TabIconCssClass", "bi bi-pencil-square");
					tabsBuilder.CloseComponent();

					tabsBuilder.OpenComponent<DxTab>(59);
					tabsBuilder.AddComponentParameter(60, "Text", "Design");
					tabsBuilder.AddComponentParameter(61, "TabIconCssClass", "bi bi-pip");
					tabsBuilder.CloseComponent();

					tabsBuilder.OpenComponent<DxTab>(63);
					tabsBuilder.AddComponentParameter(64, "Text", "Wireframe");
					tabsBuilder.AddComponentParameter(65, "TabIconCssClass", "bi bi-grid-1x2");
					tabsBuilder.CloseComponent();
				}));
				builder.CloseComponent();
			}

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
