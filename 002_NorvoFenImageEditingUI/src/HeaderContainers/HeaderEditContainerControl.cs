/*
 * Hosts one edit panel at a time for an image operation inside a docked area and drives its life
 * cycle. Initialize must be called first to hand over the controller, because the add and remove
 * steps use it without a null check. InitializeEditing swaps in the panel of the given operation,
 * and while a panel is shown, mouse panning and zooming on the canvas are switched off.
 * ApplyEditing lets the panel apply its change, raises UserHasApplied, detaches the panel and fits
 * the canvas zoom, all inside one canvas UI suspender.
 */
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.Helper.RealUISuspending;

namespace NorvoFen.ImageEditing.UI.HeaderContainers;

public class HeaderEditContainerControl : DevExpressXtraUserControlBase
{
	#region Fields (3) 

	/// <summary>
	/// Set by InitializeEditing; RemoveDetailsContent reaches the hosted panel through it.
	/// </summary>
	private HeaderEditInitialInformation _headerEditInitialInformation;
	/// <summary>
	/// Set by Initialize and dereferenced without a null check when a panel is added or removed.
	/// </summary>
	private UIControlsController _uiController;
	private System.ComponentModel.IContainer components;

	#endregion Fields 

	#region Constructors (1) 

	public HeaderEditContainerControl()
	{
		InitializeComponent();

		// Double-buffered custom painting is only turned on outside the designer.
		if ( ! DesignModeHelper.IsDesignMode)
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			UpdateStyles();
		}

		BackColor = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
	}

	#endregion Constructors 

	#region Events (2) 

	public event EventHandler UserHasApplied;
	public event EventHandler UserHasCancelled;

	#endregion Events 

	#region Methods (8) 

	protected override void OnCreateControl()
	{
		base.OnCreateControl();
		// Replaces the Transparent appearance set in InitializeComponent with the skin color, and
		// UseBackColor makes the appearance actually use it.
		if ( ! DesignModeHelper.IsDesignMode)
		{
			var color = ProducerSkinManager.Instance.CurrentSkin.ImageEditorAppearanceInfo.BackgroundColor;
			BackColor = color;
			Appearance.BackColor = color;
			Appearance.Options.UseBackColor = true;
		}
	}

	internal void ApplyEditing()
	{
		// Without editing information or a canvas, nothing is applied and UserHasApplied is not
		// raised.
		if (_headerEditInitialInformation != null)
		{
			if (_uiController?.CanvasControl != null)
			{
				// Apply, the event, the removal and the zoom all run before the suspender is
				// disposed at the end of the block.
				using (_uiController.CanvasControl.GetUISuspender())
				{
					_headerEditInitialInformation.UIImageOperation.HeaderEditControl.Apply();

					// Raised after Apply but before removal, so handlers still see the panel
					// attached.
					UserHasApplied?.Invoke(this, EventArgs.Empty);

					RemoveDetailsContent();

					// Runs after the panel is removed, so the fit uses the layout without the edit
					// panel.
					_uiController.CanvasControl.ZoomToFitWindow();
				}
			}
			// wir können kein Bild haben, mit dem wir was tun müssen
		}
	}

	internal void Initialize(UIControlsController uiController)
	{
		_uiController = uiController;
	}

	public void InitializeEditing(HeaderEditInitialInformation headerEditInitialInformation, bool useEmbeddedColorManagement)
	{
		using (new ControlRedrawPauser(this, true))
		{
			// Compares panels by reference: when switching to another operation, the old panel is
			// detached here; when the same operation is reopened, addDetailsContent detaches it
			// instead.
			if (_headerEditInitialInformation?.UIImageOperation?.HeaderEditControl != headerEditInitialInformation?.UIImageOperation?.HeaderEditControl)
			{
				RemoveDetailsContent();
			}

			this._headerEditInitialInformation = headerEditInitialInformation;

			addDetailsContent(useEmbeddedColorManagement);
		}
	}

	/// <summary>
	/// Adds the details content - evtl. vorhandene wegtun.
	/// </summary>
	private void addDetailsContent(bool useEmbeddedColorManagement)
	{
		// Detaches the panel first when the same operation is opened again; a panel of another
		// operation was already detached by InitializeEditing.
		RemoveDetailsContent();

		// The panel stays hidden while it is docked and initialized and is shown only at the end.
		var c = this._headerEditInitialInformation.UIImageOperation.HeaderEditControl;
		c.MyselfControl.Visible = false;
		c.MyselfControl.Dock = DockStyle.Fill;
		// It is added to Controls before Initialize runs, so a panel that calls FindForm during
		// Initialize (the crop panel does) already has a parent form.
		Controls.Add(c.MyselfControl);

		// Mouse panning and zooming on the canvas stay off while the panel is active.
		_uiController.CanvasControl.AllowPanWithMouse = false;
		_uiController.CanvasControl.AllowZoomWithMouse = false;

		c.Initialize(_headerEditInitialInformation);

		c.MyselfControl.Visible = true;
	}

	public void RemoveDetailsContent()
	{
		var c = _headerEditInitialInformation?.UIImageOperation?.HeaderEditControl;
		if (c != null)
		{
			// The panel is taken out of Controls before its Detach runs.
			Controls.Remove(c.MyselfControl);
			c.Detach();

			// Only mouse panning is switched back on here.
			_uiController.CanvasControl.AllowPanWithMouse = true;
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
			SuspendLayout();
			// 
			// HeaderEditContainerControl
			// 
			Appearance.BackColor = System.Drawing.Color.Transparent;
			Appearance.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			Margin = new Padding(0);
			Name = "HeaderEditContainerControl";
			Size = new System.Drawing.Size(707, 135);
			ResumeLayout(false);
	}
	#endregion

	#endregion Methods

}
