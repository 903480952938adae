/*
 * Host for a pseudo layout engine: a read-write widest label width, the owning scrollable control,
 * a no-labels flag, a debug name, a minimum height setter and a layout request.
 */
using C = System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting;

public interface IPseudoLayoutEngineHost
{
    int WidestLabelWidth { get; set; }
    C.ScrollableControl OwningControl { get; }

    bool NoLabels { get; }
    string DebugName { get; }

    void SetMinHeightOfHostControl(int value);

    void NotifyNeedLayout();
}
