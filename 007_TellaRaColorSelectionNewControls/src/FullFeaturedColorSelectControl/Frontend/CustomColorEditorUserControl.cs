/*
 * Keeps one color in sync across an indicator, a color surface with sliders, a swatch list and a
 * hex text box, with optional OK/Cancel buttons below. Each input (swatch, surface, transparent
 * button, picker dialog, text box) calls propagageColor, which writes the color into the other
 * views while a flag makes the change events those writes raise return early. SelectedColor and
 * SelectedColorChanged pass straight through to the surface control. The constructor records the
 * starting height and a button-to-text-box gap so hiding the buttons can shrink the control.
 * GetSizeAdjustments measures screen rectangles to tell a host how far to resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.Frontend;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorIndicator;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Backend;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.ColorPicker;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using EldaFen;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend;

public partial class CustomColorEditorUserControl : DevExpressXtraUserControlBase
{
	#region Private Fields

	/// <summary>
	/// Set only while propagageColor writes into the child controls, so events those writes raise
	/// (the text box's EditValueChanged, the surface's SelectedColorChanged) re-enter
	/// propagageColor and return at once instead of looping.
	/// </summary>
	private bool _duringPropagation;
	private readonly Size _initialSize;
	private readonly int _initialButtonYDelta;
	private bool _allowTransparentColorSelectable;
	private bool _allowOKCancelButtons;
	/// <summary>
	/// Starts true to match the designer layout; AllowOKCancelButtons only resizes when the
	/// requested value differs from this.
	/// </summary>
	private bool _okCancelButtonsShown = true;

	#endregion


	#region Constructor

	/// <summary>Constructor.</summary>
	public CustomColorEditorUserControl() : base()
	{
		InitializeComponent();

		if ( !DesignModeHelper.IsDesignMode )
		{
			swatchesControl.SelectedColorChanged += swatchesControl_SelectedColorChanged;
		}


		// Both setters run before _initialSize is captured; since _okCancelButtonsShown is already
		// true, setting true causes no resize, so the recorded size is the designer size.
		this.AllowOKCancelButtons = true;
		this.AllowTransparentColorSelectable = true;

		this._initialSize = this.Size;
		// Gap removed from the height when the OK/Cancel buttons are hidden; each Bottom is
		// measured within its own parent panel.
		this._initialButtonYDelta = this.buttonOK.Bottom - this.htmlTextBox.Bottom;

		this.AllowOKCancelButtons = this.AllowOKCancelButtons;
	}


	#endregion


	/// <summary>true: grid is shown; false: grid will not be shown</summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue(typeof(DefaultBoolean), nameof(DefaultBoolean.Default))]
	public DefaultBoolean ShowGrid
	{
		get => this.myNormalTablePanel1.ShowGrid;
		set
		{
			// Chained assignment applies the same value to all five layout panels; the getter
			// reads only the outer one.
			myNormalTablePanel1.ShowGrid = 
				myNormalTablePanel2.ShowGrid = 
					myNormalTablePanel3.ShowGrid = 
						myFooterTablePanel1.ShowGrid = 
							tablePanel1.ShowGrid = 
								value;
		}
	}


	#region Private Methods

	/// <summary>
	/// The indicator is always updated; the surface is skipped when it is the source, and the text
	/// box is skipped when it is the source so the user's typing is not overwritten. The flag is
	/// cleared before PerformUpdateUI so later changes propagate again.
	/// </summary>
	private void propagageColor(ChangeComingFrom comingFrom, Color directColor)
	{
		if ( this._duringPropagation )
			return;

		this._duringPropagation = true;

		colorIndicatorControl.SelectedColor = directColor;

		if ( comingFrom != ChangeComingFrom.Graphical )
		{
			colorSelectSurfaceControl.SelectedColor = directColor;
		}

		if ( comingFrom != ChangeComingFrom.Html )
		{
			this.putHtmlColor(directColor);
		}

		this._duringPropagation = false;

		this.PerformUpdateUI(null);
	}

	private void putHtmlColor(Color color)
	{
		// A null conversion result clears the text box.
		htmlTextBox.Text = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(color) ?? string.Empty;
	}

	private Color getHtmlColor()
	{
		// Text that does not parse becomes Color.Empty, and that value is still propagated to the
		// indicator and surface.
		return ColorConvertingHelper.Instance.ConvertHtmlColorToColor(htmlTextBox.Text.Trim()) ?? Color.Empty;
	}


	#endregion


	public void SetAllowAlpha(bool allowAlpha)
	{
		colorSelectSurfaceControl.SetAllowAlpha(allowAlpha);
	}

	#region Public Events

	/// <summary>raised when OK is clicked</summary>
	public event EventHandler OKClicked = null;

	/// <summary>raised when Cancel is clicked</summary>
	public event EventHandler CancelClicked = null;

	#endregion

	#region Public Properties

	/// <summary>gets the max number of swatches</summary>
	public int MaxSwatches => swatchesControl.MaxSwatches;

	#endregion

	#region Button Event Handler

	private void buttonOK_Click(object sender, System.EventArgs e)
	{
		this.OKClicked?.Invoke(this, EventArgs.Empty);
	}

	private void buttonCancel_Click(object sender, System.EventArgs e)
	{
		this.CancelClicked?.Invoke(this, EventArgs.Empty);
	}

	#endregion

	/// <summary>assigns the default button (= OK/Cancel-Button) to the owner form</summary>
	public void WireDefaultButtons(Form owner)
	{
		owner.AcceptButton = this.buttonOK;
		owner.CancelButton = this.buttonCancel;
	}

	/// <summary>holds the actual color</summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public Color SelectedColor
	{
		get => this.colorSelectSurfaceControl.SelectedColor;

		set => this.colorSelectSurfaceControl.SelectedColor = value;
	}

	public void SetColorScheme(Func<IColorScheme> colorScheme)
	{
		swatchesControl.SetColorScheme(colorScheme);
	}

	[DefaultValue(true)]
	public bool AllowTransparentColorSelectable
	{
		get => this._allowTransparentColorSelectable;
		set
		{
			this._allowTransparentColorSelectable = value;
			this.buttonTransparent.Visible = value;
		}
	}

	[DefaultValue(true)]
	public bool AllowOKCancelButtons
	{
		get => this._allowOKCancelButtons; 
		set
		{
			this._allowOKCancelButtons = value;
			if ( this._okCancelButtonsShown != value )
			{
				this._okCancelButtonsShown = value;
				// Hides or shows the table columns holding the buttons. Min and max size are then
				// set equal, pinning the height, while the current width is kept.
				this.buttonOK.SetParentTablePanelColumnVisibility(value, true);
				this.buttonCancel.SetParentTablePanelColumnVisibility(value, true);
				// Example: with the buttons hidden, a 289 pixel starting height becomes 289 minus
				// _initialButtonYDelta.
				var newSize = new Size(this.Width, (value ? this._initialSize.Height : this._initialSize.Height - this._initialButtonYDelta));
				this.MaximumSize = newSize;
				this.MinimumSize = newSize;
				this.Size = newSize;
			}
		}
	}

	/// <summary>is raised when selected color changes</summary>
	public event EventHandler SelectedColorChanged
	{
		add
		{
			this.colorSelectSurfaceControl.SelectedColorChanged += value;
		}

		remove
		{
			this.colorSelectSurfaceControl.SelectedColorChanged -= value;
		}
	}

	/// <summary>gets the first additional button</summary>
	public MySimpleButton AdditionalButton => this.buttonAdditional;

	public MySimpleButton MyOKButton => this.buttonOK;

	public MySimpleButton MyCancelButton => this.buttonCancel;

	#region Swatches Event Handler

	private void swatchesControl_SelectedColorChanged(object sender, EventArgs e)
	{
		this.propagageColor(ChangeComingFrom.Swatch, this.swatchesControl.SelectedColor);
	}
	#endregion

	private void colorSelectSurfaceControl_NeedUpdateUI(object sender, EventArgs e)
	{
		this.propagageColor(ChangeComingFrom.Graphical, this.colorSelectSurfaceControl.SelectedColor);
	}

	private void buttonTransparentColor_Click(object sender, EventArgs e)
	{
		this.propagageColor(ChangeComingFrom.Transparent, Color.Transparent);
	}

	private void colorPickerButton_Click(object sender, EventArgs e)
	{
		// The dialog is disposed after closing; only an OK result changes the color.
		using ( var colorPickerForm = new ColorPickerForm() )
		{
			if ( colorPickerForm.ShowDialog(this) == DialogResult.OK )
			{
				this.propagageColor(ChangeComingFrom.Picker, colorPickerForm.SelectedColor);
			}
		}
	}

	private void htmlTextBox_EditValueChanged(object sender, EventArgs e)
	{
		this.propagageColor(ChangeComingFrom.Html, this.getHtmlColor());
	}

	private void CustomColorEditorUserControl_Load(object sender, EventArgs e)
	{
		if ( DesignModeHelper.IsDesignMode ) return;
	}

	public void GetSizeAdjustments(out int widthAdjustmentAdd, out int heightAdjustmentAdd)
	{
		// Both outputs are ideal minus current size, so they come out as the negated spacing
		// values from getIdealSize; negative means the host should shrink.
		var size = this.getIdealSize();

		widthAdjustmentAdd = size.Width - this.Size.Width;
		heightAdjustmentAdd = size.Height - this.Size.Height;
	}

	private Size getIdealSize()
	{
		// Screen coordinates let elements nested in different panels be compared with the
		// control's own edges.
		var rst = this.RectangleToScreen(this.ClientRectangle);
		var rss = swatchesControl.RectangleToScreen(swatchesControl.ClientRectangle);
		// Unused width to the right of the swatch list.
		var widthSpacing = rst.Right - rss.Right;
		// The lowest visible element is the OK button when buttons are allowed, otherwise the text
		// box; the space below it is trimmed from the height.
		if ( this.AllowOKCancelButtons )
		{
			var rsb = buttonOK.RectangleToScreen(buttonOK.ClientRectangle);
			var heightSpacing = rst.Bottom - rsb.Bottom;

			return new Size(Width - widthSpacing, Height - heightSpacing);
		}
		else
		{
			var rshtb = htmlTextBox.RectangleToScreen(htmlTextBox.ClientRectangle);
			var heightSpacing = rst.Bottom - rshtb.Bottom;

			return new Size(this.Width - widthSpacing, this.Height - heightSpacing);
		}
	}
}
