// Stand-in for Blazored.Modal's ModalOptions: how a modal is shown.

namespace Blazored.Modal;

public class ModalOptions
{
    /// <summary>With a custom layout the component draws its own frame; else the host adds a header with the title.</summary>
    public bool? UseCustomLayout { get; set; }
}
