// Stand-in for Blazored.Modal's IModalService: opens a component as a modal.

using Microsoft.AspNetCore.Components;

namespace Blazored.Modal.Services;

public interface IModalService
{
    IModalReference Show<TComponent>() where TComponent : IComponent;
    IModalReference Show<TComponent>(string title) where TComponent : IComponent;
    IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent;
    IModalReference Show<TComponent>(string title, ModalParameters parameters) where TComponent : IComponent;
    IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options) where TComponent : IComponent;
    IModalReference Show(Type component, string title, ModalParameters parameters, ModalOptions options);
}
