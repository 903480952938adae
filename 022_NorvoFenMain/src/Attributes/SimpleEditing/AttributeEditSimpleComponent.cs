/*
 * Shows a modal popup for editing one web attribute in place, bound directly to the attribute that
 * the caller passes in through Information. On the first parameter set it loads sorted category
 * suggestions and creates one EditContext whose validation checks the name and then asks the
 * attribute to validate itself. The popup body always holds a value memo and, depending on the
 * flags in Information, a name box, an inheritance switch and a category combo box. Every way of
 * leaving the popup (OK, cancel, the close button, disposal) goes through the didOkOrCancel flag,
 * so the modal instance is completed exactly once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using DevExpress.XtraBars;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Attributes.SimpleEditing;

public sealed class AttributeEditSimpleComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Parameter]
	public AttributeEditSimpleComponentInformation Information { get; set; }

	/// <summary>
	/// Handed back to the modal caller on OK; it is created once and reused for the component's
	/// lifetime.
	/// </summary>
	private readonly AttributeEditSimpleComponentResult results = new AttributeEditSimpleComponentResult();
	private List<string> categoryList = new List<string>();
	private EditContext editContext;
	private ValidationMessageStore messageStore;
	/// <summary>
	/// Set before either close call so that the Closed callback and DisposeAsync do not cancel a
	/// second time.
	/// </summary>
	private bool didOkOrCancel = false;
	/// <summary>
	/// Guards initiallyFill so later parameter updates do not reload the category list.
	/// </summary>
	private bool _initiallyFilled = false;

	private DxTextBox nameComponent;
	private DxMemo valueComponent;
	private const string formId = "AttributeEditSimpleForm";

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }
	
	[Inject]
	private MainFormContext Context { get; set; }

	private WebAttribute? Model => Information?.Attribute;

	private bool showMore = false;
	private bool showName => Information?.AllowNameChange ?? false;

	/// <summary>
	/// A null Model counts as not empty, so it also gets the editing title. An empty attribute gets
	/// the creation title; otherwise a renamable one shows the fixed label, and a fixed-name one
	/// shows its own UI name, falling back to the label.
	/// </summary>
	string title => !(Model?.IsEmpty ?? false) ? (showName ? "Attribut" : Information?.Attribute.UINameIntelligent ?? "Attribut") : "Neues Attribut erstellen";

	/// <summary>
	/// The inheritance switch is offered only for site-mode attributes, and only while the extended
	/// settings are shown.
	/// </summary>
	private bool canChangeEntail => Model?.Mode == AttributeMode.Site;

	private void updateUi()
	{

	}

	private async Task initiallyFill()
	{
		if (_initiallyFilled)
			return;

		_initiallyFilled = true;
		var project = MainHost.Instance.Project;

		// Page-mode attributes are offered the categories of all pages; any other mode is offered
		// only the categories of the attribute's own page. A null result from the manager leaves
		// the list empty.
		if (Model?.Mode == AttributeMode.Page)
		{
			// All categories defined for all pages
			var distinctCategoryNames = project.AttributeManager.GetDistinctCategories();
			if (distinctCategoryNames is not null)
				categoryList = distinctCategoryNames.OrderBy(s => s).ToList();
		}
		else if (Model is not null)
		{
			// All categories defined for a certain page
			var distinctCategoryNames = project.AttributeManager.GetDistinctCategories(Model.Page);
			if (distinctCategoryNames is not null)
				categoryList = distinctCategoryNames.OrderBy(s => s).ToList();
		}

		await Task.CompletedTask;
	}

	#region Properties

	private string modelName
	{
		get => Model?.Name ?? string.Empty;
		set
		{
			// Compares the untrimmed input but stores the trimmed text, so trailing spaces never
			// reach the attribute.
			if ((Model is not null) && (Model.Name != value))
			{
				Model.Name = value?.Trim();
				updateUi();
			}
		}
	}
	private string modelValue
	{
		get => Model?.Value ?? string.Empty;
		set
		{
			if ((Model is not null) && (Model.Value != value))
			{
				Model.Value = value;
				updateUi();
			}
		}
	}
	private string modelCategoryName
	{
		get => Model?.CategoryName ?? string.Empty;
		set
		{
			if ((Model is not null) && (Model.CategoryName != value))
			{
				Model.CategoryName = value;
				updateUi();
			}
		}
	}

	private bool modelEntail
	{
		get => Model?.Entail ?? false;
		set
		{
			if ((Model is not null) && (Model.Entail != value))
			{
				Model.Entail = value;
				updateUi();
			}
		}
	}
	#endregion

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		await initiallyFill();

		updateUi();

		// The context is built only once, around the first Model seen; later parameter sets keep
		// that context and its message store.
		if (editContext is null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}
	
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		await InvokeAsync(StateHasChanged);
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			// Focuses the first editable field once the first render has captured the component
			// references. The references stay null if that field was not rendered.
			if (showName)
			{
				if (nameComponent is not null)
					await nameComponent.FocusAsync();
			}
			else
			{
				if (valueComponent is not null)
					await valueComponent.FocusAsync();
			}
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Performs the required validation for the EditForm.
	/// All messages are added to the validation message store.
	/// </summary>
	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Clears old messages first so each validation run reports only the current problems.
			messageStore?.Clear();

			if (showName)
			{
				// A missing name stops validation here, so the attribute's own Validate is not run
				// until a name exists.
				if (string.IsNullOrWhiteSpace(Model?.Name))
				{
					messageStore?.Add(() => modelName, "Bitte geben Sie einen Namen ein");
					return;
				}
			}

			try
			{
				// A ValidationException from the attribute is shown under the value field; any
				// other exception is reported to the host and also shown, so the form stays
				// invalid instead of closing.
				Model?.Validate(true);
			}
			catch (ValidationException vex)
			{
				messageStore?.Add(() => modelValue, vex.Message);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => modelValue, ex.Message);

		}
	}

	/// <summary>
	/// Runs on a valid submit and closes the modal with Ok(results); the finally block closes it
	/// even if the try block throws.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			results.HasFieldStyleChanged = false;
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => modelName, ex.Message);
		}
		finally
		{
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup being closed by a route other than the two buttons, so the caller still
	/// receives a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Cancels the modal if the component is torn down while neither button has completed it.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	#region showMore

	private async Task ToggleShowMode()
	{
		showMore = !showMore;
		await InvokeAsync(StateHasChanged);
	}

	private string GetButtonCss()
	{
		return "btn btn-outline-primary d-inline-flex align-items-center " + (showMore ? "active" : string.Empty);
	}


	#endregion

	#region Rendering

	/// <summary>
	/// Builds the popup by hand. Sequence numbers are fixed per call site so the diff can match
	/// elements across renders, and header, body and footer are delegated to the render methods
	/// below.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		// Clicking outside does not close the popup, so changes are not dropped by a stray click.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-form");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, title)));
		builder.AddComponentParameter(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddComponentParameter(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// Wraps the EditForm in a full-height flex column so the value memo can grow to fill the popup
	/// body.
	/// </summary>
	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-column h-100");

		builder.OpenComponent<EditForm>(2);
		builder.AddComponentParameter(3, "id", formId);
		builder.AddComponentParameter(4, "EditContext", editContext);
		// OnValidSubmit fires only after HandleValidationRequested has left no messages in the
		// store.
		builder.AddComponentParameter(5, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
		builder.AddComponentParameter(6, "class", "d-flex flex-column flex-grow-1");
		builder.AddComponentParameter(7, "style", "min-height: 0;");
		builder.AddComponentParameter(8, "ChildContent", (RenderFragment<EditContext>)(_ => renderFormFields));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderFormFields(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(0);
		builder.CloseComponent();
		builder.AddMarkupContent(1, "\r\n");
		builder.OpenComponent<ValidationSummary>(2);
		builder.CloseComponent();

		// The name box appears only when Information allows renaming; otherwise the name is
		// neither shown nor validated.
		if (showName)
		{
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "pb-2");
			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "zp-form-control");

			builder.OpenComponent<DxTextBox>(14);
			builder.AddComponentParameter(15, "NullText", "");
			// OnInput writes every keystroke through the property setters straight into the
			// attribute, not only on blur.
			builder.AddComponentParameter(16, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(17, "CssClass", "w-100");
			builder.AddComponentParameter(18, "Text", modelName);
			builder.AddComponentParameter(19, "TextChanged", EventCallback.Factory.Create<string>(this, value => { modelName = value; }));
			// The expression links the field to the same identifier that HandleValidationRequested
			// uses for its messages.
			builder.AddComponentParameter(20, "TextExpression", (Expression<Func<string>>)(() => modelName));
			builder.AddComponentReferenceCapture(21, component => nameComponent = (DxTextBox)component);
			builder.CloseComponent();

			builder.AddMarkupContent(22, "\r\n");
			builder.AddMarkupContent(23, "<label>Name</label>");
			builder.CloseElement();
			builder.CloseElement();
		}

		builder.OpenElement(30, "div");
		builder.AddAttribute(31, "class", "flex-grow-1 d-flex");
		builder.AddAttribute(32, "style", "min-height: 0;");

		builder.OpenComponent<DxMemo>(33);
		builder.AddComponentParameter(34, "ResizeMode", MemoResizeMode.Disabled);
		builder.AddComponentParameter(35, "BindValueMode", BindValueMode.OnInput);
		builder.AddComponentParameter(36, "NullText", "Wert");
		builder.AddComponentParameter(37, "CssClass", "flex-grow-1 w-100");
		builder.AddComponentParameter(38, "spellcheck", "false");
		builder.AddComponentParameter(39, "style", "min-height: 0;");
		builder.AddComponentParameter(40, "Text", modelValue);
		builder.AddComponentParameter(41, "TextChanged", EventCallback.Factory.Create<string>(this, value => { modelValue = value; }));
		builder.AddComponentParameter(42, "TextExpression", (Expression<Func<string>>)(() => modelValue));
		builder.AddComponentReferenceCapture(43, component => valueComponent = (DxMemo)component);
		builder.CloseComponent();

		builder.CloseElement();

		// Toggling showMore only hides these controls; the values already written to the attribute
		// stay in place.
		if (canChangeEntail && showMore)
		{
			builder.OpenElement(50, "div");
			builder.AddAttribute(51, "class", "pt-3");

			builder.OpenComponent<DxCheckBox<bool>>(52);
			builder.AddComponentParameter(53, "CheckType", CheckType.Switch);
			builder.AddComponentParameter(54, "Checked", modelEntail);
			builder.AddComponentParameter(55, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { modelEntail = value; }));
			builder.AddComponentParameter(56, "CheckedExpression", (Expression<Func<bool>>)(() => modelEntail));
			builder.AddComponentParameter(57, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "\r\nAttribut auf untergeordneten Seiten anzeigen\r\n")));
			builder.CloseComponent();

			builder.CloseElement();
		}

		if (showMore)
		{
			builder.OpenElement(60, "div");
			// Uses less top padding when the inheritance switch is rendered directly above the
			// combo box.
			builder.AddAttribute(61, "class", canChangeEntail ? "pt-1" : "pt-3");
			builder.OpenElement(62, "div");
			builder.AddAttribute(63, "class", "zp-form-control");

			builder.OpenComponent<DxComboBox<string, string>>(64);
			builder.AddComponentParameter(65, "Data", (IEnumerable<string>)categoryList);
			// Allows a category name that is not in categoryList, so a new category can be typed.
			builder.AddComponentParameter(66, "AllowUserInput", true);
			builder.AddComponentParameter(67, "NullText", "");
			builder.AddComponentParameter(68, "CssClass", "w-100");
			builder.AddComponentParameter(69, "Text", modelCategoryName);
			builder.AddComponentParameter(70, "TextChanged", EventCallback.Factory.Create<string>(this, value => { modelCategoryName = value; }));
			builder.AddComponentParameter(71, "TextExpression", (Expression<Func<string>>)(() => modelCategoryName));
			builder.CloseComponent();

			builder.AddMarkupContent(72, "\r\n");
			builder.AddMarkupContent(73, "<label>Kategorie</label>");
			builder.CloseElement();
			builder.CloseElement();
		}
	}

	/// <summary>
	/// With AllowMore set, the sliders toggle and the dialog buttons share one row at opposite
	/// ends; otherwise only the dialog buttons are rendered.
	/// </summary>
	private void renderFooter(RenderTreeBuilder builder)
	{
		if (Information?.AllowMore ?? false)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex w-100 justify-content-between");

			builder.OpenElement(2, "button");
			builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleShowMode));
			builder.AddAttribute(4, "class", GetButtonCss());
			builder.AddAttribute(5, "style", "min-width: 0");
			builder.AddAttribute(6, "title", "Erweiterte Einstellungen");
			// Mirrors the "active" class from GetButtonCss for assistive technology.
			builder.AddAttribute(7, "aria-pressed", showMore);
			builder.AddMarkupContent(8, "<i class=\"bi bi-sliders pe-0\"></i>");
			builder.CloseElement();

			builder.AddMarkupContent(9, "\r\n\r\n");
			renderDialogButtons(builder);

			builder.CloseElement();
		}
		else
		{
			renderDialogButtons(builder);
		}
	}

	private void renderDialogButtons(RenderTreeBuilder builder)
	{
		// A region gives these buttons their own sequence-number space, so their numbers 0 to 10
		// do not clash with renderFooter's numbers 0 to 9 when this method is called from inside
		// that markup.
		builder.OpenRegion(100);

		builder.OpenElement(0, "div");

		builder.OpenElement(1, "button");
		// As a plain button it does not submit the form natively; validation and submission are
		// left to ValidateAndSubmitEditFormAsync with HidePopupOK as the completion step.
		builder.AddAttribute(2, "type", "button");
		builder.AddAttribute(3, "class", "btn btn-primary");
		builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
		builder.AddContent(5, "OK");
		builder.CloseElement();

		builder.AddMarkupContent(6, "\r\n");

		builder.OpenElement(7, "button");
		builder.AddAttribute(8, "class", "btn btn-secondary");
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(10, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseRegion();
	}

	#endregion
}
