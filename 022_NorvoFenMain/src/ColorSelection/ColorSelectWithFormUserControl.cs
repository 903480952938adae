/*
 * Shows one color as a read-only, clickable DevExpress combo box: the box is painted in the color
 * over a checkerboard, and its text is the color's text. Clicking it opens a modal color dialog.
 * Callers read and write the value through ControlValue as an HTML color string, which is parsed
 * into _selectedColor. DoUpdateUI repaints the box from that field. A successful dialog pick sets
 * IsModified, repaints every control of this type under the parent and raises ValueChanged.
 * Optional extras are a reset (Redo) button and an extra dialog button that returns a preset
 * color.
 */
using System.Windows.Forms;
using System.ComponentModel;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectForm;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using EldaFen;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.ColorSelection;

/// <summary>
/// The designer attribute and the overridden size properties keep the control to one line high in
/// layouts.
/// </summary>
[System.ComponentModel.Designer(typeof(MyButtonCustomerDesigner))]
public sealed class ColorSelectWithFormUserControl : DevExpressXtraUserControlBase, IParentPopupButtonAdditionalDialogNotifer, IGetSetValue, IModifyAware
{
    /// <summary>
    /// Null means nothing is chosen; ControlValue then reports NullColor and DoUpdateUI paints
    /// Transparent.
    /// </summary>
    private Color? _selectedColor;

    private IContainer components;
    private MyComboBoxEdit nameTextBox;
    private MyToolTipController toolTipController1;
    private MyNormalTablePanel myNormalTablePanel1;

    /// <summary>
    /// This is what ControlValue returns when no color is selected, and always in design mode.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color NullColor { get; set; } = Color.Empty;

    /// <summary>
    /// When false, DoUpdateUI writes a single space instead of the color text, so only the swatch
    /// shows.
    /// </summary>
    [DefaultValue(true)]
    public bool WantShowColorValue { get; set; } = true;

    public ColorSelectWithFormUserControl()
    {
        InitializeComponent();

        // These handlers are attached only at runtime. Each mouse interaction resets
        // SelectionLength to 0, so the read-only text never shows a highlighted selection.
        if (!DesignModeHelper.IsDesignMode)
        {
            this.nameTextBox.Click += (a, b) =>
                                      {
                                          this.nameTextBox.SelectionLength = 0;
                                      };
            this.nameTextBox.MouseClick += (a, b) =>
                                           {
                                               this.nameTextBox.SelectionLength = 0;
                                           };
            this.nameTextBox.DoubleClick += (a, b) =>
                                            {
                                                this.nameTextBox.SelectionLength = 0;
                                            };
            this.nameTextBox.MouseLeave += (a, b) =>
                                           {
                                               this.nameTextBox.SelectionLength = 0;
                                           };
            this.nameTextBox.MouseUp += (a, b) =>
                                        {
                                            this.nameTextBox.SelectionLength = 0;
                                        };
            this.nameTextBox.MouseMove += (a, b) =>
                                          {
                                              this.nameTextBox.SelectionLength = 0;
                                          };
            // The Redo button added in InitializeComponent stays hidden until SetAllowReset shows
            // it. First throws if that button is missing.
            this.nameTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Redo).Visible = false;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        // The getter ignores the stored base value: width is effectively unbounded and height
        // always equals OneLineHeight.
        get { return new Size(16384, this.OneLineHeight()); }
        set { base.MaximumSize = value; }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        // Width comes from the base value, but height is forced to OneLineHeight, so the minimum
        // and maximum heights always match.
        get { return new Size(base.MinimumSize.Width, this.OneLineHeight()); }
        set { base.MinimumSize = value; }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object ControlValue
    {
        get
        {
            // In design mode the getter reports NullColor regardless of _selectedColor.
            if (DesignModeHelper.IsDesignMode)
                return ColorConvertingHelper.Instance.ConvertColorToHtmlColor(this.NullColor);

            if (_selectedColor.HasValue)
                return ColorConvertingHelper.Instance.ConvertColorToHtmlColor(_selectedColor.Value);

            return ColorConvertingHelper.Instance.ConvertColorToHtmlColor(this.NullColor);
        }
        set
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // A null value or a boxed Color.Empty clears the selection; anything else is
                // turned into a string and parsed as an HTML color. Setting the value does not
                // touch IsModified, though the repaint's text change can still raise ValueChanged.
                _selectedColor = value == null || Color.Empty.Equals(value)
                    ? null
                    : ColorConvertingHelper.Instance.ConvertHtmlColorToColor(ConvertHelper.ToString(value));
                this.PerformUpdateUI(null);
            }
        }
    }

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    /// <summary>
    /// The factory is invoked each time the dialog opens and may be null, in which case the dialog
    /// gets a null scheme.
    /// </summary>
    private Func<IColorScheme> _colorScheme;
    public void SetColorScheme(Func<IColorScheme> colorScheme)
    {
        _colorScheme = colorScheme;
    }

    /// <summary>
    /// The stored reset value is written back through ControlValue when the Redo button is pressed.
    /// </summary>
    private object _resetValue;

    /// <summary>
    /// Makes the dialog show an extra button that closes it with OK and returns clickColor as the
    /// selected color.
    /// </summary>
    public void SetAdditionalButtonText(string value, Color clickColor)
    {
        _additionalButtonWant = true;
        _additionalButtonValue = value;
        _additionalButtonClickColor = clickColor;
    }

    private bool _additionalButtonWant;
    private string _additionalButtonValue;
    private Color _additionalButtonClickColor;

    /// <summary>
    /// This is set only by a successful dialog pick and is never cleared here.
    /// </summary>
    public bool IsModified { get; set; }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);

            {
                // Both null and Color.Empty become Transparent, so the checkerboard background
                // shows through an unset value.
                Color color = (_selectedColor ?? Color.Transparent);
                if (color == Color.Empty)
                    color = Color.Transparent;
                this.nameTextBox.BackgroundImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources
                                                                      .LogoImageDrawingResourcesHolder.Checkerboard;
                this.nameTextBox.Properties.NullValuePrompt = (string.Empty);
                this.nameTextBox.Text = this.WantShowColorValue
                    ? ColorConvertingHelper.Instance.GetColorText(color)
                    : " ";

                Color grayColor = ColorHelper.MakeGrayScale(color);
                // Text turns black when the gray value is at least 128 or the color is mostly
                // transparent, for example Transparent with alpha 0; otherwise it is white.
                Color myFontColor = grayColor.R >= 128 || color.A <= 128 ? Color.Black : Color.White;

                this.nameTextBox.Enabled = true;
                this.nameTextBox.ForeColor = myFontColor;
                this.nameTextBox.BackColor = color;
            }
        }
    }

    /// <summary>
    /// Walks the control tree depth-first from the given control and repaints each instance of this
    /// control it finds, including nested ones. A null control does nothing.
    /// </summary>
    private static void UpdateUISame(Control control)
    {
        var userControl = control as ColorSelectWithFormUserControl;
        userControl?.PerformUpdateUI(userControl);

        if (control != null)
        {
            foreach (Control child in control.Controls)
            {
                UpdateUISame(child);
            }
        }
    }

    public event EventHandler ValueChanged;

    private void OnValueChanged(EventArgs args)
    {
        ValueChanged?.Invoke(this, args);
    }

    /// <summary>
    /// EditValueChanged and TextChanged are both wired here, so one update can raise ValueChanged
    /// more than once.
    /// </summary>
    private void nameTextBox_TextChanged(object sender, EventArgs e)
    {
        OnValueChanged(EventArgs.Empty);
    }

    private void nameTextBox_BackColorChanged(object sender, EventArgs e)
    {
        // The handle check keeps the back color set during construction from raising ValueChanged.
        if (!DesignModeHelper.IsDesignMode && this.IsHandleCreated)
            OnValueChanged(EventArgs.Empty);
    }

    private void ColorSelectUserControl_Load(object sender, EventArgs e)
    {
        // Repainting on Load replaces the designer's placeholder EditValue with the state held in
        // _selectedColor.
        if (!DesignModeHelper.IsDesignMode)
            this.PerformUpdateUI(null);
    }

    public event EventHandler BeforeShowAdditionalDialog;
    public event EventHandler AfterShowAdditionalDialog;

    private void selectColor()
    {
        // The Before and After events bracket the modal dialog. After is raised even when the
        // dialog is cancelled.
        this.BeforeShowAdditionalDialog?.Invoke(this, EventArgs.Empty);

        ColorSelectionDialogResult result =
            ColorSelectHelper.DoSelectColorWithDialog(
                this,
                _selectedColor,
                _colorScheme?.Invoke(),
                (form, ab) =>
                {
                    // The extra button's Tag carries the preset color, which the click handler
                    // copies into the form before closing it with OK.
                    if (_additionalButtonWant)
                    {
                        ab.Visible = true;
                        ab.Text = _additionalButtonValue ?? string.Empty;
                        ab.Tag = _additionalButtonClickColor;
                        ab.Click += (a, b) =>
                                    {
                                        form.SelectedColor = (Color)ab.Tag;
                                        form.DialogResult = DialogResult.OK;
                                        form.Close();
                                    };
                    }
                });

        this.AfterShowAdditionalDialog?.Invoke(this, EventArgs.Empty);

        // Only an OK result with a color changes state; cancelling or receiving no color leaves
        // the value untouched.
        if (result != null && result.ClosedWithOK)
        {
            if (result.SelectedColor.HasValue)
            {
                _selectedColor = result.SelectedColor;
                IsModified = true;
                this.PerformUpdateUI(null);
                // This repaints the sibling color controls under the parent, and this one again. A
                // null Parent skips the walk.
                UpdateUISame(this.Parent);
                OnValueChanged(EventArgs.Empty);
            }
        }
    }

    private void nameTextBox_Click(object sender, EventArgs e)
    {
        this.selectColor();
    }

    /// <summary>
    /// A null resetValue means pressing the button later clears the selection, following the
    /// ControlValue setter rules.
    /// </summary>
    public void SetAllowReset(object resetValue)
    {
        _resetValue = resetValue;
        this.nameTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Redo).Visible = true;
    }

    private void nameTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        // The reset goes through the ControlValue setter, so IsModified stays unchanged.
        if (e.Button.Kind == ButtonPredefines.Redo)
            this.ControlValue = _resetValue;
    }

    /// <summary>
    /// This disposes the component container that owns the tooltip controller, then the base
    /// control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// This is the layout setup. ReadOnly together with HideTextEditor makes the editor act as a
    /// swatch button, and the Click handler opens the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.nameTextBox = new MyComboBoxEdit();
        this.toolTipController1 = new MyToolTipController(this.components);
        this.myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
        ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();

        this.myNormalTablePanel1.SetColumn(this.nameTextBox, 0);
        this.nameTextBox.Cursor = Cursors.Hand;
        this.nameTextBox.DisplayMember = null;
        this.nameTextBox.Dock = DockStyle.Top;
        this.nameTextBox.EditValue = "#00FFCC";
        this.nameTextBox.Location = new Point(0, 0);
        this.nameTextBox.Margin = new Padding(0);
        this.nameTextBox.Name = "nameTextBox";
        this.nameTextBox.Properties.AllowFocused = false;
        this.nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.nameTextBox.Properties.Appearance.Options.UseFont = true;
        this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.nameTextBox.Properties.Appearance.Options.UseTextOptions = true;
        this.nameTextBox.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        this.nameTextBox.Properties.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        this.nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.nameTextBox.Properties.AutoHeight = false;
        this.nameTextBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Redo)});
        this.nameTextBox.Properties.NullValuePrompt = null;
        this.nameTextBox.Properties.ReadOnly = true;
        this.nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.EditValueChanged;
        this.nameTextBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
        this.nameTextBox.Size = new Size(102, 30);
        this.nameTextBox.TabIndex = 0;
        this.nameTextBox.ToolTip = "Auswählen";
        this.nameTextBox.ButtonPressed += new ButtonPressedEventHandler(this.nameTextBox_ButtonPressed);
        this.nameTextBox.EditValueChanged += new EventHandler(this.nameTextBox_TextChanged);
        this.nameTextBox.TextChanged += new EventHandler(this.nameTextBox_TextChanged);
        this.nameTextBox.BackColorChanged += new EventHandler(this.nameTextBox_BackColorChanged);
        this.nameTextBox.Click += new EventHandler(this.nameTextBox_Click);

        this.myNormalTablePanel1.AutoSize = false;
        this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
        this.myNormalTablePanel1.Dock = DockStyle.Fill;
        this.myNormalTablePanel1.Location = new Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new Size(102, 30);
        this.myNormalTablePanel1.TabIndex = 12;

        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = false;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Margin = new Padding(0);
        this.MaximumSize = new Size(2048, 30);
        this.MinimumSize = new Size(88, 30);
        this.Name = "ColorSelectWithFormUserControl";
        this.Size = new Size(102, 30);
        this.Load += new EventHandler(this.ColorSelectUserControl_Load);
        ((ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
        ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
