/*
 * Component base classes that receive shared UI services through injected properties: JS interop,
 * toasts, modals, notify bars, clipboard and SweetAlert. They also give code outside a component
 * public wrappers to request a render or run work on the component's dispatcher. A layout base
 * injects a smaller set of these services. A DevExpress popup subclass turns a 100% height into a
 * CSS class before the base processes its parameters.
 */
using Blazored.Modal.Services;
using Blazored.Toast.Services;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Tools.Jobs.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.NotifyBars;

namespace NorvoFen.Main.MainMaui.Components.Base
{
	public abstract class RalvenorComponentBase : ComponentBase
	{
		[Inject]
		public IJSRuntime JSRuntime { get; set; }

		[Inject]
		public IToastService Toast { get; set; }

		[Inject]
		public IModalService Modal { get; set; }

		[Inject]
		public INotifyBarService NotifyBarService { get; set; }

		[Inject]
		public ClipboardService Clipboard { get; set; }

		[Inject]
		public SweetAlertService Swal { get; set; }


		#region ==========  External view updates  ==========

		/// <summary>
		/// Calls StateHasChanged directly, so it must run on the renderer's thread; from other
		/// threads use ExternalInvokeAsyncStateHasChanged.
		/// </summary>
		public void ExternalStateHasChanged()
		{
			StateHasChanged();
		}

		public Task ExternalInvokeAsyncStateHasChanged()
		{
			return InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Exposes the protected InvokeAsync, so outside code can run an action on this component's
		/// dispatcher.
		/// </summary>
		public Task InvokeAsyncFromExternal(Action action)
		{
			return InvokeAsync(action);
		}

		public Task InvokeAsyncFromExternal(Func<Task> action)
		{
			return InvokeAsync(action);
		}

		#endregion
	}

	/// <summary>
	/// Layout base that injects toast, modal, clipboard and SweetAlert, but not JSRuntime or
	/// NotifyBarService.
	/// </summary>
	public abstract class ZetaLayoutComponentBase : LayoutComponentBase
	{
		[Inject]
		public IToastService Toast { get; set; }

		[Inject]
		public IModalService Modal { get; set; }

		[Inject]
		public ClipboardService Clipboard { get; set; }

		[Inject]
		public SweetAlertService Swal { get; set; }
	}

	/// <summary>
	/// Ergänzung(en) für das DevExpress Popup
	/// </summary>
	/// <remarks>
	///  Bugs und auch Features werden bei der Blazor Umsetzung von DevExpress (zumindest noch) nicht unterstützt. Wir fangen die Defizite auf.
	/// </remarks>
	public sealed class RalvenorDxPopup : DevExpress.Blazor.DxPopup
	{
		protected override void OnParametersSet()
		{
			// Only a height of exactly "100%" after trimming is affected. Height is cleared and
			// the class is appended: CssClass "a" becomes "a zp-dx-100ph-popup", and an empty
			// CssClass becomes "zp-dx-100ph-popup".
			if (!string.IsNullOrEmpty(Height) && Height.Trim().Equals("100%"))
			{
				Height = null;
				CssClass = $"{CssClass}{(string.IsNullOrEmpty(CssClass) ? string.Empty : " ")}zp-dx-100ph-popup";
			}

			base.OnParametersSet();
		}
	}

	public sealed class ZetaWindow : DevExpress.Blazor.DxWindow
	{
	}
}
