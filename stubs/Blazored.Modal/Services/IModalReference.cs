// Stand-in for Blazored.Modal's IModalReference: an open modal, whose Result completes when it closes.

namespace Blazored.Modal.Services;

public interface IModalReference
{
    Task<ModalResult> Result { get; }

    void Close();
    void Close(ModalResult result);
}
