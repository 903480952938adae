/*
 * Shows the wizard's in-progress page: a loading spinner with a progress text and, when set, a
 * footer line below it. Other code changes both texts through SetProgressTextAsync and
 * SetFooterTextAsync. These store the text and run StateHasChanged through the component's
 * dispatcher, so they can be called from outside the render context. Nothing is rendered while
 * IsVisible is false, but the stored texts are kept.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Websites.UI.Creation.Content;

public sealed class WebsiteCreateWizardProcessingComponent : RalvenorComponentBase
{
    /// <summary>
    /// The starting text, shown until SetProgressTextAsync replaces it.
    /// </summary>
    private string progressText = "Ihre neue Website wird für Sie vorbereitet…";
    private string footerText = string.Empty;

	[Parameter]
	public WebsiteCreateWizardComponentModel Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Parameter]
	public bool IsVisible { get; set; } = true;

	[Inject]
	private MainFormContext Context { get; set; }


    public Task SetFooterTextAsync(string footer)
    {
        footerText = footer;
        // InvokeAsync moves StateHasChanged onto the component's dispatcher; callers may await the
        // returned task.
        return InvokeAsync(StateHasChanged);
    }

    public Task SetProgressTextAsync(string text)
    {
        progressText = text;
        return InvokeAsync(StateHasChanged);
    }

    private async Task updateUi()
    {
        await this.NeedUpdateUi.InvokeAsync();
    }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (!this.IsVisible)
		{
			return;
		}

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
		builder.AddAttribute(2, "data-testid", "zp-website-create-processing");

		builder.OpenComponent<LoadingSpinner>(3);
		builder.AddComponentParameter(4, "AlternativeText", progressText);
		builder.CloseComponent();

		// A null or empty footer leaves out the whole footer block, so passing string.Empty clears
		// a footer shown earlier.
		if (!string.IsNullOrEmpty(footerText))
		{
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "text-muted");
			builder.OpenElement(7, "small");
			builder.AddContent(8, footerText);
			builder.CloseElement();
			builder.CloseElement();
		}

		builder.CloseElement();
	}
}
