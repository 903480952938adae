// Stand-in for Blazored.Modal's CascadingBlazoredModal: placed around the application's
// components, it renders them and, after them, every modal the modal service has open.

using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Blazored.Modal;

public class CascadingBlazoredModal : ComponentBase, IDisposable
{
    [Inject] private IModalService ModalService { get; set; } = null!;

    [Parameter] public RenderFragment? ChildContent { get; set; }

    private ModalService Service => (ModalService)ModalService;

    protected override void OnInitialized() => Service.OnModalsChanged += onModalsChanged;

    public void Dispose() => Service.OnModalsChanged -= onModalsChanged;

    private void onModalsChanged() => _ = InvokeAsync(StateHasChanged);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddContent(0, ChildContent);

        foreach (var modal in Service.Modals)
        {
            builder.OpenComponent<BlazoredModalInstance>(1);
            builder.SetKey(modal.Id);
            builder.AddComponentParameter(2, nameof(BlazoredModalInstance.Reference), modal);
            builder.CloseComponent();
        }
    }
}
