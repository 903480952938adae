/*
 * Renders the program's about panel: a logo, then a paragraph with the application title, the
 * three-part build version and the current license version name, then two links. Each link hands
 * its online command to the host's idle queue processor rather than running it inside the click
 * handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.MainMaui.Components.Program;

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
    /// Both links go through here. The first argument is a description text for the queued work
    /// item, and the lambda captures the command string that the link passed.
    /// </summary>
    private void doExecuteOnlineCommand(string command)
    {
        MainHost.Instance.IdleQueueProcessor.Add(
            $"About-Seite: '{command}'.",
            () =>
            {
                MainHost.Instance.ExecuteOnlineCommand(command);
            });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "zp-about");
        builder.AddMarkupContent(2, "<img alt=\"NorvoFen-Logo\" src=\"images/zp-icon.svg\">\n");
        builder.OpenElement(3, "p");
        builder.AddAttribute(4, "class", "pb-0");
        builder.AddContent(5, RuntimeBaseConfiguration.ApplicationTitle);
        builder.AddMarkupContent(6, "<br>\n");
        // ToString(3) keeps major, minor and build, so version 5.2.7.1234 is shown as 5.2.7.
        builder.AddContent(7, ProducerAssemblyInformation.ApplicationBuildVersion.ToString(3));
        builder.AddMarkupContent(8, "\n");
        builder.AddContent(9, LicenseManager.Instance.CurrentVersionName);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(10, "\n\n");

        builder.OpenElement(11, "ul");
        builder.AddAttribute(12, "class", "pt-3");
        builder.OpenElement(13, "li");
        builder.OpenElement(14, "a");
        builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowLicenses));
        builder.AddContent(16, "Lizenzen");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(17, "\n");
        builder.OpenElement(18, "li");
        builder.OpenElement(19, "a");
        builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowCopyright));
        builder.AddContent(21, "© ");
        builder.AddContent(22, DateTime.Now.Year);
        builder.AddContent(23, " Contoso Webworks Ltd");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
