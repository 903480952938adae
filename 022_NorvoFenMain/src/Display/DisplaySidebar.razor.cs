/*
 * Renders a sidebar that shows display settings for the element picked in the content area.
 * HandleEditDarstellung reads a scope name and an ID from a string dictionary, looks up the page,
 * container, row and column that enclose that element through the project's managers, and decides
 * which accordion section starts open and whether a hint appears. BuildRenderTree then renders one
 * accordion item per positive ID, each hosting its own settings component, or a "no element
 * selected" hint. A user click that opens the sidebar queues a page-scoped call, and visibility
 * changes and iframe reloads send the sidebar state into the content iframe.
 */
using System.Threading.Tasks;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Display.Types;
using NorvoFen.Main.Pages.UI;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.UI.Base;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Display;

public class DisplaySidebar : MainComponentChildPanelsBase
{
	[Inject]
	private MainFormContext Context { get; set; }

	private bool isFirstTimeHandleEditDarstellungCall = true;

	/// <summary>
	/// Expects "Context" to name a DarstellungEditScope member and "ID" to hold an integer. For
	/// example, Context "Row" with ID 12 looks up paragraph 12, copies its container and page IDs,
	/// leaves columnId at 0, opens the "Reihe" item and shows the hint. A null scope on a loaded
	/// project reaches the default branch and throws ArgumentOutOfRangeException.
	/// </summary>
	public async Task HandleEditDarstellung(StringStringDictionary parameters)
	{
		// Saved first, so OnBeginNewContainerCheckBoxValueChanged can replay this request even
		// when this call returns early.
		_parameters = parameters;
		didEverHandleEditDarstellung = true;

		string sKontext = parameters?.GetValue("Context");
		DarstellungEditScope? editScope = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToEnumNullable<DarstellungEditScope>(sKontext);
		int id = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(parameters?.GetValue("ID"));

		LogAndTraceHelper.LogInfo($"HandleEditDarstellung mit Kontext '{editScope}', ID {id}.");

		var project = MainHost.Instance.Project;
		// All IDs go to 0 and both flags to null, so BuildRenderTree takes its final branch. No
		// re-render is requested on this path, so the screen changes only on the next render.
		if (!project.IsLoaded)
		{
			LogAndTraceHelper.LogInfo("Projekt ist nicht geladen.");

			columnId = 0;
			paragraphId = 0;
			containerId = 0;
			pageId = 0;

			pageInitiallyExpanded = false;
			containerInitiallyExpanded = false;
			paragraphInitiallyExpanded = false;
			columnInitiallyExpanded = false;

			noneSelected = null;
			partiallySelected = null;

			return;
		}

		switch (editScope)
		{
			// An article has no accordion item of its own. Instead the column, row, container and
			// page that hold it are shown, with the column section open. If the article is not
			// found, every ID stays 0 and the final "no element" branch renders.
			case DarstellungEditScope.Article:
			{
				var Artikel = project.ArticleManager.GetArticleByID(id);

				columnId = Artikel?.ParagraphColumnID ?? 0;
				paragraphId = Artikel?.ParagraphID ?? 0;
				containerId = Artikel?.ContainerID ?? 0;
				pageId = Artikel?.PageID ?? 0;

				pageInitiallyExpanded = false;
				containerInitiallyExpanded = false;
				paragraphInitiallyExpanded = false;
				columnInitiallyExpanded = true;

				noneSelected = false;
				partiallySelected = false;

				break;
			}
			// A page is the outermost level, so no lookup is needed. partiallySelected adds the
			// hint below the accordion.
			case DarstellungEditScope.Page:
			{
				columnId = 0;
				paragraphId = 0;
				containerId = 0;
				pageId = id;

				pageInitiallyExpanded = true;
				containerInitiallyExpanded = false;
				paragraphInitiallyExpanded = false;
				columnInitiallyExpanded = false;

				noneSelected = false;
				partiallySelected = true;

				break;
			}
			// The container item renders even if the lookup fails, because containerId comes from
			// the request. Only pageId then stays 0.
			case DarstellungEditScope.Container:
			{
				var Container = project.ContainerManager.GetContainerByID(id);

				columnId = 0;
				paragraphId = 0;
				containerId = id;
				pageId = Container?.PageID ?? 0;

				pageInitiallyExpanded = false;
				containerInitiallyExpanded = true;
				paragraphInitiallyExpanded = false;
				columnInitiallyExpanded = false;

				noneSelected = false;
				partiallySelected = true;

				break;
			}
			// The Row scope maps to a paragraph and fills the "Reihe" item.
			case DarstellungEditScope.Row:
			{
				var absatz = project.ParagraphManager.GetParagraphByID(id);

				columnId = 0;
				paragraphId = id;
				containerId = absatz?.ContainerID ?? 0;
				pageId = absatz?.PageID ?? 0;

				pageInitiallyExpanded = false;
				containerInitiallyExpanded = false;
				paragraphInitiallyExpanded = true;
				columnInitiallyExpanded = false;

				noneSelected = false;
				partiallySelected = true;

				break;
			}
			// The column is the innermost level, so all three parents are resolved and no hint is
			// shown.
			case DarstellungEditScope.Column:
			{
				var spalte = project.ParagraphColumnManager.GetParagraphColumnByID(id);

				columnId = id;
				paragraphId = spalte?.ParagraphID ?? 0;
				containerId = spalte?.ContainerID ?? 0;
				pageId = spalte?.PageID ?? 0;

				pageInitiallyExpanded = false;
				containerInitiallyExpanded = false;
				paragraphInitiallyExpanded = false;
				columnInitiallyExpanded = true;

				noneSelected = false;
				partiallySelected = false;

				break;
			}
			// noneSelected true selects the hint-only branch, with no accordion.
			case DarstellungEditScope.Global:
			{
				columnId = 0;
				paragraphId = 0;
				containerId = 0;
				pageId = 0;

				pageInitiallyExpanded = false;
				containerInitiallyExpanded = false;
				paragraphInitiallyExpanded = false;
				columnInitiallyExpanded = false;

				noneSelected = true;
				partiallySelected = false;

				break;
			}
			default:
			{
				throw new System.ArgumentOutOfRangeException("scope", editScope, null);
			}
		}
		// InvokeAsync runs the re-render on the component's dispatcher. This method is also called
		// from the idle queue, not only from UI events.
		await InvokeAsync(StateHasChanged);

		isFirstTimeHandleEditDarstellungCall = false;
	}

	#region Databinding

	/// <summary>
	/// Filled by reference captures in BuildRenderTree, and only while the matching accordion item
	/// renders.
	/// </summary>
	private DisplaySettingsPage displaySettingsPage;
	private DisplaySettingsContainer displaySettingsContainer;
	private DisplaySettingsColumn displaySettingsColumn;
	private DisplaySettingsParagraph displaySettingsParagraph;

	/// <summary>
	/// A three-state switch for rendering. True shows the hint only. False, with at least one
	/// positive ID, shows the accordion. Null, before any successful call or when no project is
	/// loaded, falls through to the final hint.
	/// </summary>
	private bool? noneSelected;
	private bool? partiallySelected;

	#endregion


	#region Methods

	#region Overrided Methods

	/// <summary>
	/// The base call runs first, so Visible already holds the new state when it is sent to the
	/// iframe.
	/// </summary>
	protected override async Task OnVisibilityChanged()
	{
		await base.OnVisibilityChanged();

		notifyInlineEditingAboutDisplay();
	}

	private void notifyInlineEditingAboutDisplay()
	{
		// Sends "toggleDarstellung" with the current Visible value. Nothing is sent while the
		// application context or main form is null.
		MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("toggleDarstellung", new { visible = Visible }, true);
	}

	#endregion

	private bool didEverHandleEditDarstellung = false;

	/// <summary>
	/// 0 means "not part of the selection". Each positive value adds one accordion item.
	/// </summary>
	private int pageId = 0;
	private int containerId = 0;
	private int paragraphId = 0;
	private int columnId = 0;

	/// <summary>
	/// Set so that at most one section starts open: the one matching the edited scope.
	/// </summary>
	private bool pageInitiallyExpanded = false;
	private bool containerInitiallyExpanded = false;
	private bool paragraphInitiallyExpanded = false;
	private bool columnInitiallyExpanded = false;

	private StringStringDictionary _parameters = null;

	private bool showDebuggingInfos => Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("blazor.displaySettings.debugging"));

	[Parameter]
	public EventCallback NeedCloseDisplaySidebar { get; set; }

	/// <summary>
	/// Only raises the parent's callback. Hiding the sidebar is left to the parent.
	/// </summary>
	private async Task CloseThisBar()
	{
		await NeedCloseDisplaySidebar.InvokeAsync();
	}

	/// <summary>
	/// The online command is queued on the idle queue instead of running inside the click handler.
	/// </summary>
	private void ExecuteMoreInfos()
	{
		MainHost.Instance.IdleQueueProcessor.Add("InlineLayoutEditingEmptyClick", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("InlineLayoutEditingEmptyClick");
		});
	}

	#region SetVisible

	/// <summary>
	/// Returns the result of SetVisible unchanged. Only when the sidebar is shown by a user click
	/// does it also queue a Page-scoped request for the page selected in the tree. If no page is
	/// selected there, the ID entry is null.
	/// </summary>
	public async Task<bool> SetVisibleSpecial(bool visible, MenuChangeMode menuChangeMode, bool callStateHasChanged = true)
	{
		var baseResult = await SetVisible(visible, callStateHasChanged);

		if (visible)
		{
			if (menuChangeMode == MenuChangeMode.UserClick)
			{
				// This is is not called by 'toggleDarstellung'.
				// So we need to call it here.
				StringStringDictionary p = new StringStringDictionary();
				p.Add("Context", DarstellungEditScope.Page.ToString());
				p.Add("ID", Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID.ToString());
				var ps = p;

				// Queued work runs later, so the request is handled after SetVisible has
				// completed.
				MainHost.Instance.IdleQueueProcessor.AddAsync("HandleEditDarstellung by code.", async () =>
				{
					await HandleEditDarstellung(ps);
				});
			}
		}

		return baseResult;
	}

	#endregion

	/// <param name="url">Hier kommt der wirklich aktuelle url des Content-Bereich, welche auch der ContentIFrame hat.</param>
	public void NotifyOnInnerIFrameLoaded(string url)
	{
		// The newly loaded page inside the iframe needs the current sidebar state again. It is
		// resent only while the sidebar is visible.
		if (Visible) notifyInlineEditingAboutDisplay();
	}

	/// <summary>
	/// Replays the last request, so IDs and parent elements are looked up again after the row's
	/// checkbox changes.
	/// </summary>
	private async Task OnBeginNewContainerCheckBoxValueChanged(bool isChecked)
	{
		await HandleEditDarstellung(this._parameters);
	}

	#endregion

	#region Rendering

	/// <summary>
	/// Sequence numbers are fixed constants, which Blazor's diffing relies on across renders.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenElement(0, "div");
		__builder.AddAttribute(1, "id", "zp-display-sidebar");
		__builder.AddAttribute(2, "class", VisibilityCssClass);

		__builder.OpenElement(3, "div");
		__builder.AddAttribute(4, "class", "zp-close");
		__builder.OpenElement(5, "a");
		__builder.AddAttribute(6, "class", "zp-close-link");
		__builder.AddAttribute<MouseEventArgs>(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseThisBar));
		__builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg zp-btn-only-icon\"></i>");
		__builder.CloseElement();
		__builder.AddMarkupContent(9, "<span>Design</span>");
		__builder.CloseElement();
		__builder.AddMarkupContent(10, "\r\n\r\n\t");

		__builder.OpenElement(11, "div");
		__builder.AddAttribute(12, "id", "zp-accordion");

		// Global scope: hint text plus a "Mehr Infos" link, with no accordion.
		if (noneSelected == true)
		{
			__builder.OpenElement(13, "div");
			__builder.AddMarkupContent(14, "<h3>Kein Element ausgewählt</h3>\r\n\t\t\t\t");
			__builder.AddMarkupContent(15, "<p>Klicken Sie im Inhaltsbereich auf ein Element und bearbeiten Sie anschließend hier die Darstellung.</p>\r\n\t\t\t\t");
			__builder.OpenElement(16, "p");
			__builder.OpenElement(17, "a");
			__builder.AddAttribute<MouseEventArgs>(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteMoreInfos));
			__builder.AddContent(19, "Mehr Infos");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}
		else if (noneSelected == false && (pageId > 0 || containerId > 0 || paragraphId > 0 || columnId > 0))
		{
			// Items appear in the order page, container, row, column. Each is added only when its
			// ID is positive, so a page selection yields a single item.
			__builder.OpenComponent<DxAccordion>(20);
			__builder.AddComponentParameter(21, "ExpandMode", default(AccordionExpandMode));
			__builder.AddComponentParameter(22, "ExpandCollapseAction", default(AccordionExpandCollapseAction));
			__builder.AddComponentParameter(23, "AnimationType", default(LayoutAnimationType));
			__builder.AddAttribute(24, "Items", (RenderFragment)(itemsBuilder =>
			{
				if (pageId > 0)
				{
					itemsBuilder.OpenComponent<DxAccordionItem>(25);
					itemsBuilder.AddComponentParameter(26, "Text", "Seite");
					itemsBuilder.AddComponentParameter(27, "Expanded", pageInitiallyExpanded);
					// The template reads pageId when it renders, so it shows whichever ID the last
					// HandleEditDarstellung stored.
					itemsBuilder.AddAttribute(28, "ContentTemplate", (RenderFragment<IAccordionItemInfo>)(context => contentBuilder =>
					{
						contentBuilder.OpenElement(29, "div");
						contentBuilder.AddAttribute(30, "class", "zp-accordion-body zp-form-control");
						contentBuilder.OpenComponent<DisplaySettingsPage>(31);
						contentBuilder.AddComponentParameter(32, "Id", pageId);
						contentBuilder.AddComponentReferenceCapture(33, value => displaySettingsPage = (DisplaySettingsPage)value);
						contentBuilder.CloseComponent();
						contentBuilder.CloseElement();
					}));
					itemsBuilder.CloseComponent();
				}

				if (containerId > 0)
				{
					itemsBuilder.OpenComponent<DxAccordionItem>(34);
					itemsBuilder.AddComponentParameter(35, "Text", "Container");
					itemsBuilder.AddComponentParameter(36, "Expanded", containerInitiallyExpanded);
					itemsBuilder.AddAttribute(37, "ContentTemplate", (RenderFragment<IAccordionItemInfo>)(context => contentBuilder =>
					{
						contentBuilder.OpenElement(38, "div");
						contentBuilder.AddAttribute(39, "class", "zp-accordion-body zp-form-control");
						contentBuilder.OpenComponent<DisplaySettingsContainer>(40);
						contentBuilder.AddComponentParameter(41, "Id", containerId);
						contentBuilder.AddComponentReferenceCapture(42, value => displaySettingsContainer = (DisplaySettingsContainer)value);
						contentBuilder.CloseComponent();
						contentBuilder.CloseElement();
					}));
					itemsBuilder.CloseComponent();
				}

				if (paragraphId > 0)
				{
					itemsBuilder.OpenComponent<DxAccordionItem>(43);
					itemsBuilder.AddComponentParameter(44, "Text", "Reihe");
					itemsBuilder.AddComponentParameter(45, "Expanded", paragraphInitiallyExpanded);
					itemsBuilder.AddAttribute(46, "ContentTemplate", (RenderFragment<IAccordionItemInfo>)(context => contentBuilder =>
					{
						contentBuilder.OpenElement(47, "div");
						contentBuilder.AddAttribute(48, "class", "zp-accordion-body zp-form-control");
						contentBuilder.OpenComponent<DisplaySettingsParagraph>(49);
						contentBuilder.AddComponentParameter(50, "Id", paragraphId);
						// The row item is the only one that reports back to the sidebar. Its
						// checkbox triggers a full recomputation.
						contentBuilder.AddComponentParameter(51, "BeginNewContainerCheckBoxValueChanged", EventCallback.Factory.Create<bool>(this, OnBeginNewContainerCheckBoxValueChanged));
						contentBuilder.AddComponentReferenceCapture(52, value => displaySettingsParagraph = (DisplaySettingsParagraph)value);
						contentBuilder.CloseComponent();
						contentBuilder.CloseElement();
					}));
					itemsBuilder.CloseComponent();
				}

				if (columnId > 0)
				{
					itemsBuilder.OpenComponent<DxAccordionItem>(53);
					itemsBuilder.AddComponentParameter(54, "Text", "Spalte");
					itemsBuilder.AddComponentParameter(55, "Expanded", columnInitiallyExpanded);
					itemsBuilder.AddAttribute(56, "ContentTemplate", (RenderFragment<IAccordionItemInfo>)(context => contentBuilder =>
					{
						contentBuilder.OpenElement(57, "div");
						contentBuilder.AddAttribute(58, "class", "zp-accordion-body zp-form-control");
						contentBuilder.OpenComponent<DisplaySettingsColumn>(59);
						contentBuilder.AddComponentParameter(60, "Id", columnId);
						contentBuilder.AddComponentReferenceCapture(61, value => displaySettingsColumn = (DisplaySettingsColumn)value);
						contentBuilder.CloseComponent();
						contentBuilder.CloseElement();
					}));
					itemsBuilder.CloseComponent();
				}
			}));
			__builder.CloseComponent();

			// Page, container and row scopes add this hint below the accordion. Article and column
			// scopes do not.
			if (partiallySelected == true)
			{
				__builder.OpenElement(62, "div");
				__builder.AddAttribute(63, "class", "zp-display-sidebar-info-text");
				__builder.AddMarkupContent(64, "<p>Klicken Sie im Inhaltsbereich auf ein Element und bearbeiten Sie anschließend hier die Darstellung.</p>\r\n\t\t\t\t\t");
				__builder.OpenElement(65, "p");
				__builder.OpenElement(66, "a");
				__builder.AddAttribute<MouseEventArgs>(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteMoreInfos));
				__builder.AddContent(68, "Mehr Infos");
				__builder.CloseElement();
				__builder.CloseElement();
				__builder.CloseElement();
			}
		}
		else
		{
			// Reached when noneSelected is null, or false with every ID at 0, such as when no
			// project is loaded or an article lookup fails.
			__builder.OpenElement(69, "div");
			__builder.AddAttribute(70, "class", "zp-display-sidebar-info-text");
			__builder.AddMarkupContent(71, "<h3>Kein Element ausgewählt</h3>\r\n\t\t\t\t");
			__builder.AddMarkupContent(72, "<p>Klicken Sie im Inhaltsbereich auf ein Element und bearbeiten Sie anschließend hier die Darstellung.</p>\r\n\t\t\t\t");
			__builder.OpenElement(73, "p");
			__builder.OpenElement(74, "a");
			__builder.AddAttribute<MouseEventArgs>(75, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteMoreInfos));
			__builder.AddContent(76, "Mehr Infos");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}

		__builder.CloseElement();
		__builder.CloseElement();
	}

	#endregion

	#region Types

	/// <summary>
	/// Member names are matched against the "Context" parameter value. SetVisibleSpecial produces
	/// that value with Page.ToString().
	/// </summary>
	private enum DarstellungEditScope
	{
		Container = 0,
		Row = 1,
		Column = 2,
		Article = 3,
		Page = 4,
		Global = 5
	}

	#endregion
}
