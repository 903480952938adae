/*
 * Edit panel for cropping and zooming an image. Initialize swaps the canvas for a crop/zoom
 * replacement and rebuilds a working image from the original by replaying every stored operation
 * except the crop/zoom one. It then restores the stored crop size, zoom factor and offset, and
 * locks the form to its current size. Apply replays the stored operations again with the crop/zoom
 * step added, sets the result on the controller and fits the zoom. Detach removes the replacement
 * and restores the form's size limits.
 */
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.Helper.RealUISuspending;
using NorvoFen.ImageEditing.UI.Special.ImageViewer;
using NorvoFen.ImageEditing.UI.Special.ZoomPanControl;
using System.Drawing;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.CropZoom;

public class CropZoomHeaderEditControl : BaseHeaderEditControl, IBaseHeaderEditControl
{
	#region Fields (6) 

	/// <summary>
	/// Created once by checkCreateControls and then reused.
	/// </summary>
	private CropZoomCanvasReplacement _canvasReplacementControl;
	private bool _controlsCreated;
	/// <summary>
	/// Form size limits saved by Initialize and restored by Detach.
	/// </summary>
	private Size _prevMax;
	private Size _prevMin;
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Range 1 to 10000, starting at 200; it is handed to the replacement together with the image.
	/// </summary>
	private MyZoomTrackBarControl zoomSlider;
	private MyNormalTablePanel myNormalTablePanel1;

	#endregion Fields 

	#region Constructors (1) 

	public CropZoomHeaderEditControl()
	{
		InitializeComponent();
	}

	#endregion Constructors 

	#region Methods (8) 

	public override void Initialize(HeaderEditInitialInformation information)
	{
		base.Initialize(information);

		// Pauses redraw on the whole form, which the container makes reachable by adding the panel
		// before calling Initialize.
		using (new ControlRedrawPauser(FindForm(), true))
		{
			// Must run before the replacement is used below; it also puts the replacement onto the
			// canvas again.
			checkCreateControls();

			// Throws InvalidCastException if the operation is not a CropZoomImageOperation.
			var op = (CropZoomImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;

			// The replay starts from the original image and skips every stored operation of the
			// crop/zoom type, so the user crops an image that has all other edits but not the
			// earlier crop.
			var imageOriginal = InitialInformation.UIController.CanvasControl.GetOriginalImage();

			// dableib ohne Crop/Zoom - alle anderen laden, weil die anderen in das Originalbild rein "activity" haben

			var newWorkingCopyImage = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(imageOriginal, InitialInformation.UIController.Parameters.UseEmbeddedColorManagement, null,
				i => ! i.Operation.IsSameType(op));

			// Stored values for this operation type, from which the crop size, zoom and offset are
			// read.
			var info = InitialInformation.UIController.StoreController.FindInformation(InitialInformation.UIImageOperation.UnderlyingImageOperation.GetType());

			var inMemoryCropSize = CropZoomImageOperation.ReadInMemoryCropSize(info);
			var inMemoryImageZoomFactor = CropZoomImageOperation.ReadInMemoryImageZoomFactor(info);
			var inMemoryImageToCropRectOffset = CropZoomImageOperation.ReadInMemoryImageToCropRectOffset(info);

			// A non-empty ForceCropZoomSize takes precedence over the stored crop size.
			_canvasReplacementControl.ComfortableSetInMemoryContentImage(newWorkingCopyImage, InitialInformation.UIController.Parameters.ForceCropZoomSize != Size.Empty ? InitialInformation.UIController.Parameters.ForceCropZoomSize : inMemoryCropSize, zoomSlider, null, null);

			// A stored factor of zero or less fits the image; a positive one, such as 1.5, is
			// restored as it is.
			if (inMemoryImageZoomFactor <= 0)
			{
				_canvasReplacementControl.ZoomToFit(true);
			}
			else
			{
				_canvasReplacementControl.InMemoryImageZoomFactor = inMemoryImageZoomFactor;
			}

			_canvasReplacementControl.InMemoryImageToCropRectOffset = inMemoryImageToCropRectOffset;
		}

		// die "Vorlage" für das aktuelle Formular

		var selfForm = FindForm();
		// Setting both limits to the current size stops the user from resizing the form while
		// cropping.
		if (selfForm != null)
		{
			// Formular nicht wegziehen oder die Größe verändern lassen
			_prevMin = selfForm.MinimumSize;
			_prevMax = selfForm.MaximumSize;
			selfForm.MaximumSize = selfForm.Size;
			selfForm.MinimumSize = selfForm.Size;
		}

		setColors();
	}

	public override void Apply()
	{
		// Stores the crop/zoom before base.Apply notifies the controller and forces a collection.
		doChange(ImageOperationApplyStoreBehaviour.Store);
		base.Apply();
	}

	public override void Detach()
	{
		if (_canvasReplacementControl != null)
		{
			// The canvas replacement is only removed if one was ever created.
			InitialInformation.UIController.CanvasControl.RemoveReplacement();
		}

		// Formular Restfunktion zurückgeben
		var selfForm = FindForm();
		if (selfForm != null)
		{
			selfForm.MinimumSize = _prevMin;
			selfForm.MaximumSize = _prevMax;
		}
	}

	protected override void OnCreateControl()
	{
		base.OnCreateControl();

		// Outside design mode, creating the control also installs the replacement and applies the
		// skin colors.
		if ( ! DesignMode)
		{
			checkCreateControls();
			setColors();
		}
	}

	private void setColors()
	{
		zoomSlider.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
		zoomSlider.Properties.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
		zoomSlider.Properties.Appearance.Options.UseBackColor = true;
	}

	private void checkCreateControls()
	{
		if ( ! _controlsCreated)
		{
			_controlsCreated = true;
			// The first replacement starts with the forced crop size; later calls only put it back
			// on the canvas.
			_canvasReplacementControl = new CropZoomCanvasReplacement(InitialInformation)
			{
					InMemoryCropSize = InitialInformation.UIController.Parameters.ForceCropZoomSize
			};
		}

		// bei Bedarf immer wieder setzen, denn vielleicht wurde anderes gemacht, das den Ersatz wieder außer Kraft setzt
		InitialInformation.UIController.CanvasControl.ReplaceWith(_canvasReplacementControl);
	}

	private void doChange(ImageOperationApplyStoreBehaviour storeOperation)
	{
		Image newWorkingCopyImage = null;
		bool wantPng = false;

		// The crop state is read before the delayed work starts, so that work uses these values.
		var inMemoryCropSize = _canvasReplacementControl.InMemoryCropSize;
		var inMemoryImageToCropRectOffset = _canvasReplacementControl.InMemoryImageToCropRectOffset;
		var inMemoryImageZoomFactor = _canvasReplacementControl.InMemoryImageZoomFactor;

		var originalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();

		// The first delegate fills newWorkingCopyImage and wantPng, and the second reads them; the
		// using body is empty, so all the work happens through the delegates.
		using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(delegate
		{
			// CropZoom receives wantPng by ref through the closure, so it can ask for PNG output.
			var op = (CropZoomImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;

			// dableib ohne Crop/Zoom - alle anderen laden, weil die anderen in das Originalbild rein "activity" haben
			newWorkingCopyImage = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(originalImage, InitialInformation.UIController.Parameters.UseEmbeddedColorManagement,
				new AdditionalActionToPerform { Operation = op, Action = image => op.CropZoom(ref wantPng, image, inMemoryImageZoomFactor, inMemoryCropSize, inMemoryImageToCropRectOffset, storeOperation, InitialInformation.UIController.Parameters.UseEmbeddedColorManagement) });
		}, delegate
		{
			// If the first delegate gave no image, the controller keeps its current images and
			// nothing is notified.
			if (newWorkingCopyImage != null)
			{
				using (InitialInformation.UIController.CanvasControl.GetUISuspender())
				{
					InitialInformation.UIController.SetImages(newWorkingCopyImage, null, true, false);

					// reset a possibly given ZoomFactor because the user has to see the new result
					InitialInformation.UIController.ZoomToFitWindow();

					// NeedPng is only ever set to true here, never reset.
					if (wantPng)
					{
						InitialInformation.UIController.CanvasControl.NeedPng = true;
					}

					InitialInformation.UIController.NotifySomethingChanged();
				}
			}
		}))
		{
		}
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}


	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			zoomSlider = new MyZoomTrackBarControl();
			myNormalTablePanel1 = new MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)zoomSlider).BeginInit();
			((System.ComponentModel.ISupportInitialize)zoomSlider.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
			myNormalTablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// zoomSlider
			// 
			myNormalTablePanel1.SetColumn(zoomSlider, 1);
			zoomSlider.Dock = DockStyle.Fill;
			zoomSlider.EditValue = 200;
			zoomSlider.ImeMode = ImeMode.NoControl;
			zoomSlider.Location = new Point(98, 9);
			zoomSlider.Margin = new Padding(0);
			zoomSlider.Name = "zoomSlider";
			zoomSlider.Properties.Appearance.Font = new Font("Segoe UI", 10F);
			zoomSlider.Properties.Appearance.Options.UseFont = true;
			zoomSlider.Properties.AutoSize = false;
			zoomSlider.Properties.HighlightSelectedRange = false;
			zoomSlider.Properties.LargeChange = 1;
			zoomSlider.Properties.Maximum = 10000;
			zoomSlider.Properties.Minimum = 1;
			zoomSlider.Properties.SmallChange = 10;
			myNormalTablePanel1.SetRow(zoomSlider, 1);
			zoomSlider.Size = new Size(396, 28);
			zoomSlider.TabIndex = 1;
			zoomSlider.ToolTip = "Vergrößerung";
			zoomSlider.Value = 200;
			// 
			// myNormalTablePanel1
			// 
			myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
			myNormalTablePanel1.Controls.Add(zoomSlider);
			myNormalTablePanel1.Dock = DockStyle.Fill;
			myNormalTablePanel1.Location = new Point(0, 0);
			myNormalTablePanel1.Name = "myNormalTablePanel1";
			myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
			myNormalTablePanel1.Size = new Size(591, 46);
			myNormalTablePanel1.TabIndex = 12;
			// 
			// CropZoomHeaderEditControl
			// 
			Appearance.BackColor = System.Drawing.Color.Transparent;
			Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new SizeF(7F, 17F);
			Controls.Add(myNormalTablePanel1);
			Name = "CropZoomHeaderEditControl";
			Size = new Size(591, 46);
			((System.ComponentModel.ISupportInitialize)zoomSlider.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)zoomSlider).EndInit();
			((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
			myNormalTablePanel1.ResumeLayout(false);
			myNormalTablePanel1.PerformLayout();
			ResumeLayout(false);
	}
	#endregion

	#endregion Methods 
}
