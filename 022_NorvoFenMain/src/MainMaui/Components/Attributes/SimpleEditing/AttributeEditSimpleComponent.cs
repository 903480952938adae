/*
 * A popup form edits one WebAttribute: always its value, its name when the caller allows it, and
 * its Entail flag when the attribute permits and the advanced section is open. The caller's
 * AttributeEditSimpleComponentInformation supplies the attribute through model, and the inputs
 * bind straight into that object, so typing changes it at once rather than on OK. Submitting the
 * EditForm through an OK button in the footer, linked by formId, calls HidePopupOK and closes with
 * ModalResult.Ok(results). Abbrechen, the header close button and disposal go to HidePopupCancel,
 * and didOkOrCancel keeps the Closed event and disposal from closing it again.
 */
#region Using directives

using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Attributes.SimpleEditing;

public sealed class AttributeEditSimpleComponent
	: RalvenorComponentBase, IAsyncDisposable {
	/// <summary>
	/// Handed to ModalResult.Ok on submit; the cancel paths pass no payload.
	/// </summary>
	private readonly AttributeEditSimpleComponentResult results = new();

	/// <summary>
	/// Supplied by AttributeEditSimpleComponentHelper under the key "Information", which must match
	/// this property name for Blazored to set it.
	/// </summary>
	[Parameter]
	public required AttributeEditSimpleComponentInformation Information { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	private bool didOkOrCancel;

	/// <summary>
	/// Null only while Information is missing. The body dereferences model without checks, so
	/// Information and its Attribute must be set before the first render.
	/// </summary>
	private WebAttribute? model => Information?.Attribute;
	/// <summary>
	/// Compared to true so that a missing Information reads as false rather than null.
	/// </summary>
	private bool showName => Information?.AllowNameChange == true;

	/// <summary>
	/// The ternary binds looser than ??. Example: AllowNameChange true gives "Attribut", since the
	/// name is editable in the body; false gives the attribute's UINameIntelligent, or "Attribut"
	/// when that is null.
	/// </summary>
	private string title => showName ? "Attribut" : Information?.Attribute.UINameIntelligent ?? "Attribut";
	/// <summary>
	/// Opens the advanced section; the Entail checkbox appears only when both this and
	/// model.CanChangeEntail are true.
	/// </summary>
	private bool showMore = false;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private void updateUi() {
	}

	private Task initiallyFill() {
		return Task.CompletedTask;
	}

	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();

		await initiallyFill();
		updateUi();
	}

	protected override async Task OnInitializedAsync() {
		await base.OnInitializedAsync();

		// You can safely call StateHasChanged here
		await InvokeAsync(StateHasChanged);
	}

	protected override async Task OnAfterRenderAsync(bool firstRender) {
		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// nameof yields "AttributeEditSimpleForm". The same string is the EditForm id and the form
	/// attribute of the footer OK buttons, which sit outside the form element in the popup footer,
	/// so clicking them makes the browser submit this form.
	/// </summary>
	private const string formId = nameof(AttributeEditSimpleForm);

	/// <summary>
	/// Runs from the EditForm's OnSubmit, which calls it without validating first. The EditContext
	/// goes unchecked here, and the popup closes with Ok(results).
	/// </summary>
	private async Task HidePopupOK(EditContext context) {
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	/// <summary>
	/// Sets the flag first, then cancels without a payload, unlike the global attributes popup,
	/// which passes its result object.
	/// </summary>
	private async Task HidePopupCancel() {
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}


	#region When shown as popup, X-button / outside click triggers OnClosed

	/// <summary>
	/// Runs on the popup's Closed event, for example from the header close button; after OK or
	/// Abbrechen the flag is already set and nothing more happens.
	/// </summary>
	private async Task OnPopupClosed() {
		// wenn es nicht über OK/Cancel geschlossen wurde, dann Cancel
		if (!didOkOrCancel) {
			await HidePopupCancel();
		}
	}

	#endregion When shown as popup, X-button / outside click triggers OnClosed


	/// <summary>
	/// Treats removal of the component before any close path has run as a cancel.
	/// </summary>
	public async ValueTask DisposeAsync() {
		// wenn die Componente geschlossen wird, ohne dass OK/Cancel betätigt wurde
		// dann als Cancel werten
		if (!didOkOrCancel) {
			await HidePopupCancel();
		}
	}





	/// <summary>
	/// Flips the advanced section and re-renders, which shows or hides the Entail checkbox and
	/// restyles the toggle button.
	/// </summary>
	private async Task ToggleShowMode() {
		showMore = !showMore;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Example: showMore true gives "… align-items-center active", which highlights the button;
	/// false leaves only the base classes plus a trailing space.
	/// </summary>
	private string GetButtonCss()
		=> "btn btn-outline-primary d-inline-flex align-items-center " + (showMore ? "active" : string.Empty);




	/// <summary>
	/// Sequence numbers stay fixed per position for Blazor's diffing. The body is a flex column so
	/// the memo can take the remaining height, and width and height both start at the minimum CSS
	/// variables.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder __builder) {
		__builder.OpenComponent<RalvenorDxPopup>(0);
		__builder.AddComponentParameter(1, "AllowResize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(2, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(3, "ShowHeader", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(4, "ShowFooter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(5, "ShowCloseButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		__builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		__builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		__builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		__builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		__builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		__builder.AddComponentParameter(12, "AllowDrag", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(13, "Scrollable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		// Clicking beside the popup does not close the form; it closes through its buttons or the
		// header close button.
		__builder.AddComponentParameter(14, "CloseOnOutsideClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(false));
		__builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-form");
		__builder.AddComponentParameter(16, "Closed", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.PopupClosedEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed)));
		__builder.AddAttribute(17, "HeaderContentTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			// title is recomputed on each render from Information.
			__builder2.AddContent(18, title);
		}
		));
		__builder.AddAttribute(19, "BodyContentTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.OpenElement(20, "div");
			__builder2.AddAttribute(21, "data-bs-theme", "light");
			__builder2.AddAttribute(22, "class", "d-flex flex-column h-100");
			__builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(23);
			__builder2.AddComponentParameter(24, "id", formId);
			// model is passed as object; EditForm builds its EditContext from it, and the
			// DataAnnotationsValidator below works on that context.
			__builder2.AddComponentParameter(25, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(model));
			// Fires for the submit that the footer OK buttons trigger through their form
			// attribute.
			__builder2.AddComponentParameter(26, "OnSubmit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Forms.EditContext>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Forms.EditContext>(this, async (e) => await HidePopupOK(e))));
			__builder2.AddComponentParameter(27, "class", "d-flex flex-column flex-grow-1");
			__builder2.AddComponentParameter(28, "style", "min-height: 0;");
			__builder2.AddAttribute(29, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Forms.EditContext>)((AttributeEditSimpleFormContext) => (__builder3) => {
				__builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(30);
				__builder3.CloseComponent();
				__builder3.AddMarkupContent(31, "\n\t\t\t\t");
				__builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ValidationSummary>(32);
				__builder3.CloseComponent();
				// The name box appears only when AllowNameChange is true and binds Name two-way
				// into the attribute.
				if (showName) {
					__builder3.OpenElement(33, "div");
					__builder3.AddAttribute(34, "class", "pb-3");
					__builder3.OpenComponent<global::DevExpress.Blazor.DxTextBox>(35);
					__builder3.AddComponentParameter(36, "NullText", "Name");
					__builder3.AddComponentParameter(37, "CssClass", "w-100");
					__builder3.AddComponentParameter(38, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Name));
					__builder3.AddComponentParameter(39, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Name = __value, model.Name))));
					__builder3.AddComponentParameter(40, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>(() => model.Name));
					__builder3.CloseComponent();
					__builder3.CloseElement();
				}
				__builder3.OpenElement(41, "div");
				__builder3.AddAttribute(42, "class", "flex-grow-1 d-flex");
				// min-height: 0 on this flex item and on the memo lets them shrink inside the
				// column, so the memo fills the leftover height instead of growing the content.
				__builder3.AddAttribute(43, "style", "min-height: 0;");
				__builder3.OpenComponent<global::DevExpress.Blazor.DxMemo>(44);
				__builder3.AddComponentParameter(45, "ResizeMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::DevExpress.Blazor.MemoResizeMode>(global::DevExpress.Blazor.MemoResizeMode.None));
				__builder3.AddComponentParameter(46, "NullText", "Wert");
				__builder3.AddComponentParameter(47, "CssClass", "flex-grow-1 w-100");
				__builder3.AddComponentParameter(48, "spellcheck", "false");
				__builder3.AddComponentParameter(49, "style", "min-height: 0;");
				__builder3.AddComponentParameter(50, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Value));
				__builder3.AddComponentParameter(51, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Value = __value, model.Value))));
				__builder3.AddComponentParameter(52, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>(() => model.Value));
				__builder3.CloseComponent();
				__builder3.CloseElement();
				// Both must hold: the attribute allows changing Entail and the user has opened the
				// advanced section. Hiding the box leaves Entail as it was.
				if (model.CanChangeEntail && showMore) {
					__builder3.OpenElement(53, "div");
					__builder3.AddAttribute(54, "class", "pt-3");
					__builder3.OpenComponent<global::DevExpress.Blazor.DxCheckBox<bool>>(55);
					__builder3.AddComponentParameter(56, "CheckType", DevExpress.Blazor.CheckType.Checkbox);
					__builder3.AddComponentParameter(57, "Checked", model.Entail);
					// Checking the box writes Entail into the attribute at once, like the text
					// inputs.
					__builder3.AddComponentParameter(58, "CheckedChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Entail = __value, model.Entail)));
					__builder3.AddComponentParameter(59, "CheckedExpression", (global::System.Linq.Expressions.Expression<global::System.Func<bool>>)(() => model.Entail));
					__builder3.AddComponentParameter(60, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
						__builder4.AddMarkupContent(61, "\n\t\t\t\t\t\t\tAttribut auf untergeordneten Seiten anzeigen\n\t\t\t\t\t\t");
					}
					));
					__builder3.CloseComponent();
					__builder3.CloseElement();
				}
			}
			));
			__builder2.CloseComponent();
			__builder2.CloseElement();
		}
		));
		__builder.AddAttribute(62, "FooterContentTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			// Null-safe check. When Entail can change, the slider toggle sits on the left and
			// OK/Abbrechen on the right through justify-content-between; otherwise only OK and
			// Abbrechen appear.
			if (model?.CanChangeEntail == true) {
				__builder2.OpenElement(63, "div");
				__builder2.AddAttribute(64, "class", "d-flex w-100 justify-content-between");
				__builder2.OpenElement(65, "button");
				__builder2.AddAttribute(66, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ToggleShowMode));
				__builder2.AddAttribute(67, "class", GetButtonCss());
				__builder2.AddAttribute(68, "style", "min-width: 0");
				__builder2.AddAttribute(69, "title", "Erweiterte Einstellungen");
				// aria-pressed mirrors showMore so assistive tools report the toggle state.
				__builder2.AddAttribute(70, "aria-pressed", showMore);
				__builder2.AddMarkupContent(71, "<i class=\"bi bi-sliders pe-0\"></i>");
				__builder2.CloseElement();
				__builder2.AddMarkupContent(72, "\n\n\t\t\t\t");
				__builder2.OpenElement(73, "div");
				__builder2.OpenElement(74, "button");
				__builder2.AddAttribute(75, "class", "btn btn-primary");
				// Submits the form by id even though the button lies outside the EditForm.
				__builder2.AddAttribute(76, "form", formId);
				__builder2.AddContent(77, "OK");
				__builder2.CloseElement();
				__builder2.AddMarkupContent(78, "\n\t\t\t\t\t");
				__builder2.OpenElement(79, "button");
				__builder2.AddAttribute(80, "class", "btn btn-secondary");
				__builder2.AddAttribute(81, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await HidePopupCancel()));
				__builder2.AddContent(82, "Abbrechen");
				__builder2.CloseElement();
				__builder2.CloseElement();
				__builder2.CloseElement();
			}
			else
			{
				// Same OK and Abbrechen pair, without the advanced toggle.
				__builder2.OpenElement(83, "div");
				__builder2.OpenElement(84, "button");
				__builder2.AddAttribute(85, "class", "btn btn-primary");
				__builder2.AddAttribute(86, "form", formId);
				__builder2.AddContent(87, "OK");
				__builder2.CloseElement();
				__builder2.AddMarkupContent(88, "\n\t\t\t\t");
				__builder2.OpenElement(89, "button");
				__builder2.AddAttribute(90, "class", "btn btn-secondary");
				__builder2.AddAttribute(91, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await HidePopupCancel()));
				__builder2.AddContent(92, "Abbrechen");
				__builder2.CloseElement();
				__builder2.CloseElement();
			}
		}
		));
		__builder.CloseComponent();
	}
}
