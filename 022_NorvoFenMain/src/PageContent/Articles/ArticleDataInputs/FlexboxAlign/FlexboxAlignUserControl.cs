/*
 * Lets the user pick one vertical flexbox alignment (flex-start, center, flex-end or stretch) or
 * none, using four grouped check buttons, and stores the choice as a model in a string-object
 * dictionary under a field name through FlexboxAlignSelectController. SetInformation must run
 * first: it works on a clone of the given values, initializes the buttons once, and for new items
 * writes the field definition's defaults. Button changes raise both change events. The checked
 * state is written into the working copy, the dictionary passed to SetInformation and the caller's
 * dictionary only when GetInformation runs.
 */
#nullable disable

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FlexboxAlign;

public partial class FlexboxAlignUserControl : DevExpressXtraUserControlBase, ISimpleEditControl, IModifyAware
{
    #region Variables

    private ISimpleEditControlOwner _owner;
    private object _resetValue;
    /// <summary>
    /// Working copy cloned in SetInformation; SetModel reads from it and fillToModel writes to it.
    /// </summary>
    private StringObjectDictionary _values;
    private ISimpleLiveNameValueStorage _liveOtherValues;
    /// <summary>
    /// The exact dictionary passed to SetInformation, which doFillToModelForOK writes the model
    /// back into.
    /// </summary>
    private StringObjectDictionary _originalValues;
    private string _fieldName;
    private IArticleStyleLike _style;
    /// <summary>
    /// Makes checkInitialize run its setup only on the first SetInformation; until then the
    /// CheckedChanged handler raises nothing.
    /// </summary>
    private bool _initialized;
    private MySimpleSvgPictureColorMode? _colorMode;

    #endregion

    #region Construction

    public FlexboxAlignUserControl()
    {
        InitializeComponent();
        // The skin colour is applied only at runtime, so the designer keeps its own colour.
        if (!DesignModeHelper.IsDesignMode)
        {
            BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
        }
    }

    #endregion

    #region Event
    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    #endregion

    #region Methods

    private void notifyEditControlLiveValueChanged()
    {
        var handler = EditControlLiveValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    private void notifyEditControlValueChanged()
    {
        var handler = EditControlValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    public void SetAllowReset(object resetValue)
    {
        _resetValue = resetValue;
    }

    internal void SetInformation(StringObjectDictionary values, string fieldName,
                               IArticleStyleLike articleStyle, bool isNew,
                               ISimpleLiveNameValueStorage liveOtherValues)
    {
        _liveOtherValues = liveOtherValues;
        // Edits go to the clone, so the caller's dictionary changes only when doFillToModelForOK
        // writes back to it.
        _values        = (StringObjectDictionary)values?.Clone();
        _originalValues = values;
        _fieldName     = fieldName;
        _style         = articleStyle;

        checkInitialize();

        if (isNew)
        {
            // If the style or its definitions are null, ds is null; otherwise First throws when no
            // definition's name matches the field name case-insensitively.
            var                      ds    = _style?.FieldDefinitions?.First(fd => fd.Name.EqualsNoCase(_fieldName)).Defaults;
            FlexboxAlignSelectModel model = FlexboxAlignSelectController.GetDefaults(ds);
            FlexboxAlignSelectController.PutModel(_values, _fieldName, model);
        }

        ((IModifyAware)this).IsModified = true;
        FillItemToControls();

        notifyEditControlValueChanged();
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
            {
            base.DoUpdateUI(information);

            bottomDeleteHoverButtonControl.Visible = alignFlexStartButton.Checked || alignStretchButton.Checked
            || alignCenterButton.Checked || alignFlexEndButton.Checked;
        }
    }

    #endregion

    #region Misc

    private void checkInitialize()
    {
        if (!_initialized)
        {
            // The flag is set before the first fill, so the check changes that fill makes already
            // raise the change events.
            _initialized = true;

            InitiallyFillLists();
            FillItemToControls();
            // Writes the buttons back into the model, so a stored alignment other than the four
            // known ones becomes an empty string here.
            fillToModel();
            PerformUpdateUI(null);
        }
    }

    private void fillToModel()
    {
        FlexboxAlignSelectModel model = FlexboxAlignSelectController.GetModel(_values, _fieldName);
        if (model == null)
        {
            return;
        }

        // The buttons share group index 1, so at most one is checked; the first checked one in
        // this order wins, and none checked gives an empty alignment.
        if (alignFlexStartButton.Checked)
        {
            model.Alignment = "flex-start";
        }
        else if (alignCenterButton.Checked)
        {
            model.Alignment = "center";
        }
        else if (alignFlexEndButton.Checked)
        {
            model.Alignment = "flex-end";
        }
        else if (alignStretchButton.Checked)
        {
            model.Alignment = "stretch";
        }
        else
        {
            model.Alignment = string.Empty;
        }

        FlexboxAlignSelectController.PutModel(_values, _fieldName, model);
    }

    public void GetInformation(StringObjectDictionary values, string fieldName)
    {
        doFillToModelForOK();
        // Copies to the caller's dictionary only when it is a different object, under its own
        // fieldName, which may differ from _fieldName.
        if (!ReferenceEquals(values, _values))
        {
            FlexboxAlignSelectModel model = FlexboxAlignSelectController.GetModel(_values, _fieldName);
            FlexboxAlignSelectController.PutModel(values, fieldName, model);
        }
    }

    private void doFillToModelForOK()
    {
        fillToModel();
        FlexboxAlignSelectModel model = FlexboxAlignSelectController.GetModel(_values, _fieldName);
        FlexboxAlignSelectController.PutModel(_originalValues, _fieldName, model);
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();
        FlexboxAlignSelectModel model = FlexboxAlignSelectController.GetModel(_values, _fieldName);
        SetModel(model);
        PerformUpdateUI(null);
    }

        /// <summary>
        /// Clears all four buttons first, so a null model, an empty alignment or an unknown value
        /// leaves none checked; for example, "Center" checks alignCenterButton because matching
        /// ignores case.
        /// </summary>
        public void SetModel(FlexboxAlignSelectModel model)
    {
        alignFlexStartButton.Checked = false;
        alignCenterButton.Checked    = false;
        alignFlexEndButton.Checked   = false;
        alignStretchButton.Checked   = false;
        if (!string.IsNullOrEmpty(model?.Alignment))
        {
            alignFlexStartButton.Checked = model.Alignment.EqualsNoCase("flex-start");
            alignCenterButton.Checked    = model.Alignment.EqualsNoCase("center");
            alignFlexEndButton.Checked   = model.Alignment.EqualsNoCase("flex-end");
            alignStretchButton.Checked   = model.Alignment.EqualsNoCase("stretch");
            }
        }

    #endregion

    #region ISimpleEditControl

    void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
    {
        _owner = owner;
    }

    void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
    {
    }

    bool IModifyAware.IsModified { get; set; }

    #endregion

    /// <summary>
    /// Once a mode is set, the BackColor override ignores assigned colours and always uses the
    /// mode's colour.
    /// </summary>
    public MySimpleSvgPictureColorMode ColorMode
    {
        set
        {
            _colorMode = value;
            BackColor  = value.GetBackColor();
        }
    }

    public override Color BackColor
    {
        get => _colorMode == null ? base.BackColor : _colorMode.Value.GetBackColor();
        set => base.BackColor = _colorMode == null ? value : _colorMode.Value.GetBackColor();
    }

    public void Initialize()
    {
    }

    /// <summary>
    /// Shared by all four buttons. It does not write to _values; the choice reaches the
    /// dictionaries only through GetInformation.
    /// </summary>
    private void alignFlexStartButton_CheckedChanged(object sender, EventArgs e)
    {
        if (_initialized)
        {
            notifyEditControlValueChanged();
            notifyEditControlLiveValueChanged();
            PerformUpdateUI(null);
        }
    }
    private void bottomDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e)
    {
        // Clears focus before the buttons are unchecked. Each button that changes raises the
        // change events, and the UI update then hides this delete button because none is checked.
        ActiveControl = null;

        alignFlexStartButton.Checked = false;
        alignCenterButton.Checked    = false;
        alignFlexEndButton.Checked   = false;
        alignStretchButton.Checked   = false;
        PerformUpdateUI(null);
    }
}
