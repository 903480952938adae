/*
 * Wraps the main index component in a root error boundary that logs a failure and replaces the
 * broken UI with an error panel. BuildRenderTree gives MainIndex to the boundary as child content,
 * along with a builder for the error content. It also stores the boundary instance in
 * rootErrorBoundary so the retry button can call Recover on it. The panel offers a full WebView
 * reload, an in-process re-render, a toggle for the full exception text and a clipboard copy of
 * that text. showErrorDetails is the only view state here, and both recovery paths reset it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Shell.UI.Main
{
	public class MainIndexRoot : RalvenorComponentBase
	{
		/// <summary>
		/// Set by the reference capture in BuildRenderTree and null until the boundary has been
		/// rendered, hence the null-conditional call in RecoverUiAsync.
		/// </summary>
		MainRootErrorBoundary rootErrorBoundary;
		/// <summary>
		/// Decides whether the textarea with the full exception text is rendered; the details
		/// button flips it and both recovery paths clear it.
		/// </summary>
		bool showErrorDetails;

		[Inject]
		private MainFormContext Context { get; set; }

		void ToggleErrorDetails()
		{
			showErrorDetails = !showErrorDetails;
		}

		/// <summary>
		/// Exception.ToString gives type, message, inner exceptions and stack trace, and the
		/// textarea and the clipboard copy both use it, so they show the same text.
		/// </summary>
		static string GetExceptionDetails(Exception exception)
		{
			return exception.ToString();
		}

		/// <summary>
		/// The success toast comes only after the clipboard write completes; if the write throws,
		/// no toast is shown.
		/// </summary>
		async Task CopyExceptionToClipboardAsync(Exception exception)
		{
			await Clipboard.WriteTextAsync(GetExceptionDetails(exception));
			Toast.ShowSuccess("Fehlerdetails erfolgreich in Zwischenablage kopiert.");
		}

		Task RecoverUiAsync()
		{
			LogAndTraceHelper.LogWarn("Versuche, die Blazor-Hauptoberfläche nach einer Root-Exception erneut zu rendern.");
			// Reset so that a later failure starts with its details collapsed.
			showErrorDetails = false;
			// Recover clears the boundary's error state so it renders ChildContent again; the
			// rerender is then queued on the component's dispatcher through InvokeAsync.
			rootErrorBoundary?.Recover();
			return InvokeAsync(StateHasChanged);
		}

		Task ReloadUiAsync()
		{
			LogAndTraceHelper.LogWarn("Lade die Blazor-Hauptoberfläche nach einer Root-Exception neu.");
			showErrorDetails = false;

			// Any null link in this chain, such as no form, no WebView control or a CoreWebView2
			// not yet created, yields null.
			var coreWebView2 = Context.MainForm?.WebView?.WebView?.CoreWebView2;
			if (coreWebView2 is not null)
			{
				coreWebView2.Reload();
				return Task.CompletedTask;
			}

			// Without a usable CoreWebView2 the reload falls back to the in-process retry.
			return RecoverUiAsync();
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<MainRootErrorBoundary>(0);
			// Sequence numbers are fixed constants so the renderer can diff this tree between
			// renders.
			builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(content =>
			{
				content.OpenComponent<MainIndex>(2);
				content.CloseComponent();
			}));
			builder.AddComponentParameter(3, "ErrorContent",
				(RenderFragment<Exception>)(exception => content => BuildErrorContent(content, exception)));
			// Stores the created boundary so RecoverUiAsync can reach it later.
			builder.AddComponentReferenceCapture(50, value => rootErrorBoundary = (MainRootErrorBoundary)value);
			builder.CloseComponent();
		}

		/// <summary>
		/// The fragment reads showErrorDetails, so toggling it and re-rendering updates the icon,
		/// the label and whether the textarea appears.
		/// </summary>
		void BuildErrorContent(RenderTreeBuilder builder, Exception exception)
		{
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "container-fluid p-4");

			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "alert alert-danger mt-4");
			builder.AddAttribute(8, "role", "alert");
			builder.AddMarkupContent(9, "<h4 class=\"alert-heading\">Die Oberfläche konnte nicht vollständig geladen werden.</h4>");
			builder.AddMarkupContent(10,
				"<p>NorvoFen hat den Fehler protokolliert. Sie können die Oberfläche neu laden " +
				"oder den letzten Render-Schritt erneut versuchen.</p>");

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "d-flex flex-wrap gap-2");

			builder.OpenElement(13, "button");
			builder.AddAttribute(14, "type", "button");
			builder.AddAttribute(15, "class", "btn btn-danger");
			builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ReloadUiAsync));
			builder.AddContent(17, "Oberfläche neu laden");
			builder.CloseElement();

			builder.OpenElement(19, "button");
			builder.AddAttribute(20, "type", "button");
			builder.AddAttribute(21, "class", "btn btn-outline-secondary");
			builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RecoverUiAsync));
			builder.AddContent(23, "Erneut versuchen");
			builder.CloseElement();

			builder.CloseElement();

			builder.OpenElement(25, "div");
			builder.AddAttribute(26, "class", "d-flex flex-wrap gap-2 mt-2");

			builder.OpenElement(27, "button");
			builder.AddAttribute(28, "type", "button");
			builder.AddAttribute(29, "class", "btn btn-sm btn-outline-secondary");
			builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleErrorDetails));
			builder.OpenElement(31, "i");
			builder.AddAttribute(32, "class", "bi " + (showErrorDetails ? "bi-dash-square" : "bi-plus-square"));
			builder.CloseElement();
			builder.AddMarkupContent(33, " ");
			builder.AddContent(34, showErrorDetails ? "Details ausblenden" : "Details");
			builder.CloseElement();

			builder.OpenElement(36, "button");
			builder.AddAttribute(37, "type", "button");
			builder.AddAttribute(38, "class", "btn btn-sm btn-outline-secondary");
			// The lambda captures the exception of this render, so the copy matches the error on
			// screen.
			builder.AddAttribute(39, "onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, () => CopyExceptionToClipboardAsync(exception)));
			builder.AddMarkupContent(40, "<i class=\"bi bi-clipboard\"></i> Kopieren");
			builder.CloseElement();

			builder.CloseElement();

			// A null, empty or whitespace message leaves out this paragraph; the full text is
			// still reachable through the details toggle.
			if (!string.IsNullOrWhiteSpace(exception.Message))
			{
				builder.OpenElement(41, "p");
				builder.AddAttribute(42, "class", "small text-body-secondary mb-0 mt-3");
				builder.AddContent(43, exception.Message);
				builder.CloseElement();
			}

			if (showErrorDetails)
			{
				builder.OpenElement(44, "textarea");
				builder.AddAttribute(45, "class", "form-control mt-3 font-monospace");
				builder.AddAttribute(46, "rows", "12");
				builder.AddAttribute(47, "readonly");
				builder.AddAttribute(48, "spellcheck", "false");
				builder.AddContent(49, GetExceptionDetails(exception));
				builder.CloseElement();
			}

			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
