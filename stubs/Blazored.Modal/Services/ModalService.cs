// Stand-in for Blazored.Modal's ModalService: keeps the open modals and tells the host
// (CascadingBlazoredModal) when one is opened or closed.

using Microsoft.AspNetCore.Components;

namespace Blazored.Modal.Services;

public class ModalService : IModalService
{
    private readonly List<ModalReference> _modals = new();

    internal event Action? OnModalsChanged;

    internal IReadOnlyList<ModalReference> Modals
    {
        get
        {
            lock (_modals)
            {
                return _modals.ToList();
            }
        }
    }

    public IModalReference Show<TComponent>() where TComponent : IComponent =>
        Show<TComponent>(string.Empty, new ModalParameters(), new ModalOptions());

    public IModalReference Show<TComponent>(string title) where TComponent : IComponent =>
        Show<TComponent>(title, new ModalParameters(), new ModalOptions());

    public IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent =>
        Show<TComponent>(title, new ModalParameters(), options);

    public IModalReference Show<TComponent>(string title, ModalParameters parameters) where TComponent : IComponent =>
        Show<TComponent>(title, parameters, new ModalOptions());

    public IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options)
        where TComponent : IComponent =>
        Show(typeof(TComponent), title, parameters, options);

    public IModalReference Show(Type component, string title, ModalParameters parameters, ModalOptions options)
    {
        if (!typeof(IComponent).IsAssignableFrom(component))
        {
            throw new ArgumentException($"{component.FullName} must be a Blazor component.", nameof(component));
        }

        var reference = new ModalReference(Guid.NewGuid(), component, title ?? string.Empty,
            parameters ?? new ModalParameters(), options ?? new ModalOptions(), removeClosed);

        lock (_modals)
        {
            _modals.Add(reference);
        }

        OnModalsChanged?.Invoke();
        return reference;
    }

    private void removeClosed(ModalResult result, ModalReference reference)
    {
        lock (_modals)
        {
            _modals.Remove(reference);
        }

        OnModalsChanged?.Invoke();
    }
}
