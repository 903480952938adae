/*
 * Contract for a control that can stand in for the image canvas.
 */
namespace NorvoFen.ImageEditing.UI.Canvas;

public interface ICanvasReplacementControl{
	Control ReplacementControl{ get; }
	bool HasForcedCropZoomSize{ get; }
}
