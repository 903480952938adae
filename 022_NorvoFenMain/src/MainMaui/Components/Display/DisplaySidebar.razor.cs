/*
 * Shows the display settings of the element selected in the inline editor, in a sidebar.
 * HandleEditDarstellung reads a Context/ID dictionary and resolves the selected element's
 * ancestors through the project's managers into four ids, expansion flags and a selection state,
 * then asks for a re-render. BuildRenderTree reads that state and shows a "nothing selected"
 * message, an accordion with one settings panel per nonzero id, or a fallback message. When
 * visibility changes or the inner iframe finishes loading, a toggle message is posted to the
 * iframe. A user click that opens the sidebar queues a page-scope edit for the page selected in
 * the tree.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Generic;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Types;
using NorvoFen.Main.MainMaui.Components.Navigation;
using NorvoFen.Main.MainMaui.Components.Pages;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.Display
{
	public class DisplaySidebar : MainComponentChildPanelsBase
	{
		/// <summary>
		/// Each field is filled by component reference capture every time its accordion item is
		/// rendered, and holds the last rendered instance.
		/// </summary>
		private DisplaySettingsPage? displaySettingsPage;
		private DisplaySettingsContainer? displaySettingsContainer;
		private DisplaySettingsColumn? displaySettingsColumn;
		private DisplaySettingsParagraph? displaySettingsParagraph;

		/// <summary>
		/// Tri-state. It is null before the first call or when the project is not loaded, true for
		/// Global scope, and false for all other scopes. BuildRenderTree picks its branch from this
		/// value.
		/// </summary>
		private bool? noneSelected;
		/// <summary>
		/// True for Page, Container and Row scope. It adds a hint paragraph below the accordion.
		/// </summary>
		private bool? partiallySelected;
		private bool didEverHandleEditDarstellung = false;

		/// <summary>
		/// A value of 0 means that level has no element; rendering tests each id with &gt; 0.
		/// </summary>
		private int pageId;
		private int containerId;
		private int paragraphId;
		private int columnId;

		/// <summary>
		/// Each flag is passed as the Expanded parameter of its accordion item, so only the level
		/// that was clicked opens.
		/// </summary>
		private bool pageInitiallyExpanded;
		private bool containerInitiallyExpanded;
		private bool paragraphInitiallyExpanded;
		private bool columnInitiallyExpanded;

		/// <summary>
		/// The last request is kept so that OnBeginNewContainerCheckBoxValueChanged can replay it
		/// and recompute the ids.
		/// </summary>
		private StringStringDictionary? _parameters;

		/// <summary>
		/// The "Context" parameter is converted to this enum. SetVisibleSpecial builds its request
		/// from Page.ToString().
		/// </summary>
		private enum DarstellungEditScope
		{
			Container,
			Row,
			Column,
			Article,
			Page,
			Global
		}

		/// <summary>
		/// Wird von der InlineSchnittstelle aufgerufen, wenn "Darstellung ändern" gewählt wird
		///  z.B. aus dem Artikel oder aus der Toolbar hier oben rechts
		/// </summary>
		public async Task HandleEditDarstellung(StringStringDictionary parameters)
		{
			// The request is stored before any checks, so a later replay repeats exactly this
			// request.
			_parameters = parameters;

			didEverHandleEditDarstellung = true;

			string? context = parameters?.GetValue("Context");
			DarstellungEditScope? scope = ConvertHelper.ToEnumNullable<DarstellungEditScope>(context);
			int id = ConvertHelper.ToInt32(parameters?.GetValue("ID"));

			LogAndTraceHelper.LogInfo($"HandleEditDarstellung mit Kontext '{scope}', ID {id}.");

			WebProject project = MainHost.Instance.Project;
			// On this path every id and flag is reset and the method returns without calling
			// StateHasChanged, so the view changes only at the next render.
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
			else
			{
				// Each case sets the selected element and its ancestors. For example, Column 7 in
				// paragraph 3, container 2 and page 1 sets all four ids, which gives four
				// accordion items with only "Spalte" expanded.
				switch (scope)
				{
					case DarstellungEditScope.Article:
						// If no article is found, all ids become 0 while noneSelected is false.
						// BuildRenderTree then falls through to its fallback message.
						WebArticle? article = project.ArticleManager.GetArticleByID(id);
						columnId = article?.ParagraphColumnID ?? 0;
						paragraphId = article?.ParagraphID ?? 0;
						containerId = article?.ContainerID ?? 0;
						pageId = article?.PageID ?? 0;
						pageInitiallyExpanded = false;
						containerInitiallyExpanded = false;
						paragraphInitiallyExpanded = false;
						columnInitiallyExpanded = true;
						noneSelected = false;
						partiallySelected = false;
						break;
					// No lookup is done here; the id is used as the page id without checking.
					case DarstellungEditScope.Page:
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
					case DarstellungEditScope.Container:
						// If the container is not found, the container id is still set and only
						// the page id falls back to 0.
						WebContainer? container = project.ContainerManager.GetContainerByID(id);
						columnId = 0;
						paragraphId = 0;
						containerId = id;
						pageId = container?.PageID ?? 0;
						pageInitiallyExpanded = false;
						containerInitiallyExpanded = true;
						paragraphInitiallyExpanded = false;
						columnInitiallyExpanded = false;
						noneSelected = false;
						partiallySelected = true;
						break;
					case DarstellungEditScope.Row:
						WebParagraph? paragraph = project.ParagraphManager.GetParagraphByID(id);
						columnId = 0;
						paragraphId = id;
						containerId = paragraph?.ContainerID ?? 0;
						pageId = paragraph?.PageID ?? 0;
						pageInitiallyExpanded = false;
						containerInitiallyExpanded = false;
						paragraphInitiallyExpanded = true;
						columnInitiallyExpanded = false;
						noneSelected = false;
						partiallySelected = true;
						break;
					case DarstellungEditScope.Column:
						WebParagraphColumn? column = project.ParagraphColumnManager.GetParagraphColumnByID(id);
						columnId = id;
						paragraphId = column?.ParagraphID ?? 0;
						containerId = column?.ContainerID ?? 0;
						pageId = column?.PageID ?? 0;
						pageInitiallyExpanded = false;
						containerInitiallyExpanded = false;
						paragraphInitiallyExpanded = false;
						columnInitiallyExpanded = true;
						noneSelected = false;
						partiallySelected = false;
						break;
					case DarstellungEditScope.Global:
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
					// A null scope also reaches this branch, because a switch on a nullable enum
					// sends null to default.
					default:
						throw new ArgumentOutOfRangeException(nameof(scope), scope, null);
				}
			}

			// InvokeAsync dispatches the re-render onto the component's renderer, because this
			// method can also run from the idle queue.
			await InvokeAsync(StateHasChanged);

			isFirstTimeHandleEditDarstellungCall = false;
		}

		/// <summary>
		/// The base class updates Visible first, so the message that follows carries the new value.
		/// </summary>
		protected override async Task OnVisibilityChanged()
		{
			await base.OnVisibilityChanged();

			notifyInlineEditingAboutDisplay();
		}

		private void notifyInlineEditingAboutDisplay()
		{
			// Posts "toggleDarstellung" with { darstellung = Visible }. Nothing is sent if there
			// is no application context or no main form.
			MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame(
							"toggleDarstellung",
							new { darstellung = Visible },
							true);
		}

		/// <summary>
		/// Reads the persisted value again on every access; nothing is cached.
		/// </summary>
		private bool showDebuggingInfos
		{
			get
			{
				return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("blazor.displaySettings.debugging"));
			}
		}

		#region Click Event Handlers

		[Parameter]
		public EventCallback NeedCloseDisplaySidebar { get; set; }

		/// <summary>
		/// Closing is left to the parent through its callback; this component does not change its
		/// own visibility here.
		/// </summary>
		private async Task CloseThisBar()
		{
			await NeedCloseDisplaySidebar.InvokeAsync();
		}

		#endregion

		private void ExecuteMoreInfos()
		{
			// The command is queued under a name on the idle queue instead of running inside the
			// click handler.
			MainHost.Instance.IdleQueueProcessor.Add("InlineLayoutEditingEmptyClick", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand("InlineLayoutEditingEmptyClick");
			});
		}

		#region Special Visible-Handler (-> InlineEditing)

		/// <summary>
		/// Die Zeitsteuerung im InlineDialog ist anders als unsere hier.
		/// Darum diese Spezialetäten.
		/// </summary>
		public new async Task<bool> SetVisibleSpecial(bool visible, MenuChangeMode menuChangeMode, bool callStateHasChanged = true)
		{
			// Visibility is applied first. Only a user click that opens the sidebar triggers the
			// extra page-scope request.
			bool retValue = await SetVisible(visible, callStateHasChanged);

			if (visible && (menuChangeMode == MenuChangeMode.UserClick))
			{
				// Manche Aktionen, die ein Visible-true nur triggern, z.B. das Anklicken von Design
				// im Baum, müssen sofort ausgeführt werden.
				StringStringDictionary parameters = new StringStringDictionary();
				parameters.Add("Context", DarstellungEditScope.Page.ToString());
				// If the tree has no selected page, the null-conditional chain gives a null ID
				// value.
				parameters.Add("ID", Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID.ToString());

				// The request is queued, not awaited, so this method returns before the sidebar
				// content has been recomputed.
				MainHost.Instance.IdleQueueProcessor.AddAsync("HandleEditDarstellung by code.", async () => await HandleEditDarstellung(parameters));
			}

			return retValue;
		}

		#endregion

		#region innerIFrame communication methods (Handle...)

		public void NotifyOnInnerIFrameLoaded(string url)
		{
			// When the sidebar is hidden, no message is sent on iframe load.
			if (Visible)
			{
				notifyInlineEditingAboutDisplay();
			}
		}

		#endregion

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		private async Task OnBeginNewContainerCheckBoxValueChanged(bool isChecked)
		{
			// Replays the stored request, so the ids and accordion items are recomputed after the
			// paragraph checkbox changes.
			await HandleEditDarstellung(_parameters);
		}

		#region Rendering

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-display-sidebar");
			builder.AddAttribute(2, "class", VisibilityCssClass);

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-close");
			builder.OpenElement(5, "a");
			builder.AddAttribute(6, "class", "zp-close-link");
			builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseThisBar));
			builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg\"></i>");
			builder.CloseElement();
			builder.AddMarkupContent(9, "<span>Design</span>");
			builder.CloseElement();

			builder.AddMarkupContent(10, "\n\n\t");

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "id", "zp-accordion");

			// When noneSelected is false but all ids are 0, as with an article that was not found,
			// the accordion is skipped.
			bool hasAnySelection = pageId > 0 || containerId > 0 || paragraphId > 0 || columnId > 0;

			// The first branch is for Global scope. The fallback below covers a null state and a
			// selection without any id.
			if (noneSelected == true)
			{
				builder.OpenElement(13, "div");
				builder.AddMarkupContent(14, "<h3>Kein Element ausgewählt</h3>\n\t\t\t\t");
				builder.AddMarkupContent(15, "<p>Klicken Sie im Inhaltsbereich auf ein Element und bearbeiten Sie anschließend hier die Darstellung.</p>\n\t\t\t\t");
				buildMoreInfosLink(builder);
				builder.CloseElement();
			}
			else if (noneSelected == false && hasAnySelection)
			{
				// Sequence numbers 20–24 belong to the accordion. Items use 25–28, 34–37, 43–46
				// and 53–56, because buildAccordionItem takes four numbers from its base, and the
				// fixed numbers keep render diffs stable.
				builder.OpenComponent<DxAccordion>(20);
				builder.AddComponentParameter(21, "ExpandMode", default(AccordionExpandMode));
				builder.AddComponentParameter(22, "ExpandCollapseAction", default(AccordionExpandCollapseAction));
				builder.AddComponentParameter(23, "AnimationType", default(LayoutAnimationType));
				builder.AddAttribute(24, "Items", (RenderFragment)buildAccordionItems);
				builder.CloseComponent();

				// Page, Container and Row scopes add this hint. Article and Column scopes do not.
				if (partiallySelected == true)
				{
					builder.OpenElement(62, "div");
					builder.AddAttribute(63, "class", "zp-display-sidebar-info-text");
					builder.AddMarkupContent(64, "<p>Klicken Sie im Inhaltsbereich auf ein Element und bearbeiten Sie anschließend hier die Darstellung.</p>\n\t\t\t\t\t");
					buildMoreInfosLink(builder);
					builder.CloseElement();
				}
			}
			else
			{
				builder.OpenElement(69, "div");
				builder.AddAttribute(70, "class", "zp-display-sidebar-info-text");
				builder.AddMarkupContent(71, "<h3>Kein Element ausgewählt</h3>\n\t\t\t\t");
				builder.AddMarkupContent(72, "<p>Klicken Sie im Inhaltsbereich auf ein Element und bearbeiten Sie anschließend hier die Darstellung.</p>\n\t\t\t\t");
				buildMoreInfosLink(builder);
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Called from all three branches. The fixed sequence numbers 100–103 are used inside a
		/// different parent element in each branch.
		/// </summary>
		private void buildMoreInfosLink(RenderTreeBuilder builder)
		{
			builder.OpenElement(100, "p");
			builder.OpenElement(101, "a");
			builder.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteMoreInfos));
			builder.AddContent(103, "Mehr Infos");
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Items are added from the outermost level to the innermost: page, container, row, column.
		/// A level with id 0 is left out.
		/// </summary>
		private void buildAccordionItems(RenderTreeBuilder builder)
		{
			if (pageId > 0)
			{
				buildAccordionItem(builder, 25, "Seite", pageInitiallyExpanded, content =>
				{
					content.OpenComponent<DisplaySettingsPage>(0);
					content.AddComponentParameter(1, "Id", pageId);
					content.AddComponentReferenceCapture(2, value => displaySettingsPage = (DisplaySettingsPage)value);
					content.CloseComponent();
				});
			}

			if (containerId > 0)
			{
				buildAccordionItem(builder, 34, "Container", containerInitiallyExpanded, content =>
				{
					content.OpenComponent<DisplaySettingsContainer>(0);
					content.AddComponentParameter(1, "Id", containerId);
					content.AddComponentReferenceCapture(2, value => displaySettingsContainer = (DisplaySettingsContainer)value);
					content.CloseComponent();
				});
			}

			if (paragraphId > 0)
			{
				buildAccordionItem(builder, 43, "Reihe", paragraphInitiallyExpanded, content =>
				{
					content.OpenComponent<DisplaySettingsParagraph>(0);
					content.AddComponentParameter(1, "Id", paragraphId);
					// Only the row panel gets this callback. It leads back to
					// HandleEditDarstellung through the stored parameters.
					content.AddComponentParameter(2, "BeginNewContainerCheckBoxValueChanged",
						EventCallback.Factory.Create<bool>(this, OnBeginNewContainerCheckBoxValueChanged));
					content.AddComponentReferenceCapture(3, value => displaySettingsParagraph = (DisplaySettingsParagraph)value);
					content.CloseComponent();
				});
			}

			if (columnId > 0)
			{
				buildAccordionItem(builder, 53, "Spalte", columnInitiallyExpanded, content =>
				{
					content.OpenComponent<DisplaySettingsColumn>(0);
					content.AddComponentParameter(1, "Id", columnId);
					content.AddComponentReferenceCapture(2, value => displaySettingsColumn = (DisplaySettingsColumn)value);
					content.CloseComponent();
				});
			}
		}

		/// <summary>
		/// Uses sequence through sequence + 3. Callers space their base values by at least four so
		/// the ranges never overlap.
		/// </summary>
		private static void buildAccordionItem(RenderTreeBuilder builder, int sequence, string text, bool expanded, RenderFragment settingsContent)
		{
			builder.OpenComponent<DxAccordionItem>(sequence);
			builder.AddComponentParameter(sequence + 1, "Text", text);
			builder.AddComponentParameter(sequence + 2, "Expanded", expanded);
			// The item info argument is ignored; each item's content is its settings component
			// wrapped in a styled div.
			builder.AddAttribute(sequence + 3, "ContentTemplate", (RenderFragment<IAccordionItemInfo>)(_ => body =>
			{
				body.OpenElement(0, "div");
				body.AddAttribute(1, "class", "zp-accordion-body zp-form-control");
				body.AddContent(2, settingsContent);
				body.CloseElement();
			}));
			builder.CloseComponent();
		}

		#endregion

		bool isFirstTimeHandleEditDarstellungCall = true;
	}
}
