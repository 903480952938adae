/*
 * Shows the build/publish progress overlay as a DevExpress loading panel, driven through the
 * IBuildPublishProgressImplementation methods. Each of those methods applies its state change on
 * the component's dispatcher through InvokeAsync. Showing and hiding are paired with
 * ModalRefCountGuard so the open-dialog count goes up once on show and down once on hide. When the
 * cancel button is enabled, it is rendered next to the panel and a JS function is invoked after
 * each render to move it into the panel's indicator area. A click queues the registered cancel
 * handler on the host's idle queue.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.Common;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shell.UI.Main
{
    public class MainProgressControl : RalvenorComponentBase, IBuildPublishProgressImplementation
    {
		/// <summary>
		/// Script markup emitted together with the cancel button; it declares the two functions
		/// OnAfterRenderAsync calls by name. The mover looks up the element with id
		/// cancelMainProgressButtonPanel and the indicator area under zp-loading-panel, and logs a
		/// miss only if console logging was switched on.
		/// </summary>
		private const string MoveButtonScript =
			"<script>\r\n" +
			"var wantLogToConsole = false;\r\n" +
			"\r\n" +
			"function setWantLogToConsole(value) {\r\n" +
			"\twantLogToConsole = value;\r\n" +
			"}\r\n" +
			"\r\n" +
			"function mainProgressControlVerschiebeButton() {\r\n" +
			"\tvar quellDiv = document.getElementById('cancelMainProgressButtonPanel');\r\n" +
			"\tvar zielDiv = document.querySelector('.zp-loading-panel .dxbl-loading-panel-indicator-area');\r\n" +
			"\r\n" +
			"\tif (zielDiv && quellDiv) {\r\n" +
			"\t\tzielDiv.appendChild(quellDiv);\r\n" +
			"\t} else {\r\n" +
			"\t\tif(wantLogToConsole)\r\n" +
			"\t\t\tconsole.log(\"mainProgressControlVerschiebeButton(): zielDiv or quellDiv not found.\");\r\n" +
			"\t}\r\n" +
			"}\r\n" +
			"</script>";

		private bool _isCancelButtonVisible;
		private Action _cancelClicked;
		private string _progressLabelText;
		private bool _isVisible;

		[Inject]
		private MainFormContext Context { get; set; }

		/// <summary>
		/// The setter acts only on a real change, so repeated calls keep the guard balanced: true,
		/// true, false gives one increment and one decrement.
		/// </summary>
		private bool IsVisible
		{
			get => _isVisible;
			set
			{
				if (_isVisible != value)
				{
					if (value)
					{
						ModalRefCountGuard.IncrementOpenDialogsCount();
					}
					else
					{
						ModalRefCountGuard.DecrementOpenDialogsCount();
					}
					_isVisible = value;
					StateHasChanged();
				}
			}
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
			{
				// Sent once, on first render, to copy the host-side logging flag into the script.
				await JSRuntime.InvokeVoidAsync("setWantLogToConsole", NorvoFen.Main.UI.Base.JSRuntimeExtensions.WantLogToBrowserConsole);
			}

			// Repeated after every render while the button is shown, so each newly rendered button
			// gets moved.
			if (_isCancelButtonVisible)
			{
				await JSRuntime.InvokeVoidAsync("mainProgressControlVerschiebeButton");
			}
		}

		void IBuildPublishProgressImplementation.RegisterCancelClickHandler(Action cancelClicked)
        {
            // Only the latest handler is kept; a new registration replaces the previous one.
            _cancelClicked = cancelClicked;
        }

		void IBuildPublishProgressImplementation.SetProgressLabelText(string text)
        {
			var progressLabelText = text;

			// Equal text causes no dispatch and no render; the new value is written inside the
			// dispatched lambda.
			if (_progressLabelText != progressLabelText)
			{
				InvokeAsync(() =>
				{
					_progressLabelText = progressLabelText;
					StateHasChanged();
				});
			}
		}

		void IBuildPublishProgressImplementation.SetCancelButtonVisible(bool visible)
        {
			if(_isCancelButtonVisible != visible)
			{
				InvokeAsync(() =>
				{
					_isCancelButtonVisible = visible;
					StateHasChanged();
				});
			}
		}

		void IBuildPublishProgressImplementation.OnStartedBackgroundProcessing(string reason, UIDelay? delay)
        {
			InvokeAsync(() =>
			{
				IsVisible = true;
				StateHasChanged();
			});
		}

		void IBuildPublishProgressImplementation.OnFinishedBackgroundProcessing(string reason)
        {
			InvokeAsync(() =>
			{
				IsVisible = false;
				StateHasChanged();
			});
		}

		private Task OnCancelClicked()
		{
			LogAndTraceHelper.LogInfo("MainProgressControl.OnCancelClicked");

			// With no handler registered, the click is only logged.
			if (_cancelClicked != null)
			{
				var mainHost = MainHost.Instance;
				// The handler is not called directly but queued as a named item on the host's idle
				// queue.
				mainHost.IdleQueueProcessor.Add("MainProgressControl.OnCancelClicked", () => 
				{ 
					_cancelClicked(); 
				});
			}
			return Task.CompletedTask;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// When hidden, nothing is rendered, neither the panel nor the button.
			if (!IsVisible)
			{
				return;
			}

			builder.OpenComponent<DxLoadingPanel>(0);
			builder.AddComponentParameter(1, "ApplyBackgroundShading", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "Text", _progressLabelText);
			builder.AddComponentParameter(4, "CssClass", "zp-loading-panel");
			builder.CloseComponent();

			if (_isCancelButtonVisible)
			{
				builder.OpenElement(5, "div");
				// This id must match the lookup in MoveButtonScript, or the button stays outside
				// the panel.
				builder.AddAttribute(6, "id", "cancelMainProgressButtonPanel");
				builder.OpenElement(7, "a");
				builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCancelClicked));
				builder.AddAttribute(9, "class", "zp-loading-cancel");
				builder.AddContent(10, "Abbrechen");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(11, MoveButtonScript);
			}
		}
	}
}
