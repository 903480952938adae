/*
 * Renders the failure page of the website-creation wizard. The page is a wrapper div that stays in
 * the DOM and is hidden with display:none when IsVisible is false. It holds a
 * WizardFinishedErrorState fed from the model's processing error title, text and exception, each
 * passed as null when there is no model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Websites.UI.Creation.Content;

public sealed class WebsiteCreateWizardFinishedErrorComponent : RalvenorComponentBase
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
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "h-100");
		builder.AddAttribute(2, "data-testid", "zp-website-create-error");
		// Blazor leaves out attributes whose value is null, so the visible state carries no inline
		// style at all.
		builder.AddAttribute(3, "style", this.IsVisible ? null : "display:none");
		builder.OpenComponent<WizardFinishedErrorState>(4);
		builder.AddComponentParameter(5, "Title", this.Model?.ProcessingErrorTitle);
		builder.AddComponentParameter(6, "DefaultTitle", "Erstellen fehlgeschlagen");
		builder.AddComponentParameter(7, "Message", this.Model?.ProcessingErrorText);
		// Exception.ToString includes the type, message and stack trace; with no model or no
		// exception, null is passed.
		builder.AddComponentParameter(8, "Details", this.Model?.ProcessingErrorException?.ToString());
		builder.CloseComponent();
		builder.CloseElement();
	}
}
