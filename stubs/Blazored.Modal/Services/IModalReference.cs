// Stand-in for Blazored.Modal's IModalReference (namespace Blazored.Modal, as in the library): an open modal, whose Result
// completes when it closes.

using Blazored.Modal.Services;

namespace Blazored.Modal;

public interface IModalReference
{
    Task<ModalResult> Result { get; }

    void Close();
    void Close(ModalResult result);
}
