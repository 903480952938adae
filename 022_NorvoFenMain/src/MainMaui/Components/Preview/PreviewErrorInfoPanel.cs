/*
 * Blazor panel that shows the preview error held in MainFormContext.PagesAndPreview. It renders a
 * heading, the message and, when present, the details, each passed through
 * RenderScriptNotifyException.ExtractMessage. Until parameters have been set once, it shows a
 * Loading component instead.
 */
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Pages;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.SeoCheck;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Businesses.Managers.Utilities;
using NorvoFen.RuntimeBusinessLogic.Filesystem;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

namespace NorvoFen.Main.MainMaui.Components.Preview
{
	public class PreviewErrorInfoPanel : MainComponentRootPanelsBase
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private bool _isLoaded = false;

		/// <summary>
		/// loadData runs after the base call, so parameters are applied before the panel switches
		/// to loaded; this happens on every parameter set.
		/// </summary>
		public override async Task SetParametersAsync(ParameterView parameters)
		{
			await base.SetParametersAsync(parameters);
			await loadData();
		}

		private async Task loadData()
		{
			// An empty message is replaced by a default text that is written back into the shared
			// context, so other readers of PreviewErrorMessage see it as well.
			if (string.IsNullOrEmpty(Context.PagesAndPreview.PreviewErrorMessage))
			{
				Context.PagesAndPreview.PreviewErrorMessage = "Es ist ein Fehler aufgetreten.";
			}

			_isLoaded = true;
			// InvokeAsync runs the re-render on the renderer's dispatcher, so the panel leaves the
			// Loading state.
			await InvokeAsync(StateHasChanged);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (_isLoaded)
			{
				builder.OpenElement(0, "div");
				builder.AddAttribute(1, "class", "alert alert-danger m-3");
				builder.AddMarkupContent(2, "<h1>Fehler beim Erstellen der Seite</h1>");

				builder.OpenElement(3, "div");
				builder.AddAttribute(4, "class", "mt-4");
				builder.OpenElement(5, "div");
				builder.AddContent(6, RenderScriptNotifyException.ExtractMessage(Context.PagesAndPreview.PreviewErrorMessage));
				builder.CloseElement();
				builder.CloseElement();

				// The details block is left out entirely when there are no details.
				if (!string.IsNullOrEmpty(Context.PagesAndPreview.PreviewErrorDetails))
				{
					builder.OpenElement(7, "div");
					builder.AddAttribute(8, "class", "mt-4");
					builder.OpenElement(9, "div");
					builder.AddContent(10, RenderScriptNotifyException.ExtractMessage(Context.PagesAndPreview.PreviewErrorDetails));
					builder.CloseElement();
					builder.CloseElement();
				}

				builder.CloseElement();
			}
			else
			{
				builder.OpenComponent<Loading>(11);
				builder.CloseComponent();
			}
		}
	}
}
