/*
 * Renders the about panel: a logo, the application title, a three-part build version and the
 * current license version name, followed by a list of two links. Each link's click does not run
 * its action directly. It queues an online command on the main host's idle queue.
 */
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.App;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.Program;

public class About : RalvenorComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private void ShowLicenses()
    {
        doExecuteOnlineCommand("UsedLicenses");
	}

    private void ShowCopyright()
    {
		doExecuteOnlineCommand("About");
    }

	/// <summary>
	/// Both link handlers use this method. The lambda captures command, so the queued work runs
	/// with the value passed here. The queue entry's label names the about page and the command.
	/// </summary>
	private void doExecuteOnlineCommand(string command)
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add($"About-Seite: '{command}'.", () =>
		{
			AppHost.MainHost.Instance.ExecuteOnlineCommand(command);
		});
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-about");
		builder.AddMarkupContent(2, "<img alt=\"Contoso-Producer-Logo\" src=\"images/zp-icon.svg\">\r\n    ");

		builder.OpenElement(3, "p");
		builder.AddAttribute(4, "class", "pb-0");
		builder.AddContent(5, RuntimeBaseConfiguration.ApplicationTitle);
		builder.AddMarkupContent(6, "<br>\r\n        ");
		builder.AddContent(7, ProducerAssemblyInformation.ApplicationBuildVersion.ToString(3));
		builder.AddMarkupContent(8, "\r\n        ");
		builder.AddContent(9, LicenseManager.Instance.CurrentVersionName);
		builder.CloseElement();

		// This closes the outer div opened first, so the list below is rendered as a sibling of
		// the header block, not inside it.
		builder.CloseElement();
		builder.AddMarkupContent(10, "\r\n\r\n");

		builder.OpenElement(11, "ul");
		builder.AddAttribute(12, "class", "pt-3");

		builder.OpenElement(13, "li");
		builder.OpenElement(14, "a");
		builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowLicenses));
		builder.AddContent(16, "Lizenzen");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(17, "\r\n    ");

		builder.OpenElement(18, "li");
		builder.OpenElement(19, "a");
		builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowCopyright));
		builder.AddContent(21, "© ");
		builder.AddContent(22, DateTime.Now.Year);
		builder.AddContent(23, " Contoso Media Ltd.");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}
}
