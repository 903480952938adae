/*
 * Shows a draggable, resizable popup that hosts AttributesEditComponent for the global attributes,
 * and the popup closes only with a cancel result. Every way out ends in HidePopupCancel: the
 * Schließen button, the popup's own close button through Closed, the child's
 * NotifyShouldCloseAndGoto callback and disposal. HidePopupCancel sets didOkOrCancel and passes
 * modalResult to SafeCancelAsync. The flag stops a later Closed event or DisposeAsync from
 * cancelling a second time. modalResult is shared with the child through a two-way WantGotoPageId
 * binding, so the page id the child last set goes back to the caller with the cancel.
 */
#region Using directives

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.MainMaui.Components.Attributes.AttributeList;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Attributes.GlobalAttributes;

public sealed class GlobalAttributesComponent
	: RalvenorComponentBase, IAsyncDisposable {
	/// <summary>
	/// Lives as long as the component. The child's WantGotoPageIdChanged binding and
	/// OnNotifyShouldCloseAndGoto both write into it, and HidePopupCancel hands over this same
	/// instance, so the caller sees the last id written.
	/// </summary>
	private readonly GlobalAttributesComponentResult modalResult = new();

	/// <summary>
	/// Set by the Blazored modal host when the component is opened through IModalService, as
	/// GlobalAttributesComponentHelper does; every close path cancels through it.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Set before the modal is cancelled, so the Closed event or disposal that follows the close
	/// finds it true and does nothing.
	/// </summary>
	private bool didOkOrCancel;

	#region When shown as popup, X-button / outside click triggers OnClosed

	private async Task HidePopupCancel() {
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync(modalResult);
	}

	/// <summary>
	/// Runs on the popup's Closed event, for example after the header close button. If no close
	/// path of this component has run yet it cancels now; if HidePopupCancel already ran, it
	/// returns without a second cancel.
	/// </summary>
	private async Task OnPopupClosed() {
		// wenn es nicht über OK/Cancel geschlossen wurde, dann Cancel
		if (!didOkOrCancel) {
			await HidePopupCancel();
		}
	}

	#endregion When shown as popup, X-button / outside click triggers OnClosed

	/// <summary>
	/// Callback for the child. Example: the child reports page 7, so WantGotoPageId becomes 7
	/// before the cancel, and the caller receives 7 in the result object instead of the starting 0.
	/// </summary>
	private async Task OnNotifyShouldCloseAndGoto(int wantGotoPageId) {
		modalResult.WantGotoPageId = wantGotoPageId;
		await HidePopupCancel();
	}

	/// <summary>
	/// Reports a result when the component is removed before any close path has run, by cancelling
	/// with the current modalResult.
	/// </summary>
	public async ValueTask DisposeAsync() {
		// wenn die Componente geschlossen wird, ohne dass OK/Cancel betätigt wurde
		// dann als Cancel werten
		if (!didOkOrCancel) {
			await HidePopupCancel();
		}
	}


	/// <summary>
	/// Sequence numbers are fixed per position so Blazor's diffing can match frames between
	/// renders; keep them unique and in order when adding markup. Width starts at the minimum CSS
	/// variable and height at the maximum.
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
		__builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
		__builder.AddComponentParameter(12, "AllowDrag", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		__builder.AddComponentParameter(13, "Scrollable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(true));
		// Clicking beside the popup does not close it; it closes through the header close button,
		// Schließen or the child's request.
		__builder.AddComponentParameter(14, "CloseOnOutsideClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(false));
		__builder.AddComponentParameter(15, "Closed", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::DevExpress.Blazor.PopupClosedEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed)));
		__builder.AddAttribute(16, "HeaderContentTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.AddMarkupContent(17, "\n\t\tGlobale Attribute\n\t");
		}
		));
		__builder.AddAttribute(18, "BodyContentTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.OpenElement(19, "div");
			__builder2.AddAttribute(20, "data-bs-theme", "light");
			__builder2.OpenComponent<NorvoFen.Main.MainMaui.Components.Attributes.AttributeList.AttributesEditComponent>(21);
			__builder2.AddComponentParameter(22, "NotifyShouldCloseAndGoto", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, OnNotifyShouldCloseAndGoto)));
			// Two-way binding: the child reads the current id from modalResult and writes changes
			// back through WantGotoPageIdChanged, with no separate field here.
			__builder2.AddComponentParameter(23, "WantGotoPageId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(modalResult.WantGotoPageId));
			__builder2.AddComponentParameter(24, "WantGotoPageIdChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => modalResult.WantGotoPageId = __value, modalResult.WantGotoPageId))));
			__builder2.CloseComponent();
			__builder2.CloseElement();
		}
		));
		__builder.AddAttribute(25, "FooterContentTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.OpenElement(26, "button");
			__builder2.AddAttribute(27, "class", "btn btn-primary");
			// Closing is always a cancel in this popup; it has no OK result.
			__builder2.AddAttribute(28, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await HidePopupCancel()));
			__builder2.AddMarkupContent(29, "Schließen");
			__builder2.CloseElement();
		}
		));
		__builder.CloseComponent();
	}
}
