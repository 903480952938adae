/*
 * Displays an editable image inside an auto-scrolling panel. Zooming works by resizing a
 * stretch-mode picture box, and panning works by moving the panel's scroll position. SetImages is
 * the entry point for new pixels: on the UI thread it keeps 32bpp ARGB clones of the original and
 * the working copy under one lock, shows the working copy, and resizes the box when needed. Zoom,
 * ZoomToFitWindow and the mouse wheel only change the box size and recenter it, and they report
 * the result through Zoomed. Another control can temporarily take the canvas panel's place through
 * ReplaceWith and RemoveReplacement.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DevExpress.Utils;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using FormHelper = Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.Helper.RealUISuspending;

namespace NorvoFen.ImageEditing.UI.Canvas;



public class ImageCanvasControl : DevExpressXtraUserControlBase, IMessageFilter, ICanvasReplacementControl{
	/// <summary>
	/// Default clamp bounds for wheel zoom, copied into ZoomWheelMinimumValue and
	/// ZoomWheelMaximumValue by the constructor outside design mode; each wheel notch moves the
	/// zoom by MouseWheelPercentagePerStep percentage points.
	/// </summary>
	public const int DefaultZoomWheelMinimumValue = 10;
	public const int DefaultZoomWheelMaximumValue = 800;
	public const int MouseWheelPercentagePerStep = 10;


	private Image _originalImage;
	private ICanvasReplacementControl _replacement;
	/// <summary>
	/// Screen mouse position and absolute scroll offsets captured on mouse down; the middle-button
	/// drag in MouseMove measures from these.
	/// </summary>
	private int _startMouseX;
	private int _startMouseY;
	private int _startScrollX;
	private int _startScrollY;
	/// <summary>
	/// Clone of the last image passed to SetWorkingCopyImage, owned and disposed by this control;
	/// the picture box shows the caller's instance instead.
	/// </summary>
	private Image _workingCopyImage;

	private IContainer components;

	private Panel canvasPanel;
	private PictureBox canvasPictureBox;

	[DllImport("user32.dll")]
	private static extern IntPtr WindowFromPoint(Point pt);

	[DllImport("user32.dll")]
	private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);

	/// <summary>
	/// True until the first doSetImages call, which then always clones an original and resizes the
	/// picture box to the image.
	/// </summary>
	private bool _firstSetImage = true;
	/// <summary>
	/// Guards _workingCopyImage and _originalImage, which several methods replace and clone.
	/// </summary>
	private readonly Lock _imageLock = new();
	private bool _allowPanWithMouse = true;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int ZoomPercent{ get; private set; } = 100;

	public ImageCanvasControl(){
		this.InitializeComponent();
		if (!DesignModeHelper.IsDesignMode){
			// The filter is application-wide, so it sees wheel messages for every window in the
			// process until Dispose removes it.
			Application.AddMessageFilter(this);
			// double buffering
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.UpdateStyles();
			// Both the box and the panel forward wheel events, so zooming works whether the
			// pointer is over the image or over the empty margin around it.
			canvasPictureBox.MouseWheel += this.canvas_MouseWheel;
			canvasPanel.MouseWheel += this.canvas_MouseWheel;
			ZoomWheelMinimumValue = DefaultZoomWheelMinimumValue;
			ZoomWheelMaximumValue = DefaultZoomWheelMaximumValue;
			// Replaces the designer's background with the current skin's checkerboard, which shows
			// through transparent image areas and the margins.
			canvasPanel.BackgroundImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.Checkerboard2Skinned;
		}
	}


	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int ZoomWheelMinimumValue{ get; set; }

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int ZoomWheelMaximumValue{ get; set; }


	


	public bool HasImage => this.canvasPictureBox.Image != null;

	internal PictureBox CanvasPictureBox => this.canvasPictureBox;

	internal Panel CanvasPanel => this.canvasPanel;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool AllowPanWithMouse{
		get => this._allowPanWithMouse;
		set{
			this._allowPanWithMouse = value;
			this.updatePanWithMouseCursors();
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool AllowZoomWithMouse{ get; set; }

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	internal UIControlsController UIController{ get; private set; }

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool NeedPng { get; internal set; }

	/// <summary>
	/// Redirects a wheel message to whichever control of this process lies under the pointer,
	/// instead of the focused one.
	/// </summary>
	bool IMessageFilter.PreFilterMessage(ref Message m){
		// windows message for mouse wheel is WM_MOUSEWHEEL (522)
		const int WM_MOUSEWHEEL = 0x020A;
		if (m.Msg == WM_MOUSEWHEEL){
			// The low and high words hold the pointer's screen X and Y; casting to short keeps
			// negative coordinates on monitors left of or above the primary one.
			int lParam = unchecked((int)m.LParam.ToInt64());
			nint control = WindowFromPoint(
				new Point(unchecked((short)(lParam & 0xFFFF)), unchecked((short)(lParam >> 16)))
			);
			// The message is only re-sent when the window under the pointer differs from the
			// original recipient and is a WinForms control; returning true then drops the original
			// message so it is not handled twice.
			if (control != IntPtr.Zero && control != m.HWnd && Control.FromHandle(control) != null){
				SendMessage(control, m.Msg, m.WParam, m.LParam);
				return true;
			}
		}

		return false;
	}

	private void canvas_MouseWheel(object sender, MouseEventArgs e){
		if (this.AllowZoomWithMouse){
			// One standard notch is 120, so one notch up from 100 gives 110 and two notches down
			// give 80; the result is clamped to the wheel bounds, so with the defaults a computed
			// 5 becomes 10.
			float delta = e.Delta / 120f;
			float percentage = this.ZoomPercent + (delta * MouseWheelPercentagePerStep);
			percentage = Math.Min(Math.Max((float)this.ZoomWheelMinimumValue, percentage), (float)this.ZoomWheelMaximumValue);
			this.Zoom((int)percentage);
		}
	}

	/// <summary>
	/// Any previous replacement is removed first, so at most one is hosted; the canvas panel stays
	/// hidden afterwards even when replacement is null, until RemoveReplacement shows it again.
	/// </summary>
	public void ReplaceWith(ICanvasReplacementControl replacement){
		using (new ControlRedrawPauser(this)){
			doRemoveReplacement();
			_replacement = replacement;
			if (replacement != null){
				this.Controls.Add(replacement.ReplacementControl);
				replacement.ReplacementControl.Visible = true;
				replacement.ReplacementControl.Dock = DockStyle.Fill;
				replacement.ReplacementControl.TabIndex = 0;
			}

			this.canvasPanel.Visible = false;
		}
	}

	public void RemoveReplacement(){
		using (new ControlRedrawPauser(this)){
			doRemoveReplacement();
		}
	}

	private void doRemoveReplacement(){
		if (_replacement != null){
			_replacement.ReplacementControl.Visible = false;
			this.Controls.Remove(_replacement.ReplacementControl);
			_replacement = null;
		}

		this.canvasPanel.Visible = true;
	}

	private void updatePanWithMouseCursors(){
		// The hand cursor hints at panning, which only makes sense when a scroll bar is visible,
		// that is, when the picture box is larger than the panel.
		this.canvasPictureBox.Cursor = this.AllowPanWithMouse &&
		                               (this.canvasPanel.HorizontalScroll.Visible || this.canvasPanel.VerticalScroll.Visible)
			? Cursors.Hand
			: Cursors.Default;
	}


	internal void Initialize(UIControlsController uiController){
		this.UIController = uiController;
	}



	internal void SetWorkingCopyImage(Image workingCopyImage){
		using (_imageLock.EnterScope()){
			Image previousWorkingCopyImage = _workingCopyImage;
			// Clones before disposing the previous image, so passing the currently stored image
			// still yields a valid copy.
			_workingCopyImage = CoreImageHelper.CloneEnsurePixelFormat(workingCopyImage, PixelFormat.Format32bppArgb, false);
			previousWorkingCopyImage?.Dispose();
		}
	}


	/// <summary>
	/// Returns a new clone on each call, which the caller then owns.
	/// </summary>
	internal Image GetWorkingCopyImage(){
		using (_imageLock.EnterScope()){
			return CoreImageHelper.CloneEnsurePixelFormat(_workingCopyImage, PixelFormat.Format32bppArgb, false);
		}
	}

	internal Image GetOriginalImage(){
		using (_imageLock.EnterScope()){
			return CoreImageHelper.CloneEnsurePixelFormat(_originalImage, PixelFormat.Format32bppArgb, false);
		}
	}

	/// <summary>
	/// Rebuilds the working copy by replaying the stored operations on a fresh clone of the
	/// original; passing null as the original keeps the stored one. Without a controller, the null
	/// working copy reaches the ArgumentNullException in doSetImages.
	/// </summary>
	internal void RecalculateWorkingCopy(bool useEmbeddedColorManagement){
		this.SetImages(
			this.UIController?.StoreController?.ReplayStoredImageOperations(this.GetOriginalImage(), useEmbeddedColorManagement, null, null),
			null
		);
		this.ZoomToFitWindow();
	}

	internal void SetImages(Image workingCopyImage, Image originalImage, bool forcePictureBoxResize = false, bool forceApplyImagesAgain = false){
		this.doSetImages(workingCopyImage, originalImage, forcePictureBoxResize, forceApplyImagesAgain);
	}

	/// <summary>
	/// depth is only ever 0 when called from SetImages, so forceApplyImagesAgain always triggers a
	/// fit-to-window afterwards, in a second blocking UI-thread call once the images are in place.
	/// </summary>
	private void doSetImages(Image workingCopyImage, Image originalImage, bool forcePictureBoxResize, bool forceApplyImagesAgain, int depth = 0){
		FormHelper.InvokeBlockingOnUiThread(
			this,
			new Action(() => {
				using (this.GetUISuspender(null)){
					if (workingCopyImage == null){
						throw new ArgumentNullException(nameof(workingCopyImage));
					}

					using (_imageLock.EnterScope()){
						// A new original is taken on the first call or when one is given; later
						// calls with only a working copy keep the existing original.
						if (_firstSetImage || originalImage != null){
							// The original image is always cloned, also when only workingCopyImage is passed in.
							_originalImage = CoreImageHelper.CloneEnsurePixelFormat(originalImage ?? workingCopyImage, PixelFormat.Format32bppArgb, false);
							this.ZoomPercent = 100;
						}

						Size previousWorkingImageSize = this.canvasPictureBox.Image?.Size ?? Size.Empty;
						this.SetWorkingCopyImage(workingCopyImage);
						// The picture box shows the caller's instance, while _workingCopyImage
						// holds a separate clone.
						this.canvasPictureBox.Image = workingCopyImage;
						Size newWorkingImageSize = this.canvasPictureBox.Image?.Size ?? Size.Empty;

						// Resizing to native size happens only for the first image, a changed
						// aspect ratio or on request; a same-ratio update keeps the current zoomed
						// box size, and StretchImage scales the new image into it.
						if ((_firstSetImage || isDifferentRatio(previousWorkingImageSize, newWorkingImageSize) || forcePictureBoxResize) && this.canvasPictureBox.Image != null){
							// prevent (or at least minimize) garbage around the image
							this.canvasPictureBox.Width = this.canvasPictureBox.Image.Width;
							this.canvasPictureBox.Height = this.canvasPictureBox.Image.Height;
						}


						this.updatePanWithMouseCursors();
						_firstSetImage = false;
					}
				}
			})
		);
		if (depth <= 0 && forceApplyImagesAgain){
			FormHelper.InvokeBlockingOnUiThread(this, new Action(() => this.ZoomToFitWindow()));
		}
	}

	/// <summary>
	/// Example: 800x600 and 400x300 both have ratio 1.333, so the result is false; 800x600 and
	/// 600x800 differ by about 0.58, so it is true. An empty size against a non-empty one always
	/// counts as different.
	/// </summary>
	private static bool isDifferentRatio(Size sizeBefore, Size sizeAfter){
		if (sizeBefore == sizeAfter){
			return false;
		}

		const double allowedDelta = 0.001;
		if (sizeBefore == Size.Empty || sizeAfter == Size.Empty){
			return true;
		}

		return Math.Abs(((float)sizeBefore.Width / sizeBefore.Height) - ((float)sizeAfter.Width / sizeAfter.Height)) > allowedDelta;
	}



	/// <summary>
	/// Returns the displayed instance itself, not a clone.
	/// </summary>
	public Image GetImage(){
		return this.canvasPictureBox.Image;
	}

	public event EventHandler<ZoomedEventArgs> Zoomed;

	/// <summary>
	/// Fits the image inside 90% of the control and never enlarges it. For a 1000x800 control and
	/// an 1800x1200 image, the targets are 900x720 and the scales are 0.5 and 0.6, so the box
	/// becomes 900x600 and 50 is returned and reported.
	/// </summary>
	public int ZoomToFitWindow(){
		if (this.canvasPictureBox.Image == null){
			throw new Exception("No image specified.");
		}

		int width = (int)(this.Width * 0.9f);
		int height = (int)(this.Height * 0.9f);
		int result = 0;
		// The callback captures the variable result rather than its current value, so Zoomed
		// reports the scale assigned below if the callback runs after that assignment.
		using (this.GetUISuspender(() => { this.Zoomed?.Invoke(this, new ZoomedEventArgs(result)); })){
			double scaleWidth = Math.Min(1D, (float)width / this.canvasPictureBox.Image.Width);
			double scaleHeight = Math.Min(1D, (float)height / this.canvasPictureBox.Image.Height);
			double scale = Math.Min(scaleWidth, scaleHeight);
			int imageWidth = (int)(this.canvasPictureBox.Image.Width * scale);
			int imageHeight = (int)(this.canvasPictureBox.Image.Height * scale);
			this.canvasPictureBox.Size = new Size(imageWidth, imageHeight);
			this.centerCanvasPictureBoxToPanel(imageWidth, imageHeight);
			this.updatePanWithMouseCursors();
			result = (int)(scale * 100);
			return result;
		}
	}


	public void Zoom(int percent){
		if (this.canvasPictureBox.Image == null){
			throw new Exception("No image specified.");
		}

		// Sizes the box to the image scaled by percent, so 1600x1200 at 25 gives 400x300; no
		// clamping happens here, only in the wheel handler.
		using (this.GetUISuspender(() => { this.Zoomed?.Invoke(this, new ZoomedEventArgs(percent)); })){
			this.ZoomPercent = percent;
			float scale = percent / 100F;
			int imageWidth = (int)(this.canvasPictureBox.Image.Width * scale);
			int imageHeight = (int)(this.canvasPictureBox.Image.Height * scale);
			this.canvasPictureBox.Width = imageWidth;
			this.canvasPictureBox.Height = imageHeight;
			this.updatePanWithMouseCursors();
			this.centerCanvasPictureBoxToPanel(imageWidth, imageHeight);
		}
	}

	protected override void OnSizeChanged(EventArgs e){
		base.OnSizeChanged(e);
		if (this.canvasPictureBox.Image != null){
			this.centerCanvasPictureBoxToPanel();
		}
	}

	private void centerCanvasPictureBoxToPanel(){
		this.centerCanvasPictureBoxToPanel(this.canvasPictureBox.Width, this.canvasPictureBox.Height);
	}

	/// <summary>
	/// Centers the box in the panel; when the box is larger, the negative offset is clamped to 0 so
	/// the panel's auto-scroll covers the overflow. For a panel 500 wide, a box 300 wide gives x
	/// 100 and a box 700 wide gives 0.
	/// </summary>
	private void centerCanvasPictureBoxToPanel(int width, int height){
		var x = (this.canvasPanel.Width - width) / 2;
		var y = (this.canvasPanel.Height - height) / 2;
		// prevent negative margins crashing anything
		this.canvasPictureBox.Location = new Point(Math.Max(0, x), Math.Max(0, y));
		updatePanWithMouseCursors();
	}

	private void canvasPictureBox_MouseMove(object sender, MouseEventArgs e){
		if (this.AllowPanWithMouse){
			if ((e.Button & MouseButtons.Middle) == MouseButtons.Middle){
				// Dragging by some screen pixels scrolls the same amount in the opposite
				// direction: moving the mouse 50 pixels left scrolls 50 pixels right from the
				// start offset.
				int x = this._startMouseX - MousePosition.X;
				int y = this._startMouseY - MousePosition.Y;
				int panelX = this._startScrollX + x;
				int panelY = this._startScrollY + y;
				this.canvasPanel.AutoScrollPosition = new Point(panelX, panelY);
			}
		}
	}

	/// <summary>
	/// Records the anchor for any button while scrolling is possible; only a middle-button drag in
	/// MouseMove uses it.
	/// </summary>
	private void canvasPictureBox_MouseDown(object sender, MouseEventArgs e){
		if (this.AllowPanWithMouse){
			if (this.canvasPanel.VerticalScroll.Visible ||
			    this.canvasPanel.HorizontalScroll.Visible){
				this.canvasPictureBox.Cursor = Cursors.SizeAll;
				this._startMouseX = MousePosition.X;
				this._startMouseY = MousePosition.Y;
				// AutoScrollPosition reads back negative offsets while its setter takes positive
				// ones, hence the absolute value.
				this._startScrollX = Math.Abs(this.canvasPanel.AutoScrollPosition.X);
				this._startScrollY = Math.Abs(this.canvasPanel.AutoScrollPosition.Y);
			}
		}
	}

	private void canvasPictureBox_MouseUp(object sender, MouseEventArgs e){
		if (this.AllowPanWithMouse){
			this.canvasPictureBox.Cursor = this.canvasPanel.VerticalScroll.Visible || this.canvasPanel.HorizontalScroll.Visible ? Cursors.Hand : Cursors.Default;
		}
	}

	/// <summary>
	/// Drops all edits: shows the original again, fits it to the window and clears the stored
	/// operations before notifying listeners. The original is passed as the working copy with a
	/// null original, so the stored original stays unchanged.
	/// </summary>
	public void ResetImage(){
		this.NeedPng = false;
		this.SetWorkingCopyImage(this._originalImage);
		this.SetImages(this._originalImage, null);
		this.ZoomToFitWindow();
		this.UIController?.StoreController?.Clear();
		this.UIController?.NotifySomethingChanged();
	}

	#region Implementation of ICanvasReplacementControl
	Control ICanvasReplacementControl.ReplacementControl => this._replacement == null ? this : this._replacement.ReplacementControl;

	/// <summary>
	/// A hosted replacement answers for itself; otherwise the canvas computes the answer from its
	/// current working copy.
	/// </summary>
	bool ICanvasReplacementControl.HasForcedCropZoomSize => this._replacement?.HasForcedCropZoomSize ?? this.getHasForcedCropZoomSize();

	private bool getHasForcedCropZoomSize(){
		var forcedCropZoomSize = this.UIController?.Parameters?.ForceCropZoomSize;
		// True when no forced size is set (Size.Empty), no working copy exists, or the working
		// copy already has the forced size. With no controller or parameters the value is null, so
		// the result is true only when there is no working copy.
		return forcedCropZoomSize == Size.Empty || this._workingCopyImage == null || this._workingCopyImage.Size == forcedCropZoomSize;
	}
	#endregion
	#region Implementation of IDisposable

	protected override void Dispose(bool disposing){
		if (disposing){
			// The application-wide filter must be unregistered, otherwise the application would
			// keep routing messages to this disposed control.
			Application.RemoveMessageFilter(this);
		}

		if (disposing && this.components != null){
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	#endregion
	#region Component Designer generated code


	/// <summary>
	/// The picture box uses StretchImage, so changing its size is what zooms the image, and the
	/// panel's AutoScroll provides the scroll bars that panning moves.
	/// </summary>
	private void InitializeComponent(){
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageCanvasControl));
		this.canvasPanel = new System.Windows.Forms.Panel();
		this.canvasPictureBox = new System.Windows.Forms.PictureBox();
		this.canvasPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.canvasPictureBox)).BeginInit();
		this.SuspendLayout();
		// 
		// canvasPanel
		// 
		this.canvasPanel.AutoScroll = true;
		this.canvasPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("canvasPanel.BackgroundImage")));
		this.canvasPanel.Controls.Add(this.canvasPictureBox);
		this.canvasPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.canvasPanel.Location = new System.Drawing.Point(0, 0);
		this.canvasPanel.Name = "canvasPanel";
		this.canvasPanel.Size = new System.Drawing.Size(150, 150);
		this.canvasPanel.TabIndex = 1;
		// 
		// canvasPictureBox
		// 
		this.canvasPictureBox.BackColor = System.Drawing.Color.Transparent;
		this.canvasPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
		this.canvasPictureBox.Location = new System.Drawing.Point(0, 0);
		this.canvasPictureBox.Name = "canvasPictureBox";
		this.canvasPictureBox.Size = new System.Drawing.Size(100, 50);
		this.canvasPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.canvasPictureBox.TabIndex = 0;
		this.canvasPictureBox.TabStop = false;
		this.canvasPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.canvasPictureBox_MouseDown);
		this.canvasPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.canvasPictureBox_MouseMove);
		this.canvasPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.canvasPictureBox_MouseUp);
		// 
		// ImageCanvasControl
		// 
		this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.Appearance.Options.UseFont = true;
		this.Controls.Add(this.canvasPanel);
		this.Name = "ImageCanvasControl";
		this.canvasPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.canvasPictureBox)).EndInit();
		this.ResumeLayout(false);
	}


	#endregion
}

#region Helper classes
/// <summary>
/// Carries the zoom percentage: the requested value from Zoom, or the truncated fit scale from
/// ZoomToFitWindow.
/// </summary>
public class ZoomedEventArgs : EventArgs{
	public ZoomedEventArgs(int percentage){
		this.Percentage = percentage;
	}

	public int Percentage{ get; private set; }
}
#endregion
