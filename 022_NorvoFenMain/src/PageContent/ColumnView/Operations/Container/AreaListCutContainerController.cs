/*
 * Cuts containers chosen in the area list through ContainerCutController, which is given the
 * owning control, with a wait cursor shown while the call runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using JetBrains.Annotations;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.Main.MainMaui.ContentOperations.Container.Cut;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Container;

internal sealed class AreaListCutContainerController {
    private readonly AreaArticleListUserControl _owner;

    public AreaListCutContainerController([NotNull] AreaArticleListUserControl owner) {
        _owner = owner;
    }

    /// <summary>
    /// The parameter holds containers even though it is named articles. It is turned into an array
    /// with ToArray, and the value returned by CutContainers is discarded.
    /// </summary>
    public void CutContainer([NotNull] IEnumerable<WebContainer> articles) {
        using WaitCursor waitCursor = new(_owner);
        ContainerCutController cutArticleController = new(_owner);
        _ = cutArticleController.CutContainers(articles.ToArray());
    }
}
