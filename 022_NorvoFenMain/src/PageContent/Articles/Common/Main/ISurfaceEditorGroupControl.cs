/*
 * Group control that Initialize wires to a dialog part owner, a part provider, a layout engine
 * host and combined field information; UpdateTitle refreshes the title, and SurfaceControl exposes
 * the inner editor.
 */
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.Main;

public interface ISurfaceEditorGroupControl
{
    void Initialize(IDynamicDialogPartOwner owner, IDynamicDialogPartProvider provider, IPseudoLayoutEngineHost layoutEngineHost, FieldCreationAndExchangeCombinedInformation combinedInformation);
    void UpdateTitle();

    ArticleSurfaceEditorUserControl SurfaceControl { get; }
}
