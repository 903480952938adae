using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Icons.Web.Sections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeGui.MiscControls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using DevExpress.Utils.Layout;
using System.Drawing.Design;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MultiplePageSelection;

/// <summary>
/// Edit control that provides configuration access to multiple page selection parameters through a dialog button.
/// Implements IGetSetValueArray interface to support the data exchange system.
/// </summary>
[Designer(typeof(MyButtonCustomerDesigner))]
public class MultiplePageSelectionConfigureUserControl :
    DevExpressXtraUserControlBase,
    IGetSetValueArray
{
    #region Construction

    /// <summary>
    /// Initializes a new instance of the MultiplePageSelectionConfigureUserControl class.
    /// Sets up the user control with appropriate styling and button configuration for dialog access.
    /// </summary>
    public MultiplePageSelectionConfigureUserControl()
    {
        InitializeComponent();
    }

    #endregion
    #region Size overrides

    /// <summary>
    /// Uses the default margin of buttons.
    /// </summary>
    protected override Padding DefaultMargin => MySimpleButton.ButtonDefaultMargin;

    /// <summary>
    /// Sets the fixed height of this control to a single line height.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        // The height always comes from the one-line height, whatever was assigned; only the width
        // cap of 4096 is fixed.
        get => new Size(4096, BasicDimensionsAccessor.OneLineHeight(this));
        set => base.MaximumSize = value;
    }

    /// <summary>
    /// Sets the fixed height of this control to a single line height.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        get {
            Size s = base.MinimumSize;
            s.Width = base.MinimumSize.Width;
            // The height is always replaced by the one-line height, so the 28 set in
            // InitializeComponent does not hold.
            s.Height = BasicDimensionsAccessor.OneLineHeight(this);
            return s;
        }
        set {
            Size s = value;
            // Only the width of the assigned value is kept; the height is forced to one line.
            s.Height = BasicDimensionsAccessor.OneLineHeight(this);
            base.MinimumSize = s;
        }
    }

    #endregion
    #region Member variables

    /// <summary>
    /// Edit form instance for advanced configuration interface.
    /// </summary>
    private MultiplePageSelectionForm? _editForm;

    /// <summary>
    /// Field definition containing styling and configuration metadata.
    /// </summary>
    private WebStyleFieldDefinitionMultiplePageSelection _fieldDef = null!;

    /// <summary>
    /// Dictionary containing the values to be displayed in this control.
    /// </summary>
    private StringObjectDictionary? _valuesToReadFrom = null;

    private IContainer? components = null;
    private MySimpleButton buttonConfigure = null!;
    private MyNormalTablePanel myNormalTablePanel1 = null!;

    #endregion
    #region Events

    public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;
    public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

    private void notifyEditControlLiveValueChanged()
    {
        // Copied to a local so that a handler removed between the null check and the call cannot
        // cause a null reference.
        EventHandler<EditControlValueChangedEventArgs>? handler = EditControlLiveValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    private void notifyEditControlValueChanged()
    {
        EventHandler<EditControlValueChangedEventArgs>? handler = EditControlValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    #endregion
    #region Interface implementation

    /// <summary>
    /// Sets the values to be displayed in this control.
    /// </summary>
    public void SetValues(StringObjectDictionary valuesToReadFrom)
    {
        _valuesToReadFrom = valuesToReadFrom;
        // If the dialog already exists it is updated at once; otherwise the values are kept and
        // passed in when the dialog is first created.
        _editForm?.SetValues(valuesToReadFrom);
    }

    /// <summary>
    /// Returns the values from this control, for storing them in the appropriate dictionary.
    /// </summary>
    public void GetValues(StringObjectDictionary valuesToWriteTo)
    {
        // Writes nothing until the dialog has been opened once, leaving the dictionary unchanged.
        _editForm?.GetValues(valuesToWriteTo);
    }

    /// <summary>
    /// Initialize the control with field definition information.
    /// </summary>
    /// <param name="fieldDef">Field definition containing configuration metadata</param>
    public void Initialize(WebStyleFieldDefinitionMultiplePageSelection fieldDef)
    {
        // Must be called before the first click, because the dialog is initialized from this
        // definition.
        _fieldDef = fieldDef;
    }
    #endregion
    #region Configure button handling

    /// <summary>
    /// Exceptions must be caught here because this is an async void handler, where an escaping
    /// exception could not be caught by any caller. The dialog is created once and reused on later
    /// clicks, so it keeps its state between openings.
    /// </summary>
    private async void buttonConfigure_Click(object sender, EventArgs e)
    {
        try
        {
            // Erstelle das Edit-Form, falls es noch nicht existiert
            if (_editForm == null)
            {
                _editForm = new MultiplePageSelectionForm();
                // Awaited before the stored values are passed in, so the values are applied to a
                // form that has already received the field definition.
                await _editForm.Initialize(_fieldDef);

                // Übergebe die Werte an das Edit-Form
                if (_valuesToReadFrom != null)
                {
                    _editForm.SetValues(_valuesToReadFrom);
                }
            }

            // Zeige das Dialog-Form an und verarbeite das Ergebnis
            DialogResult result = _editForm.ShowDialog(this.FindForm());
            // Only OK raises EditControlValueChanged; cancelling or closing the dialog raises
            // nothing.
            if (result == DialogResult.OK)
            {
                // Benachrichtige über Wertänderungen
                notifyEditControlValueChanged();
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }
    #endregion
    #region Component layout

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        buttonConfigure = new MySimpleButton();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // buttonConfigure
        // 
        buttonConfigure.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonConfigure.Appearance.Options.UseFont = true;
        buttonConfigure.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonConfigure.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonConfigure, 0);
        buttonConfigure.Dock = DockStyle.Fill;
        buttonConfigure.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonConfigure.InternalCaptionOffset = new Point(0, 0);
        buttonConfigure.InternalImageOffset = new Point(0, 0);
        buttonConfigure.Location = new Point(0, 0);
        buttonConfigure.Margin = new Padding(0);
        buttonConfigure.Name = "buttonConfigure";
        myNormalTablePanel1.SetRow(buttonConfigure, 0);
        buttonConfigure.Size = new Size(93, 26);
        buttonConfigure.TabIndex = 1;
        buttonConfigure.Text = "AUSWÄHLEN";
        buttonConfigure.ToolTip = "Select URL";
        buttonConfigure.WantDrawFocusRectangle = true;
        buttonConfigure.Click += buttonConfigure_Click;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
        });
        myNormalTablePanel1.Controls.Add(buttonConfigure);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        });
        myNormalTablePanel1.Size = new Size(93, 28);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // MultiplePageSelectionConfigureUserControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(myNormalTablePanel1);
        MaximumSize = new Size(4096, 28);
        MinimumSize = new Size(93, 28);
        Name = "MultiplePageSelectionConfigureUserControl";
        Size = new Size(93, 28);
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
