/*
 * Copies containers chosen in the area list through ContainerCopyController, with a wait cursor
 * shown over the owning control while the call runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using JetBrains.Annotations;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.Main.MainMaui.ContentOperations.Container.Copy;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Container;

internal sealed class AreaListCopyContainerController {
    private readonly AreaArticleListUserControl _owner;

    public AreaListCopyContainerController([NotNull] AreaArticleListUserControl owner) {
        _owner = owner;
    }

    /// <summary>
    /// The sequence is turned into an array with ToArray before it is passed on. The value returned
    /// by CopyContainers is discarded, and the wait cursor is disposed when this method returns.
    /// </summary>
    public void CopyContainer([NotNull] IEnumerable<WebContainer> containers) {
        using WaitCursor waitCursor = new(_owner);
        ContainerCopyController copyContainerController = new();
        _ = copyContainerController.CopyContainers(containers.ToArray());
    }
}
