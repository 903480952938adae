/*
 * Renders the wireframe sidebar and keeps the page inside the main form's inner iframe told
 * whether it is shown, by posting a "toggleWireframe" message that carries Visible. The message is
 * sent on each visibility change and, while visible, again whenever the inner iframe finishes
 * loading, so a freshly loaded page receives the current state. The close link asks the parent to
 * close the bar through NeedCloseWireframeSidebar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Wireframe;

public sealed class WireframeSidebar : MainComponentChildPanelsBase, IDisposable, IAsyncDisposable
{
	[Inject] private MainFormContext Context { get; set; }

	protected override async Task OnVisibilityChanged()
	{
		await base.OnVisibilityChanged();

		notifyInlineEditingAboutWireframe();
	}

	private void notifyInlineEditingAboutWireframe()
	{
		// If the application context or main form is null, nothing is posted.
		MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("toggleWireframe", new { Visible }, true);
	}

	public void NotifyOnInnerIFrameLoaded(string url)
	{
		// While hidden, nothing is sent on load; a hidden state is only sent from
		// OnVisibilityChanged.
		if (Visible)
		{
			notifyInlineEditingAboutWireframe();
		}
	}

	[Parameter] public EventCallback NeedCloseWireframeSidebar { get; set; }

	private async Task CloseThisBar()
	{
		await NeedCloseWireframeSidebar.InvokeAsync();
	}

	public void Dispose()
	{
		doDispose();
	}

	public async ValueTask DisposeAsync()
	{
		doDispose();
		await ValueTask.CompletedTask;
	}

	/// <summary>
	/// Shared by both dispose paths.
	/// </summary>
	private void doDispose()
	{
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-wireframe-sidebar");
		// VisibilityCssClass from the base class shows or hides the bar, so unlike the menu panel
		// it is always rendered.
		builder.AddAttribute(2, "class", VisibilityCssClass);

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "zp-close");

		builder.OpenElement(5, "a");
		builder.AddAttribute(6, "class", "zp-close-link");
		builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseThisBar));
		builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg\"></i>");
		builder.CloseElement();

		builder.AddMarkupContent(9, "<span>Wireframe</span>");
		builder.CloseElement();

		builder.AddMarkupContent(10, "\n\n\t<div id=\"zp-wf-sidebar\"></div>");
		builder.CloseElement();
	}
}
