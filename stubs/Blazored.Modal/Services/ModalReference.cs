// Stand-in for Blazored.Modal's ModalReference: one open modal as the host shows it.

using Microsoft.AspNetCore.Components;

namespace Blazored.Modal.Services;

public class ModalReference : IModalReference
{
    private readonly TaskCompletionSource<ModalResult> _resultCompletion =
        new(TaskCreationOptions.RunContinuationsAsynchronously);
    private readonly Action<ModalResult, ModalReference> _closed;

    internal ModalReference(Guid id, Type componentType, string title, ModalParameters parameters,
        ModalOptions options, Action<ModalResult, ModalReference> closed)
    {
        Id = id;
        ComponentType = componentType;
        Title = title;
        Parameters = parameters;
        Options = options;
        _closed = closed;
    }

    public Guid Id { get; }
    public Type ComponentType { get; }
    public string Title { get; }
    public ModalParameters Parameters { get; }
    public ModalOptions Options { get; }

    public Task<ModalResult> Result => _resultCompletion.Task;

    public void Close() => Close(ModalResult.Ok());

    public void Close(ModalResult result)
    {
        if (_resultCompletion.TrySetResult(result))
        {
            _closed(result, this);
        }
    }
}
