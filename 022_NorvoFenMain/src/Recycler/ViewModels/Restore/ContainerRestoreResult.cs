/*
 * A restore result for containers. Reading Goto casts the base object, so it throws if that object
 * is not a WebContainer.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class ContainerRestoreResult : BaseRestoreResult
{
    public new WebContainer? Goto
    {
        get => (WebContainer?)base.Goto;
        set => base.Goto = value;
    }
}
