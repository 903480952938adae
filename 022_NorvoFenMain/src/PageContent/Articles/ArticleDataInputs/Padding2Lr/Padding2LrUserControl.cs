/*
 * Shows a padding pair as one editable text line with a drop-down popup that holds a content
 * control for editing the two values, and keeps the two in sync. Edits made in the popup flow back
 * through the content control's change event into refreshGuiFields, which rewrites the text and
 * raises the live-change event. Typed text goes the other way: valid input is parsed and pushed
 * into the content control as its model, and the committed-change event is raised. The
 * _insideRefreshGuiFields flag stops each direction from echoing back into the other. Loading and
 * saving of values, owner, item and modified state are all delegated to the content control.
 */
#nullable disable
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.LineIndexDelegates;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Lr;
using NorvoFen.RuntimeGui;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Lr;

/// <summary>
/// UserControl for selecting padding pair (two values) for an article.
/// </summary>
public partial class Padding2LrUserControl
    : DevExpressXtraUserControlBase
    , ISimpleEditControl
    , IModifyAware
{
    private MiscControls.ISimpleEditControlOwner _owner;
    /// <summary>
    /// Set while text and model are being synchronised, so refreshGuiFields and
    /// imageTextBox_EditValueChanged do not trigger each other.
    /// </summary>
    private bool _insideRefreshGuiFields = false;
    /// <summary>
    /// Value the delete button restores; it only takes effect once SetAllowReset has set
    /// _allowReset.
    /// </summary>
    private object _resetValue = null;
    private bool _allowReset = false;

    private readonly PopupContainerControl popupContainerControl1;
    private readonly Padding2LrUserControlContentControl Padding2LrUserControlContentControl1;

    /// <summary>
    /// The default margin comes from MyTextEdit.DefMargin instead of the base control's default.
    /// </summary>
    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    /// <inheritdoc />
    public Padding2LrUserControl()
    {
        InitializeComponent();

        // The popup and its content control are built in code and attached as the drop-down of
        // imageTextBox.
        popupContainerControl1 = new PopupContainerControl();
        Padding2LrUserControlContentControl1 = new Padding2LrUserControlContentControl();
        popupContainerControl1.Controls.Add(Padding2LrUserControlContentControl1);
        popupContainerControl1.Size = new System.Drawing.Size(424, 142);
        popupContainerControl1.TabIndex = 1;
        Padding2LrUserControlContentControl1.AutoScrollPositionX = 0;
        Padding2LrUserControlContentControl1.AutoScrollPositionY = 0;
        Padding2LrUserControlContentControl1.Dock = DockStyle.Fill;
        Padding2LrUserControlContentControl1.Padding = new Padding(16);
        Padding2LrUserControlContentControl1.Size = new System.Drawing.Size(424, 142);
        Padding2LrUserControlContentControl1.TabIndex = 0;
        imageTextBox.Properties.PopupControl = popupContainerControl1;

        // Add the popup control to UserControl
        this.Controls.Add(popupContainerControl1);

        // Anchor and size for UserControl
        if (!DesignModeHelper.IsDesignMode)
        {
            // The outer control is first sized to the text box while it is anchored Top|Left only;
            // the Right anchor added below then makes the text box stretch with later width
            // changes.
            imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.Width = imageTextBox.Width;
            this.Height  = imageTextBox.Height;
        }
        
        if (!DesignModeHelper.IsDesignMode)
        {
            // The delete button starts hidden; DoUpdateUI decides its visibility once a reset
            // value is allowed.
            imageTextBox.Properties.Buttons.First(b => (b.Kind == ButtonPredefines.Delete)).Visible = false;
            imageTextBox.Anchor= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Popup edits refresh the text and raise only the live-change event; the committed
            // event follows when the popup closes.
            Padding2LrUserControlContentControl1.EditControlValueChanged += simpleColorEditDropDownContentControl1_EditControlValueChanged;
            this.Padding2LrUserControlContentControl1.OKClicked += (_, _) =>
            {
                imageTextBox.ClosePopup();
            };
            this.Padding2LrUserControlContentControl1.NeedOpenDropDown += (_, _) =>
            {
                imageTextBox.ShowPopup();
            };
        }
    }

    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    private void notifyEditControlLiveValueChanged()
    {
        // The handler is copied to a local first, so an unsubscribe between the null check and the
        // call cannot cause a null invocation.
        var handler = this.EditControlLiveValueChanged;
        if (handler != null)
        {
            handler(this, new EditControlValueChangedEventArgs());
        }
    }

    private void notifyEditControlValueChanged()
    {
        var handler = this.EditControlValueChanged;
        if (handler != null)
        {
            handler(this, new EditControlValueChangedEventArgs());
        }
    }

    void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
    {
        // The owner is kept here and also handed to the content control, which does the actual
        // value work.
        this._owner = owner;
        ((ISimpleEditControl)Padding2LrUserControlContentControl1).SetOwner(owner);
    }

    void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
    {
        ((ISimpleEditControl)Padding2LrUserControlContentControl1).SetItem(item);
    }

    private void simpleColorEditDropDownContentControl1_EditControlValueChanged(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            // Guarded by _insideRefreshGuiFields, so while typed text is being pushed into the
            // model this call returns early and does not overwrite what the user is typing.
            this.refreshGuiFields();
            this.notifyEditControlLiveValueChanged();
        }
    }

    bool IModifyAware.IsModified
    {
        get => ((IModifyAware)Padding2LrUserControlContentControl1).IsModified;
        set => ((IModifyAware)Padding2LrUserControlContentControl1).IsModified = value;
    }

    public void Initialize()
    {
    }

    public void GetInformation(StringObjectDictionary values, string fieldName)
    {
        // Values are read from the content control's model, not parsed from the text box.
        Padding2LrUserControlContentControl1.GetInformation(values, fieldName);
    }

    public void SetInformation(StringObjectDictionary elementValues, string name, IArticleStyleLike articleStyle, bool isNew, NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ISimpleLiveNameValueStorage liveOtherValues)
    {
        Padding2LrUserControlContentControl1.SetInformation(elementValues, name, articleStyle, isNew, liveOtherValues);
        // Text is rebuilt from the freshly loaded model before the UI update decides on the delete
        // button.
        refreshGuiFields();
        this.PerformUpdateUI(null);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);

            // The delete button is shown only when reset is allowed and the trimmed text differs
            // from the reset value; for example, with reset value "0 0" and text "0 0" it stays
            // hidden.
            var oldDeleteValue = imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible;
            var newDeleteValue = _allowReset && !Padding4.Padding4UserControl.DoValuesEqual(_resetValue, imageTextBox.Text.Trim());
            if (oldDeleteValue != newDeleteValue)
            {
                // The button change is wrapped in BeginUpdate/CancelUpdate, and Refresh then
                // repaints the editor so the change becomes visible.
                imageTextBox.Properties.BeginUpdate();
                imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible = newDeleteValue;
                imageTextBox.Properties.CancelUpdate();
                imageTextBox.Refresh();
            }
        }
    }

    /// <summary>
    /// Refresh the GUI fields in the control.
    /// </summary>
    private void refreshGuiFields()
    {
        if (_insideRefreshGuiFields)
        {
            return;
        }
        _insideRefreshGuiFields = true;

        // The model's single-line form becomes the text; setting Text raises EditValueChanged,
        // which ignores it because the flag is set.
        Padding2LrSelectModel selectItem = Padding2LrUserControlContentControl1.GetModel();
        string value = selectItem.MakeSingle();
        this.imageTextBox.Text = value.Trim();
        this.PerformUpdateUI(null);

        _insideRefreshGuiFields = false;
    }

    private void popupContainerEdit1_Closed(object sender, ClosedEventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            this.notifyEditControlValueChanged();
        }
    }

    private void imageTextBox_EditValueChanged(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            if (!_insideRefreshGuiFields)
            {
                // Text that fails the two-value check is left as typed and neither changes the
                // model nor raises any event.
                string trimmedValue = imageTextBox.Text.Trim();
                if (NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4.Padding4SelectHelper.IsValid(trimmedValue,2))
                {
                    // The flag keeps SetModel's resulting change notification from calling
                    // refreshGuiFields and rewriting the text mid-typing.
                    _insideRefreshGuiFields = true;
                    Padding2LrSelectModel ps = Padding2LrSelectHelper.ParseSingle(trimmedValue);
                    // If parsing returns null, the model is left as it was, but the
                    // committed-change event is still raised.
                    if (ps != null)
                    {
                        this.Padding2LrUserControlContentControl1.SetModel(ps);
                    }
                    notifyEditControlValueChanged();
                    _insideRefreshGuiFields = false;
                    this.PerformUpdateUI(null);
                }
            }
        }
    }

    private void imageTextBox_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void imageTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Enter commits the current value to listeners without closing or opening anything.
        if (e.KeyCode == Keys.Enter)
        {
            notifyEditControlValueChanged();
        }
    }

    public void SetAllowReset(object resetValue)
    {
        this._resetValue = resetValue;
        this._allowReset = true;
        // ensure control shows delete button
        imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Delete).Visible = true;
    }

    private void imageTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        if (e.Button.Kind == ButtonPredefines.Delete)
        {
            // Setting Text raises EditValueChanged, so a reset value that passes validation is
            // parsed into the model and reported as a committed change.
            imageTextBox.Text = _resetValue?.ToString();
        }
    }
}
