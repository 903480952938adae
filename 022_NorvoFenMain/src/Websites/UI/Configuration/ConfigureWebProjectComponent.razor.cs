/*
 * Shows a modal settings dialog for a web project, built as a hand-written render tree instead of
 * markup. A draggable popup hosts an EditForm whose body is one of two things: a single inline
 * section picked by InlineEditingMode, or a left-hand tab strip of seven section components. Every
 * section gets the same Model and results objects, and its instance is captured into a field.
 * Validation and saving can then fan out to whichever sections have actually been rendered. On
 * validation the sections check and stage their input, then the model cross-validates; OK or the
 * advanced-settings button then stores the settings and closes the modal with the results, while
 * any other way of closing or disposing cancels the modal once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;

using NorvoFen.Main.Websites.UI.Configuration.Content;
using NorvoFen.RuntimeBase.App;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Websites.UI.Configuration
{
	/// <summary>
	/// Also implements IAsyncDisposable, so that a dialog torn down without OK or Cancel still
	/// cancels its modal.
	/// </summary>
	public sealed class ConfigureWebProjectComponent : RalvenorComponentBase, IAsyncDisposable
	{
		private const string formId = "ConfigureWebProjectComponentForm";

		/// <summary>
		/// Cascaded by the modal host; the three closing methods use it to return the results or to
		/// cancel.
		/// </summary>
		[CascadingParameter]
		private BlazoredModalInstance? BlazoredModal { get; set; }

		[Inject]
		private MainFormContext? Context { get; set; }

		// --- Advanced Mode Parameters -----------------------------------------
		//
		[Parameter]
		public bool JumpDirectlyCssStyles { get; set; }
		/// <summary>Gibt an, in welchem Inline-Modus der Dialog läuft (null = klassische Tab-Ansicht).</summary>
		[Parameter]
		public ConfigureWebProjectInlineEditingMode? InlineEditingMode { get; set; }
		/// <summary>ID der aktuell bearbeiteten Seite (für optionale Einstellungen der Seite).</summary>
		[Parameter]
		public int ContextPageId { get; set; }
		/// <summary>
		/// Passed on only to the logo section, and only in the inline Logo mode; the tab view does
		/// not forward it.
		/// </summary>
		[Parameter]
		public string LogoUniqueId { get; set; } = "logo";

		// --- Data Regions -----------------------------------------------------
		//
		private ConfigureWebProjectLogoComponent? logoComponent;
		/// <summary>
		/// Each section field stays null until that section has rendered and its reference has been
		/// captured. In inline mode only one of them is ever set, and with on-demand tab rendering
		/// a tab that was never opened has no instance. That is why every fan-out call below uses
		/// the null-conditional operator.
		/// </summary>
		private ConfigureWebProjectNameComponent? nameComponent;
		private ConfigureWebProjectExtraMenuComponent? extraMenuComponent;
		private ConfigureWebProjectCssComponent? cssComponent;
		private ConfigureWebProjectSeoComponent? seoComponent;
		private ConfigureWebProjectOpenGraphComponent? openGraphComponent;
		private ConfigureWebProjectFaviconsEtAlComponent? faviconsComponent;
		private ConfigureWebProjectServerComponent? serverComponent;

		/// <summary>
		/// Built around Model so that the DataAnnotationsValidator and the custom validation
		/// handler both report to the same context; messageStore is bound to it for the
		/// cross-section messages.
		/// </summary>
		private EditContext? editContext;
		private ValidationMessageStore? messageStore;

		// --- Rendering/Initialization -----------------------------------------
		//
		private bool _everParameterSet = false;

		/// <summary>
		/// Two-way bound to the DxTabs ActiveTabIndex, so a re-render keeps the tab the user
		/// selected.
		/// </summary>
		private int tabIndex;

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
			// Creates the context only once, so the validation handler is never attached twice and
			// messages already in the store survive.
			if(editContext == null)
			{
				editContext = new EditContext(Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new(editContext);
			}
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			// Sets the starting tab only on the first parameter pass; later parameter updates must
			// not pull the user back. For example, JumpDirectlyCssStyles = true gives index 2,
			// which is the CSS tab in renderTabPages.
			if(!_everParameterSet)
			{
				_everParameterSet = true;
				tabIndex = JumpDirectlyCssStyles ? 2 : 0;
			}
		}

		private bool isInlineEditingMode => InlineEditingMode != null;

		private string popupTitle
		{
			get
			{
				// A null mode, meaning the classic tab view, and any unlisted mode both fall
				// through to the generic title.
				return InlineEditingMode switch
				{
					ConfigureWebProjectInlineEditingMode.Logo => "Logo",
					ConfigureWebProjectInlineEditingMode.WebsiteName => "Website-Name",
					ConfigureWebProjectInlineEditingMode.SearchField => "Suchfeld",
					ConfigureWebProjectInlineEditingMode.Breadcrumb => "Navigationspfad",
					ConfigureWebProjectInlineEditingMode.ExtraMenu => "Zusatz-Links",
					ConfigureWebProjectInlineEditingMode.Footer => "Fußzeile",
					_ => "Einstellungen",
				};
			}
		}

		/// <summary>
		/// Inline sections get a fixed size clamped to the viewport; on a 700px-wide window, 96vw
		/// is 672px, which wins over 760px. The tab view uses the CSS minimum instead.
		/// </summary>
		private string popupWidth => isInlineEditingMode ? "min(760px, 96vw)" : "var(--zp-popup-min-width)";
		private string popupHeight => isInlineEditingMode ? "min(680px, 90vh)" : "var(--zp-popup-min-height)";
		private string formCssClass => isInlineEditingMode ? "h-100" : string.Empty;

		private ConfigureWebProjectComponentModel Model { get; set; } = new();
		private readonly ConfigureWebProjectComponentResult results = new();

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The popup element info is ignored; each template just hands back the fixed header
			// text, body or footer fragment.
			RenderFragment<IPopupElementInfo> headerTemplate = _ => header => header.AddContent(0, popupTitle);
			RenderFragment<IPopupElementInfo> bodyTemplate = _ => renderBody;
			RenderFragment<IPopupElementInfo> footerTemplate = _ => renderFooter;

			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			// Hides the close button while the server section reports busy, matching the disabled
			// footer buttons.
			builder.AddComponentParameter(5, "ShowCloseButton", !serverBusy);
			builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
			builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", popupWidth);
			builder.AddComponentParameter(11, "Height", popupHeight);
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			// Outside clicks do not close the dialog, so a stray click cannot cancel the edits.
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			// Fires when the popup closes itself, for example from the header close button;
			// OnPopupClosed turns that into a cancel unless OK or Cancel already ran.
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
			builder.AddAttribute(18, "BodyContentTemplate", bodyTemplate);
			builder.AddAttribute(19, "FooterContentTemplate", footerTemplate);
			builder.CloseComponent();
		}

		private void renderBody(RenderTreeBuilder builder)
		{
			RenderFragment<EditContext> formContent = _ => renderFormContent;

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "h-100");
			builder.OpenComponent<EditForm>(2);
			builder.AddComponentParameter(3, "id", formId);
			builder.AddComponentParameter(4, "class", formCssClass);
			builder.AddComponentParameter(5, "EditContext", editContext);
			// A native form submit that passes validation takes the same path as the OK button.
			builder.AddComponentParameter(6, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
			builder.AddAttribute(7, "ChildContent", formContent);
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void renderFormContent(RenderTreeBuilder builder)
		{
			// The attribute-based validator works alongside HandleValidationRequested; both write
			// into the same edit context.
			builder.OpenComponent<DataAnnotationsValidator>(0);
			builder.CloseComponent();
			builder.OpenComponent<ValidationSummary>(1);
			builder.CloseComponent();

			if(isInlineEditingMode)
			{
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "zp-web-project-inline-shell");
				// Static markup reminding the user that an inline edit changes settings for the
				// whole site, not just the current page.
				builder.AddMarkupContent(4, "<div class=\"zp-web-project-inline-info-bar\">Diese Einstellungen gelten für die gesamte Website</div>");
				builder.OpenElement(5, "div");
				builder.AddAttribute(6, "class", "zp-web-project-inline-content p-4");
				renderInlineSection(builder);
				builder.CloseElement();
				builder.CloseElement();
			}
			else
			{
				// Uses sequence numbers separate from the inline branch, so the renderer never
				// confuses the two layouts when the mode changes.
				builder.OpenComponent<DxTabs>(7);
				builder.AddComponentParameter(8, "RenderMode", TabsRenderMode.OnDemand);
				builder.AddComponentParameter(9, "TabsPosition", TabsPosition.Left);
				builder.AddComponentParameter(10, "ActiveTabIndex", tabIndex);
				builder.AddComponentParameter(11, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => tabIndex = value));
				builder.AddAttribute(12, "ChildContent", (RenderFragment)renderTabPages);
				builder.CloseComponent();
			}
		}

		private void renderInlineSection(RenderTreeBuilder builder)
		{
			// Called only in inline mode. A mode value not listed here renders no section, and the
			// form then has nothing to validate or store.
			switch(InlineEditingMode)
			{
				case ConfigureWebProjectInlineEditingMode.Logo:
					// Each case uses its own region sequence. Switching between modes that share a
					// component type therefore creates a fresh instance instead of reusing the old
					// one with different flags.
					addSection<ConfigureWebProjectLogoComponent>(builder, 0,
						value => logoComponent = (ConfigureWebProjectLogoComponent)value,
						new Dictionary<string, object?> { ["LogoUniqueId"] = LogoUniqueId });
					break;
				case ConfigureWebProjectInlineEditingMode.WebsiteName:
					addSection<ConfigureWebProjectNameComponent>(builder, 1,
						value => nameComponent = (ConfigureWebProjectNameComponent)value,
						nameSections(websiteName: true, searchField: false, copyright: false, footerLink: false));
					break;
				case ConfigureWebProjectInlineEditingMode.SearchField:
					addSection<ConfigureWebProjectNameComponent>(builder, 2,
						value => nameComponent = (ConfigureWebProjectNameComponent)value,
						nameSections(websiteName: false, searchField: true, copyright: false, footerLink: false));
					break;
				case ConfigureWebProjectInlineEditingMode.Breadcrumb:
					addSection<ConfigureWebProjectExtraMenuComponent>(builder, 3,
						value => extraMenuComponent = (ConfigureWebProjectExtraMenuComponent)value,
						extraMenuSections(breadcrumb: true, extraMenu: false, languageSelection: false));
					break;
				case ConfigureWebProjectInlineEditingMode.ExtraMenu:
					// The extra-menu mode also shows the language selection, while the breadcrumb
					// mode shows only the breadcrumb.
					addSection<ConfigureWebProjectExtraMenuComponent>(builder, 4,
						value => extraMenuComponent = (ConfigureWebProjectExtraMenuComponent)value,
						extraMenuSections(breadcrumb: false, extraMenu: true, languageSelection: true));
					break;
				case ConfigureWebProjectInlineEditingMode.Footer:
					addSection<ConfigureWebProjectNameComponent>(builder, 5,
						value => nameComponent = (ConfigureWebProjectNameComponent)value,
						nameSections(websiteName: false, searchField: false, copyright: true, footerLink: true));
					break;
			}
		}

		private void renderTabPages(RenderTreeBuilder builder)
		{
			// In the tab view, sections get no extra parameters and so rely on their own defaults
			// for which subsections to show.
			renderTabPage(builder, 0, "Elemente", null, content =>
				addSection<ConfigureWebProjectNameComponent>(content, 0,
					value => nameComponent = (ConfigureWebProjectNameComponent)value));

			renderTabPage(builder, 1, "Links", null, content =>
				addSection<ConfigureWebProjectExtraMenuComponent>(content, 0,
					value => extraMenuComponent = (ConfigureWebProjectExtraMenuComponent)value));

			renderTabPage(builder, 2, "CSS", "d-flex flex-column h-100", content =>
				addSection<ConfigureWebProjectCssComponent>(content, 0,
					value => cssComponent = (ConfigureWebProjectCssComponent)value));

			renderTabPage(builder, 3, "Google", null, content =>
				addSection<ConfigureWebProjectSeoComponent>(content, 0,
					value => seoComponent = (ConfigureWebProjectSeoComponent)value));

			renderTabPage(builder, 4, "Social Media", null, content =>
				addSection<ConfigureWebProjectOpenGraphComponent>(content, 0,
					value => openGraphComponent = (ConfigureWebProjectOpenGraphComponent)value));

			renderTabPage(builder, 5, "Icons", null, content =>
				addSection<ConfigureWebProjectFaviconsEtAlComponent>(content, 0,
					value => faviconsComponent = (ConfigureWebProjectFaviconsEtAlComponent)value));

			// Only the server tab receives a busy callback; it drives serverBusy, which disables
			// the footer buttons and hides the close button.
			renderTabPage(builder, 6, "Server", null, content =>
				addSection<ConfigureWebProjectServerComponent>(content, 0,
					value => serverComponent = (ConfigureWebProjectServerComponent)value,
					new Dictionary<string, object?>
					{
						["BusyStateChanged"] = EventCallback.Factory.Create<bool>(this, OnServerBusyChanged),
					}));
		}

		private static void renderTabPage(RenderTreeBuilder builder, int sequence, string text, string? divCssClass, RenderFragment content)
		{
			// The region gives each tab page its own sequence space, so every page can use the
			// same internal numbers 0 to 2.
			builder.OpenRegion(sequence);
			builder.OpenComponent<DxTabPage>(0);
			builder.AddComponentParameter(1, "Text", text);
			builder.AddAttribute(2, "ChildContent", (RenderFragment)(page =>
			{
				page.OpenElement(0, "div");
				// The class attribute is added only when one is given; the CSS tab uses it to
				// stretch its content to full height.
				if(divCssClass != null)
				{
					page.AddAttribute(1, "class", divCssClass);
				}
				page.AddContent(2, content);
				page.CloseElement();
			}));
			builder.CloseComponent();
			builder.CloseRegion();
		}

		private void addSection<TComponent>(
			RenderTreeBuilder builder,
			int sequence,
			Action<object> captureReference,
			IEnumerable<KeyValuePair<string, object?>>? extraParameters = null)
			where TComponent : IComponent
		{
			// The region isolates the component's sequence numbers from its caller's, so
			// addSection can be used in both the inline switch and the tab pages.
			builder.OpenRegion(sequence);
			builder.OpenComponent<TComponent>(0);
			// Every section edits the same Model and reports into the same results, so changes
			// made in one section are visible to cross-validation and to the caller.
			builder.AddComponentParameter(1, "Model", Model);
			builder.AddComponentParameter(2, "ModalResults", results);
			builder.AddMultipleAttributes(3, extraParameters);
			// The capture delegate stores the instance in the matching field; without it, the
			// validation and storing fan-out would skip this section.
			builder.AddComponentReferenceCapture(4, captureReference);
			builder.CloseComponent();
			builder.CloseRegion();
		}

		/// <summary>
		/// Static because it needs no instance state; the logo, auto-dark-mode and texturize
		/// subsections are always hidden in the inline modes that use it.
		/// </summary>
		private static Dictionary<string, object?> nameSections(bool websiteName, bool searchField, bool copyright, bool footerLink)
		{
			return new Dictionary<string, object?>
			{
				["ShowLogoSection"] = false,
				["ShowWebsiteNameSection"] = websiteName,
				["ShowSearchFieldSection"] = searchField,
				["ShowAutoDarkModeSection"] = false,
				["ShowCopyrightSection"] = copyright,
				["ShowFooterLinkSection"] = footerLink,
				["ShowTexturizeSection"] = false,
			};
		}

		/// <summary>
		/// An instance method because it forwards ContextPageId to the extra-menu section along
		/// with its visibility flags.
		/// </summary>
		private Dictionary<string, object?> extraMenuSections(bool breadcrumb, bool extraMenu, bool languageSelection)
		{
			return new Dictionary<string, object?>
			{
				["ContextPageId"] = ContextPageId,
				["ShowBreadcrumbSection"] = breadcrumb,
				["ShowExtraMenuSection"] = extraMenu,
				["ShowLanguageSelectionSection"] = languageSelection,
			};
		}

		private void renderFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "button");
			builder.AddAttribute(1, "type", "button");
			builder.AddAttribute(2, "class", "btn btn-primary");
			// All footer buttons are disabled while the server section is busy, so the dialog
			// cannot be closed in the middle of a server operation.
			builder.AddAttribute(3, "disabled", serverBusy);
			// Hands editContext and HidePopupOK to ValidateAndSubmitEditFormAsync, so OK goes
			// through validation first, like a form submit.
			builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
			builder.AddContent(5, "OK");
			builder.CloseElement();

			if(isInlineEditingMode)
			{
				builder.OpenElement(6, "button");
				builder.AddAttribute(7, "class", "btn btn-outline-secondary");
				builder.AddAttribute(8, "type", "button");
				builder.AddAttribute(9, "disabled", serverBusy);
				// Shown only inline; it stores like OK but also tells the caller to open the
				// advanced settings for the current mode.
				builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext, HidePopupOpenAdvancedSettings)));
				builder.AddContent(11, "Layout-Eigenschaften");
				builder.CloseElement();
			}

			builder.OpenElement(12, "button");
			builder.AddAttribute(13, "class", "btn btn-secondary");
			builder.AddAttribute(14, "disabled", serverBusy);
			builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			builder.AddContent(16, "Abbrechen");
			builder.CloseElement();
		}



		// --- Global Technical Methods -----------------------------------------
		//
		/// <summary>Sammelt in den Sections die Werte, vor persistieren.</summary>
		private void storeModel()
		{
			// Sections first write their values into the shared project state; only after that are
			// the three settings groups stored, so the stored data includes every rendered
			// section's edits.
			logoComponent?.StoreModel();
			nameComponent?.StoreModel();
			extraMenuComponent?.StoreModel();
			cssComponent?.StoreModel();
			seoComponent?.StoreModel();
			openGraphComponent?.StoreModel();
			faviconsComponent?.StoreModel();
			serverComponent?.StoreModel();

			// Falls die Suchfunktion aktiviert wird, soll sicher die vorbelegte Suchergebnisseite existieren.
			// Dafür wird geprüft, ob das fehlt. Falls es fehlt, wird genau die (Default)Suchergebnisseite ergänzt.
			var searchController = new SearchPageController(MainHost.Instance.Project);
			if(searchController.CheckEnsureSearchPagePresent())
			{
				// When a default search results page had to be added, the results are flagged for
				// a rebuild with a message for the caller.
				results.MarkAsNeedsRebuild("Suchergebnisseite wurde automatisch ergänzt.");
			}

			MainHost.Instance.Project.SettingsGeneral.Store();
			MainHost.Instance.Project.SettingsOutput.Store();
			MainHost.Instance.Project.SettingsLayout.Store();
		}



		// --- Validation Methods -----------------------------------------------
		//
		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				// Clears the previous round's messages, so errors the user has since corrected do
				// not stay in the summary.
				messageStore?.Clear();

				logoComponent?.CheckIsValid(messageStore);
				nameComponent?.CheckIsValid(messageStore);
				extraMenuComponent?.CheckIsValid(messageStore);
				cssComponent?.CheckIsValid(messageStore);
				seoComponent?.CheckIsValid(messageStore);
				openGraphComponent?.CheckIsValid(messageStore);
				faviconsComponent?.CheckIsValid(messageStore);
				serverComponent?.CheckIsValid(messageStore);

				// speichere *alle* Eingaben schon mal zwischen:
				logoComponent?.SaveChanges();
				nameComponent?.SaveChanges();
				extraMenuComponent?.SaveChanges();
				cssComponent?.SaveChanges();
				seoComponent?.SaveChanges();
				openGraphComponent?.SaveChanges();
				faviconsComponent?.SaveChanges();
				serverComponent?.SaveChanges();

				// Starte die Kreuz-Validierung:
				try
				{
					Model.Validate();
				}
				catch(ValidationException ex)
				{
					// Cross-validation errors are attached to the ShowLogo field identifier and
					// appear in the ValidationSummary.
					messageStore?.Add(() => Model.ShowLogo, ex.Message);
				}
			}
			catch(Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
				messageStore?.Add(() => Model.ShowLogo, ex.Message);
			}
		}



		// --- Dialog Handling --------------------------------------------------
		//
		private bool didOkOrCancel = false;
		private bool serverBusy = false;

		private async Task HidePopupOK()
		{
			// Hole die eigene Seiten-Model als Ergebnis:
			try
			{
				// If storing fails, the error is shown and the validation state is refreshed so
				// the summary re-renders; the modal stays open and didOkOrCancel stays false.
				storeModel();
			}
			catch(Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
				messageStore?.Add(() => Model.ShowLogo, ex.Message);
				editContext?.NotifyValidationStateChanged();
				return;
			}

			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}

		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}

		private async Task HidePopupOpenAdvancedSettings()
		{
			try
			{
				storeModel();
			}
			catch(Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
				messageStore?.Add(() => Model.ShowLogo, ex.Message);
				editContext?.NotifyValidationStateChanged();
				return;
			}

			// Tells the caller which inline mode to reopen in the advanced settings; the button
			// exists only in inline mode, so the value is not null here.
			results.OpenAdvancedSettingsForMode = InlineEditingMode;
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}

		private async Task OnPopupClosed()
		{
			// Only a close that did not go through OK, Cancel or advanced settings is turned into
			// a cancel.
			if(!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		private async Task OnServerBusyChanged(bool busy)
		{
			serverBusy = busy;
			// Re-renders through the component's dispatcher, so the disabled buttons and hidden
			// close button follow the new busy state.
			await InvokeAsync(StateHasChanged);
		}

		public async ValueTask DisposeAsync()
		{
			// Disposal cancels the modal only if nothing closed it before; after one cancel the
			// flag blocks any repeat.
			if(!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}
	}
}
