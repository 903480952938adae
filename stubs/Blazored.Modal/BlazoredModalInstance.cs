// Stand-in for Blazored.Modal's BlazoredModalInstance: shows one modal's component (in a plain
// frame with its title unless the options ask for a custom layout) and cascades itself to it,
// so the component can close the modal with its result.

using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Blazored.Modal;

public class BlazoredModalInstance : ComponentBase
{
    [Parameter] public ModalReference Reference { get; set; } = null!;

    public Guid Id => Reference.Id;
    public string Title => Reference.Title;
    public ModalOptions Options => Reference.Options;

    public Task CloseAsync() => CloseAsync(ModalResult.Ok());

    public Task CloseAsync(ModalResult modalResult)
    {
        Reference.Close(modalResult);
        return Task.CompletedTask;
    }

    public Task CancelAsync() => CloseAsync(ModalResult.Cancel());

    public Task CancelAsync<TPayload>(TPayload payload) => CloseAsync(ModalResult.Cancel(payload));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<BlazoredModalInstance>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)renderFrame);
        builder.CloseComponent();
    }

    private void renderFrame(RenderTreeBuilder builder)
    {
        if (Options.UseCustomLayout == true)
        {
            renderContent(builder);
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "blazored-modal-container");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "blazored-modal");
        builder.AddAttribute(4, "role", "dialog");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "bm-header");
        builder.OpenElement(7, "h3");
        builder.AddAttribute(8, "class", "bm-title");
        builder.AddContent(9, Title);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "bm-content");
        builder.AddContent(12, (RenderFragment)renderContent);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void renderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent(0, Reference.ComponentType);
        foreach (var parameter in Reference.Parameters)
        {
            builder.AddComponentParameter(1, parameter.Key, parameter.Value);
        }

        builder.CloseComponent();
    }
}
