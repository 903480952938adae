/*
 * The concrete zoom-and-pan canvas; all of its behaviour comes from its base-class chain.
 */
namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

public class ZoomPanCanvas : ZoomPanCanvasBase10Comfort
{
    public ZoomPanCanvas()
    {
    }
}
