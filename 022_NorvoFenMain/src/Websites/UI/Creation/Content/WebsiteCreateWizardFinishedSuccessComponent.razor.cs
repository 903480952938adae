/*
 * Renders the success page of the website-creation wizard as fixed markup with a check icon and a
 * heading. Unlike the error page, it emits nothing when IsVisible is false, so the markup is
 * removed rather than hidden.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Websites.UI.Creation.Content;

public sealed class WebsiteCreateWizardFinishedSuccessComponent : RalvenorComponentBase
{
	[Parameter]
	public WebsiteCreateWizardComponentModel Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Parameter]
	public bool IsVisible { get; set; } = true;

	[Inject]
	private MainFormContext Context { get; set; }


    private void updateUi()
    {
        this.NeedUpdateUi.InvokeAsync();
    }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (this.IsVisible)
		{
			// AddMarkupContent inserts the string as raw HTML without encoding, so this literal
			// must stay well-formed.
			builder.AddMarkupContent(0,
				"<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\" data-testid=\"zp-website-create-success\">" +
				"<i class=\"display-1 text-success bi bi-check-circle\"></i>\n" +
				"<h3>Erstellen erfolgreich</h3></div>");
		}
	}
}
