/*
 * Shows a padding value as one editable text line with a drop-down editor, and keeps the two in
 * step. The popup's content control holds the model. Its edits are written into the text box as
 * MakeSingle() output and raised as live changes. Valid typed text is parsed with
 * Padding2TbSelectHelper.ParseSingle and pushed into the model. A committed change is raised as
 * EditControlValueChanged when text is accepted, when the popup closes or when Enter is pressed.
 * The _insideRefreshGuiFields flag keeps the two directions from feeding each other, and an
 * optional reset glyph shows only while the text differs from the reset value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Tb;

public partial class Padding2TbUserControl : DevExpressXtraUserControlBase, ISimpleEditControl, IModifyAware
{
    /// <summary>
    /// Built in the constructor rather than the designer, and attached as the text box's drop-down.
    /// </summary>
    private readonly DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
    /// <summary>
    /// Holds the actual model; the text box only mirrors it as a single string.
    /// </summary>
    private readonly Padding2TbUserControlContentControl Padding2TbUserControlContentControl1;

    /// <summary>
    /// Stored here and also forwarded to the content control in SetOwner.
    /// </summary>
    private ISimpleEditControlOwner _owner;
    /// <summary>
    /// Re-entrancy guard: setting the text box from the model fires EditValueChanged, and that
    /// handler must not parse the text straight back.
    /// </summary>
    private bool _insideRefreshGuiFields;
    /// <summary>
    /// Compared with the trimmed text in DoUpdateUI; the reset button writes its ToString() into
    /// the text box, or null if it is null.
    /// </summary>
    private object _resetValue;
    /// <summary>
    /// Stays false until SetAllowReset is called, so the reset glyph stays hidden at run time.
    /// </summary>
    private bool _allowReset;

    // ----------------------------------------------------------------

    protected override Padding DefaultMargin
    {
        // Uses the same default margin as MyTextEdit.
        get { return ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit.DefMargin; }
    }

    // ----------------------------------------------------------------

    public Padding2TbUserControl()
    {
        InitializeComponent();

        // ----------------------------------------------------------------

        //
        // popupContainerControl1
        //
        popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
        Padding2TbUserControlContentControl1 = new Padding2TbUserControlContentControl();
        popupContainerControl1.Controls.Add(Padding2TbUserControlContentControl1);
        popupContainerControl1.Size = new System.Drawing.Size(199, 259);
        popupContainerControl1.TabIndex = 1;

        //
        // Padding2TbUserControlContentControl1
        //
        Padding2TbUserControlContentControl1.AutoScrollPositionX = 0;
        Padding2TbUserControlContentControl1.AutoScrollPositionY = 0;
        Padding2TbUserControlContentControl1.Dock = DockStyle.Fill;
        Padding2TbUserControlContentControl1.Location = new System.Drawing.Point(0, 0);
        Padding2TbUserControlContentControl1.Padding = new Padding(16);
        Padding2TbUserControlContentControl1.Size = new System.Drawing.Size(199, 259);
        Padding2TbUserControlContentControl1.TabIndex = 0;

        // Opening the text box's drop-down now shows the content control; the container is also
        // added to this control's Controls.
        imageTextBox.Properties.PopupControl = popupContainerControl1;
        Controls.Add(popupContainerControl1);

        if (!DesignModeHelper.IsDesignMode)
        {
            // The control takes the text box's size while the text box is anchored only top-left.
            // The right anchor is added afterwards, so width changes then stretch the text box.
            imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            Width = imageTextBox.Width;
            Height = imageTextBox.Height;
        }

        if (DesignModeHelper.IsDesignMode) return;
        // ----------------------------------------------------------------

        imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Glyph).Visible = false;
        imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

        // Edits made inside the popup refresh the text and raise only the live event. The
        // committed event follows when the popup closes.
        Padding2TbUserControlContentControl1.EditControlValueChanged += simpleColorEditDropDownContentControl1_EditControlValueChanged;

        // Closing the popup fires the Closed handler, which raises EditControlValueChanged.
        Padding2TbUserControlContentControl1.OKClicked += delegate
        {
            imageTextBox.ClosePopup();
        };

        Padding2TbUserControlContentControl1.NeedOpenDropDown += delegate
        {
            imageTextBox.ShowPopup();
        };
    }

    // ----------------------------------------------------------------

    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
    /// <summary>
    /// Raised for in-progress edits from the popup. EditControlValueChanged is raised for committed
    /// ones.
    /// </summary>
    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    private void notifyEditControlLiveValueChanged()
    {
        var handler = EditControlLiveValueChanged;
        if (handler != null)
        {
            handler(this, new EditControlValueChangedEventArgs());
        }
    }

    // ----------------------------------------------------------------

    private void notifyEditControlValueChanged()
    {
        var handler = EditControlValueChanged;
        if (handler != null)
        {
            handler(this, new EditControlValueChangedEventArgs());
        }
    }

    // ----------------------------------------------------------------

    void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
    {
        // Both this control and the content control receive the owner.
        _owner = owner;
        ((ISimpleEditControl)Padding2TbUserControlContentControl1).SetOwner(owner);
    }

    void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
    {
        ((ISimpleEditControl)Padding2TbUserControlContentControl1).SetItem(item);
    }

    // ----------------------------------------------------------------

    private void simpleColorEditDropDownContentControl1_EditControlValueChanged(object sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode) return;

        refreshGuiFields();
        notifyEditControlLiveValueChanged();
    }

    // ----------------------------------------------------------------

    bool IModifyAware.IsModified
    {
        // Modification tracking is delegated entirely to the content control.
        get => ((IModifyAware)Padding2TbUserControlContentControl1).IsModified;
        set => ((IModifyAware)Padding2TbUserControlContentControl1).IsModified = value;
    }

    // ----------------------------------------------------------------

    public void Initialize()
    {

    }

    // ----------------------------------------------------------------

    public void GetInformation(StringObjectDictionary values, string fieldName)
    {
        // Values are read from the content control's model, not parsed from the visible text.
        Padding2TbUserControlContentControl1.GetInformation(values, fieldName);
    }

    // ----------------------------------------------------------------

    public void SetInformation(StringObjectDictionary elementValues,
        string name,
        IArticleStyleLike articleStyle,
        bool isNew,
        ISimpleLiveNameValueStorage liveOtherValues)
    {
        // The model is loaded first, then mirrored into the text box. PerformUpdateUI runs again
        // because refreshGuiFields returns early if it is already running.
        Padding2TbUserControlContentControl1.SetInformation(elementValues, name, articleStyle, isNew, liveOtherValues);

        refreshGuiFields();
        PerformUpdateUI();
    }

    // ----------------------------------------------------------------

    public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        // Skips the update entirely when the UI-update controller does not allow it.
        if (!information.CanDoUpdateUI(UuiController)) return;

        base.DoUpdateUI(information);

        var visible = imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Glyph).Visible;
        // The glyph shows only if reset is allowed and the trimmed text is not equal to the reset
        // value according to Padding4UserControl.DoValuesEqual.
        var shouldBeVisible = _allowReset && !Padding4UserControl.DoValuesEqual(_resetValue, imageTextBox.Text.Trim());
        if (visible != shouldBeVisible)
        {
            // CancelUpdate releases the update lock without the usual visual update, so Refresh
            // repaints the changed button.
            imageTextBox.Properties.BeginUpdate();
            imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Glyph).Visible = shouldBeVisible;
            imageTextBox.Properties.CancelUpdate();
            imageTextBox.Refresh();
        }
    }

    // ----------------------------------------------------------------

    private void refreshGuiFields()
    {
        // A nested call returns at once. This includes a call caused by SetModel during
        // imageTextBox_EditValueChanged.
        if (_insideRefreshGuiFields) return;
        _insideRefreshGuiFields = true;

        var model = Padding2TbUserControlContentControl1.GetModel();

        var singleStr = model.MakeSingle();

        // Setting Text fires EditValueChanged, which the guard flag turns into a no-op.
        imageTextBox.Text = singleStr.Trim();

        PerformUpdateUI();
        _insideRefreshGuiFields = false;
    }

    // ----------------------------------------------------------------

    private void popupContainerEdit1_Closed(object sender, ClosedEventArgs e)
    {
        if (DesignModeHelper.IsDesignMode) return;

        notifyEditControlValueChanged();
    }

    // ----------------------------------------------------------------

    private void imageTextBox_EditValueChanged(object sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode) return;

        if (_insideRefreshGuiFields) return;

        // Invalid text is ignored: the model is untouched, no event is raised and the reset glyph
        // is not re-evaluated.
        if (!Padding4SelectHelper.IsValid(imageTextBox.Text.Trim(), 2))
        {
            return;
        }

        // Set while the model is changed, so a content-control change event during SetModel does
        // not rewrite the text being typed.
        _insideRefreshGuiFields = true;

        var model = Padding2TbSelectHelper.ParseSingle(imageTextBox.Text.Trim());

        // If ParseSingle returns null, the model keeps its old value but EditControlValueChanged
        // is still raised.
        if (model != null)
        {
            Padding2TbUserControlContentControl1.SetModel(model);
        }

        notifyEditControlValueChanged();
        _insideRefreshGuiFields = false;

        PerformUpdateUI();
    }

    // ----------------------------------------------------------------

    private void imageTextBox_KeyDown(object sender, KeyEventArgs e)
    {

    }

    // ----------------------------------------------------------------

    private void imageTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Enter commits whatever is current without further validation, by raising
        // EditControlValueChanged.
        if (e.KeyCode == Keys.Enter)
        {
            notifyEditControlValueChanged();
        }
    }

    // ----------------------------------------------------------------

    public void SetAllowReset(object resetValue)
    {
        _resetValue = resetValue;
        _allowReset = true;
        // Made visible at once; DoUpdateUI then hides it again while the text equals the reset
        // value.
        imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Glyph).Visible = true;
    }

    // ----------------------------------------------------------------

    private void imageTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        if (e.Button.Kind == ButtonPredefines.Glyph)
        {
            // Setting the text goes through imageTextBox_EditValueChanged. The reset value is
            // therefore validated, parsed into the model and committed like typed text.
            imageTextBox.Text = _resetValue?.ToString();
        }
    }
}
