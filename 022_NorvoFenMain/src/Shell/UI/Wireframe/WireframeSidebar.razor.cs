/*
 * Keeps the inner iframe's inline editing informed of whether the wireframe is shown by posting a
 * "toggleWireframe" message with the current visibility on each visibility change, and again after
 * an iframe load while visible. Closing is left to the parent through the callback.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Shell.UI.Wireframe;

/// <summary>
/// Hosts the wireframe feature inside the selected-workspace shell.
/// </summary>
public sealed partial class WireframeSidebar : MainComponentChildPanelsBase, IDisposable, IAsyncDisposable {
	
	[Inject]
	private MainFormContext Context { get; set; }

	[Parameter]
	public EventCallback NeedCloseWireframeSidebar { get; set; }
	
	protected override async Task OnVisibilityChanged() {
		await base.OnVisibilityChanged();
		notifyInlineEditingAboutWireframe();
	}
	
	private void notifyInlineEditingAboutWireframe() {
		// Because of the null-conditional calls, nothing is posted when there is no application
		// context or main form.
		MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("toggleWireframe", new { isVisible = Visible }, true);
	}
	
	public void NotifyOnInnerIFrameLoaded(string url) {
		// After a load, only a visible sidebar re-sends its state; a hidden one posts nothing.
		if(Visible)
			notifyInlineEditingAboutWireframe();
	}
	
	private async Task CloseThisBar() {
		await NeedCloseWireframeSidebar.InvokeAsync();
	}

	public void Dispose() {
		doDispose();
	}

	public async ValueTask DisposeAsync() {
		doDispose();
		await ValueTask.CompletedTask;
	}

	private void doDispose() {
	}
}
