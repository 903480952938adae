/*
 * A zoom-and-pan canvas that acts as its own canvas replacement control and always reports a
 * forced crop-zoom size. Each property change is passed to the base handler first and then
 * reported to the UI controller from the initial information as a change.
 */
using System.Windows.Forms;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.Special.ZoomPanControl;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.CropZoom
{
	public class CropZoomCanvasReplacement : ZoomPanCanvas, ICanvasReplacementControl
	{
		public CropZoomCanvasReplacement(HeaderEditInitialInformation initialInformation)
		{
			_initialInformation = initialInformation;
		}

		Control ICanvasReplacementControl.ReplacementControl
		{
			get
			{
				return this;
			}
		}

		bool ICanvasReplacementControl.HasForcedCropZoomSize
		{
			get
			{
				return true;
			}
		}

		protected override void OnPropertyChanged(string name)
		{
			base.OnPropertyChanged(name);
			_initialInformation.UIController.NotifySomethingChanged();
		}

		private HeaderEditInitialInformation _initialInformation;
	}
}
