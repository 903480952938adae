/*
 * Edits the left and right padding of one field in an article's value dictionary, with a number
 * box and a CSS unit combo for each side. SetInformation clones the caller's values into a working
 * copy, seeds defaults for new items and loads the model into the controls. User edits flow back
 * into the copy through fillToModel, either at once or after a 200 ms debounce timer. OK and
 * GetInformation then copy the model into the caller's dictionary. A check box mirrors the left
 * side onto the right, and _duringFill keeps control events raised while loading from counting as
 * edits.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Lr;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.Main.Tools;
using NorvoFen.Main;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Lr
{
  public class Padding2LrUserControlContentControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase, ISimpleEditControl, IModifyAware
  {
    private ISimpleLiveNameValueStorage _liveOtherValues;
    /// <summary>
    /// Working copy cloned in SetInformation. Every edit lands here first and reaches
    /// _originalValues only through doFillToModelForOK.
    /// </summary>
    private StringObjectDictionary _values;
    /// <summary>
    /// The caller's dictionary itself. Only doFillToModelForOK writes to it.
    /// </summary>
    private StringObjectDictionary _originalValues;
    private string _fieldName;

    private IArticleStyleLike _style;
    private ISimpleEditControlOwner _owner;

    private bool _initialized;
    /// <summary>
    /// Starts true so that value-change events raised by InitializeComponent and by the
    /// constructor's resets, before any data is set, only refresh the UI. The first
    /// FillItemToControls turns it off.
    /// </summary>
    private bool _duringFill = true;
    /// <summary>
    /// When true, the change handlers commit at once instead of restarting the debounce timer.
    /// SetModel sets it only for its own duration.
    /// </summary>
    private bool _noChangeTimer;

    private System.ComponentModel.IContainer components;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit allSameCheckEdit;
    private System.Windows.Forms.Timer changedTimer;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingRightUnitControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingRightSpinEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit paddingLeftUnitControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit paddingLeftSpinEdit;
    private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl leftDeleteHoverButtonControl;
    private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl rightDeleteHoverButtonControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl18;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;

    public event EventHandler<EditControlValueChangedEventArgs>
      EditControlValueChanged;

    /// <summary>
    /// Fills both unit lists and blanks all four editors, so the control opens empty until
    /// SetInformation loads a model. Each spin box is also bound to its unit combo. All of this is
    /// skipped in the designer.
    /// </summary>
    public Padding2LrUserControlContentControl()
    {
      this.InitializeComponent();

      if (!DesignModeHelper.IsDesignMode)
      {
        CssComboBoxUnitHelper.FillCssUnits(paddingLeftUnitControl, true, false);
        CssComboBoxUnitHelper.FillCssUnits(paddingRightUnitControl, true, false);
        paddingLeftSpinEdit.Text = null;
        paddingRightSpinEdit.Text = null;
        paddingLeftUnitControl.Text = null;
        paddingRightUnitControl.Text = null;

        CssComboBoxUnitHelper.BindEnsureUnitHandler(
          paddingLeftSpinEdit, paddingLeftUnitControl);
        CssComboBoxUnitHelper.BindEnsureUnitHandler(
          paddingRightSpinEdit, paddingRightUnitControl);
      }
    }

    bool IModifyAware.IsModified { get; set; }

    void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
    {
      _owner = owner;
    }

    /// <summary>
    /// Flags the owner's modification controller, if SetOwner supplied an owner, and then raises
    /// EditControlValueChanged.
    /// </summary>
    private void notifyEditControlValueChanged()
    {
      if (_owner != null)
      {
        _owner.ModificationController.MarkAsModified(false);
      }

      var handler = EditControlValueChanged;
      if (handler != null)
      {
        handler(this, new EditControlValueChangedEventArgs());
      }
    }

    /// <summary>
    /// The order matters here: _values must be cloned before checkInitialize, because its fill and
    /// fillToModel read from _values.
    /// </summary>
    internal void SetInformation(
      StringObjectDictionary values, string fieldName,
      IArticleStyleLike articleStyle, bool isNew,
      ISimpleLiveNameValueStorage liveOtherValues)
    {
      _liveOtherValues = liveOtherValues;

      // Edits go to a clone, so the caller's dictionary stays unchanged until OK or
      // GetInformation.
      _values = (StringObjectDictionary)values.Clone();
      _originalValues = values;
      _fieldName = fieldName;
      _style = articleStyle;

      // Runs its body only on the first call. Later calls are refreshed by the FillItemToControls
      // below.
      this.checkInitialize();

      if (isNew)
      {
        // First throws if the style has no field definition whose name matches _fieldName,
        // ignoring case.
        var fieldDefinition = _style.FieldDefinitions
          .First(fd => fd.Name.EqualsNoCase(
            _fieldName));

        var defaultValue =
          fieldDefinition.Defaults;

        var model =
          Padding2LrSelectController.GetDefaults(defaultValue);
        Padding2LrSelectController.PutModel(
          _values, _fieldName, model);
      }

      ((IModifyAware)this).IsModified = isNew;

      // _duringFill is true inside this fill, so loading the controls does not start the timer.
      this.FillItemToControls();
      // A new item flags the owner as modified. An existing item only raises the event, so the
      // owner's modification state is left alone.
      if (isNew)
        this.notifyEditControlValueChanged();
      else
        EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
    {
    }

    public event EventHandler
      OKClicked;

    public event EventHandler
      NeedOpenDropDown;

    /// <summary>
    /// Commits the model into the caller's dictionary before raising OKClicked, so handlers see the
    /// final values.
    /// </summary>
    private void buttonOK_Click(
      object sender, EventArgs e)
    {
      this.doFillToModelForOK();

      var handler = this.OKClicked;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Reads the controls first, so the result includes edits still waiting on the timer.
    /// </summary>
    public Padding2LrSelectModel GetModel()
    {
      fillToModel();
      return Padding2LrSelectController.GetModel(
        _values, _fieldName);
    }

    /// <summary>
    /// _noChangeTimer is forced on while loading, so any handler that runs outside a fill commits
    /// synchronously. The saved value is restored at the end.
    /// </summary>
    public void SetModel(Padding2LrSelectModel model)
    {
      bool wasNoChangeTimer = _noChangeTimer;
      _noChangeTimer = true;

      // Unchecked first so that loading the right side is not overwritten by makeAllTheSame.
      // Outside a fill, unchecking here itself triggers a commit.
      allSameCheckEdit.Checked = false;

      // A null model passes null to Split. When Split returns null, both editors of that side are
      // blanked. Item1 is the optional number and Item2 the unit text.
      var splitLeft = Padding4SelectHelper.Split(
        model?.PaddingLeft);
      var splitRight = Padding4SelectHelper.Split(
        model?.PaddingRight);

      if (splitLeft != null)
      {
        if (splitLeft.Item1.HasValue)
        {
          paddingLeftSpinEdit.Value =
            splitLeft.Item1.Value;
        }
        else
        {
          paddingLeftSpinEdit.Text = null;
        }

        paddingLeftUnitControl.Text = splitLeft.Item2;
      }
      else
      {
        paddingLeftSpinEdit.Text = null;
        paddingLeftUnitControl.Text = null;
      }

      if (splitRight != null)
      {
        if (splitRight.Item1.HasValue)
        {
          paddingRightSpinEdit.Value =
            splitRight.Item1.Value;
        }
        else
        {
          paddingRightSpinEdit.Text = null;
        }

        paddingRightUnitControl.Text = splitRight.Item2;
      }
      else
      {
        paddingRightSpinEdit.Text = null;
        paddingRightUnitControl.Text = null;
      }

      _noChangeTimer = wasNoChangeTimer;
    }

    /// <summary>
    /// Refreshes the working copy from the controls, then copies that model into _originalValues
    /// under the same field name.
    /// </summary>
    private void doFillToModelForOK()
    {
      this.fillToModel();

      Padding2LrSelectModel model =
        Padding2LrSelectController.GetModel(
        _values,
        _fieldName);

      Padding2LrSelectController.PutModel(
        _originalValues,
        _fieldName,
        model);
    }

    /// <summary>
    /// Wraps SetModel in _duringFill, so the value-change handlers only refresh the UI and do not
    /// commit.
    /// </summary>
    public override void FillItemToControls()
    {
      base.FillItemToControls();

      _duringFill = true;

      var model = Padding2LrSelectController.GetModel(
        _values,
        _fieldName);
      this.SetModel(model);

      this.PerformUpdateUI(null);

      _duringFill = false;
    }

    /// <summary>
    /// While the check box is checked, the right editors are disabled and both delete buttons are
    /// hidden. Otherwise a side's delete button shows when its number text or unit text is
    /// non-empty. For example, left = "10" with no unit shows the left button.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
      if (information.CanDoUpdateUI(this.UuiController))
      {
        base.DoUpdateUI(information);

        var enableControls = !allSameCheckEdit.Checked;

        paddingRightSpinEdit.Enabled = enableControls;
        paddingRightUnitControl.Enabled = enableControls;

        leftDeleteHoverButtonControl.Visible = enableControls &&
          (!string.IsNullOrEmpty(paddingLeftSpinEdit.Text) ||
           !string.IsNullOrEmpty(paddingLeftUnitControl.Text));
        rightDeleteHoverButtonControl.Visible = enableControls &&
          (!string.IsNullOrEmpty(paddingRightSpinEdit.Text) ||
           !string.IsNullOrEmpty(paddingRightUnitControl.Text));
      }
    }

    /// <summary>
    /// The flag is set before the calls, so re-entry during the fill cannot run this body twice.
    /// fillToModel then writes the working copy back in the form the controls hold.
    /// </summary>
    private void checkInitialize()
    {
      if (!_initialized)
      {
        _initialized = true;

        this.InitiallyFillLists();
        this.FillItemToControls();
        this.fillToModel();

        this.PerformUpdateUI(null);
      }
    }

    /// <summary>
    /// Outside a fill, only a change to the left box is mirrored in all-same mode. The right-side
    /// change that makeAllTheSame causes comes back through here with the right box as sender, so
    /// it does not recurse. It only restarts the timer.
    /// </summary>
    private void spinEdit_EditValueChanged(object sender, EventArgs e)
    {
      if (DesignModeHelper.IsDesignMode == false)
      {
        if (!_duringFill)
        {
          if (allSameCheckEdit.Checked &&
            sender == paddingLeftSpinEdit)
          {
            this.makeAllTheSame();
          }

          if (_noChangeTimer)
          {
            this.handleChangeTimerFinished();
          }
          else
          {
            startChangedTimer();
          }
        }
        this.PerformUpdateUI(null);
      }
    }

    private void comboBox_EditValueChanged(object sender, EventArgs e)
    {
      if (DesignModeHelper.IsDesignMode == false)
      {
        if (!_duringFill)
        {
          if (allSameCheckEdit.Checked &&
            sender == paddingLeftUnitControl)
          {
            this.makeAllTheSame();
          }

          if (_noChangeTimer)
          {
            this.handleChangeTimerFinished();
          }
          else
          {
            startChangedTimer();
          }
        }
        this.PerformUpdateUI(null);
      }
    }

    /// <summary>
    /// Checking copies the left side to the right at once. Unchecking leaves the right values as
    /// they are and only re-enables the right editors.
    /// </summary>
    private void allSameCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      if (DesignModeHelper.IsDesignMode == false)
      {
        if (!_duringFill)
        {
          this.PerformUpdateUI(null);

          if (allSameCheckEdit.Checked)
          {
            this.makeAllTheSame();
          }

          if (_noChangeTimer)
          {
            this.handleChangeTimerFinished();
          }
          else
          {
            startChangedTimer();
          }
        }
        this.PerformUpdateUI(null);
      }
    }

    /// <summary>
    /// Copies EditValue rather than Text for the number, so a null left value also clears the right
    /// box.
    /// </summary>
    private void makeAllTheSame()
    {
      paddingRightSpinEdit.EditValue = paddingLeftSpinEdit.EditValue;
      paddingRightUnitControl.Text = paddingLeftUnitControl.Text;
    }

    /// <summary>
    /// Returns without writing when _values holds no model for _fieldName. BuildOne receives both
    /// the raw text and Value for each side.
    /// </summary>
    private void fillToModel()
    {
      Padding2LrSelectModel model = Padding2LrSelectController.GetModel(
        _values,
        _fieldName);

      if (model == null)
      {
        return;
      }

      model.PaddingLeft = Padding4SelectHelper.BuildOne(
        paddingLeftSpinEdit.Text,
        paddingLeftSpinEdit.Value,
        paddingLeftUnitControl.Text);

      model.PaddingRight = Padding4SelectHelper.BuildOne(
        paddingRightSpinEdit.Text,
        paddingRightSpinEdit.Value,
        paddingRightUnitControl.Text);

      Padding2LrSelectController.PutModel(
        _values,
        _fieldName,
        model);
    }

    /// <summary>
    /// Stop followed by Start restarts the 200 ms interval. A burst of edits therefore commits
    /// once, 200 ms after the last edit.
    /// </summary>
    private void startChangedTimer()
    {
      changedTimer.Stop();
      changedTimer.Start();
    }

    /// <summary>
    /// Stopping first makes each burst fire only one tick.
    /// </summary>
    private void changedTimer_Tick(object sender, EventArgs e)
    {
      if (DesignModeHelper.IsDesignMode == false)
      {
        changedTimer.Stop();
        this.handleChangeTimerFinished();
      }
    }

    /// <summary>
    /// Every committed edit marks this control modified and notifies the owner, even if the values
    /// end up the same as before.
    /// </summary>
    private void handleChangeTimerFinished()
    {
      this.fillToModel();
      ((IModifyAware)this).IsModified = true;
      this.notifyEditControlValueChanged();
    }

    /// <summary>
    /// Always writes into _originalValues first. If the caller passes a different dictionary than
    /// the working copy, the model is also stored there under the caller's fieldName, which may
    /// differ from _fieldName.
    /// </summary>
    public void GetInformation(
      StringObjectDictionary values,
      string fieldName)
    {
      this.doFillToModelForOK();

      if (!object.ReferenceEquals(
        values, _values))
      {
        var model = Padding2LrSelectController.GetModel(
          _values, _fieldName);

        Padding2LrSelectController.PutModel(
          values, fieldName, model);
      }
    }

    /// <summary>
    /// Clears focus, then blanks the right number's text and value and its unit. The resulting
    /// change events go through the normal handlers and commit.
    /// </summary>
    private void rightDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e)
    {
      this.ActiveControl = null;

      paddingRightSpinEdit.Text = null;
      paddingRightSpinEdit.EditValue = null;
      paddingRightSpinEdit.IsModified = false;
      paddingRightUnitControl.Text = null;
    }

    /// <summary>
    /// Same as the right-side delete, applied to the left pair. In all-same mode, the left pair's
    /// change handlers then mirror the clearing onto the right.
    /// </summary>
    private void leftDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e)
    {
      this.ActiveControl = null;

      paddingLeftSpinEdit.Text = null;
      paddingLeftSpinEdit.EditValue = null;
      paddingLeftSpinEdit.IsModified = false;
      paddingLeftUnitControl.Text = null;
    }

    /// <summary>
    /// Disposes the designer container, which owns changedTimer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The spin boxes allow null input and use a two-decimal mask over a range of
    /// −1000 to 1000. The debounce timer interval is 200 ms, and each editor is wired to the shared
    /// handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.allSameCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
      this.changedTimer = new System.Windows.Forms.Timer(this.components);
      this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      this.paddingRightUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
      this.paddingRightSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
      this.paddingLeftUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
      this.paddingLeftSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
      this.leftDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
      this.rightDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
      this.labelControl18 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.allSameCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingRightUnitControl.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingRightSpinEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingRightSpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingLeftUnitControl.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingLeftSpinEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingLeftSpinEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
      this.myNormalTablePanel2.SuspendLayout();
      this.SuspendLayout();
      //
      // allSameCheckEdit
      //
      this.myNormalTablePanel2.SetColumn(this.allSameCheckEdit, 0);
      this.allSameCheckEdit.Location = new System.Drawing.Point(0, 6);
      this.allSameCheckEdit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.allSameCheckEdit.Name = "allSameCheckEdit";
      this.allSameCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.allSameCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.allSameCheckEdit.Properties.Appearance.Options.UseFont = true;
      this.allSameCheckEdit.Properties.Appearance.Options.UseForeColor = true;
      this.allSameCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.allSameCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.allSameCheckEdit.Properties.AutoWidth = true;
      this.allSameCheckEdit.Properties.Caption = "Beide gleich";
      this.myNormalTablePanel2.SetRow(this.allSameCheckEdit, 0);
      this.allSameCheckEdit.Size = new System.Drawing.Size(94, 17);
      this.allSameCheckEdit.TabIndex = 9;
      this.allSameCheckEdit.CheckedChanged += new System.EventHandler(this.allSameCheckEdit_CheckedChanged);
      //
      // changedTimer
      //
      this.changedTimer.Interval = 200;
      this.changedTimer.Tick += new System.EventHandler(this.changedTimer_Tick);
      //
      // CmdOK
      //
      this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.CmdOK.Appearance.Options.UseFont = true;
      this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
      this.myNormalTablePanel2.SetColumn(this.CmdOK, 1);
      this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.CmdOK.Location = new System.Drawing.Point(311, 0);
      this.CmdOK.Margin = new System.Windows.Forms.Padding(0);
      this.CmdOK.Name = "CmdOK";
      this.myNormalTablePanel2.SetRow(this.CmdOK, 0);
      this.CmdOK.Size = new System.Drawing.Size(83, 26);
      this.CmdOK.TabIndex = 8;
      this.CmdOK.Text = "OK";
      this.CmdOK.WantDrawFocusRectangle = true;
      this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
      //
      // paddingRightUnitControl
      //
      this.myNormalTablePanel1.SetColumn(this.paddingRightUnitControl, 4);
      this.paddingRightUnitControl.DisplayMember = null;
      this.paddingRightUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.paddingRightUnitControl.Location = new System.Drawing.Point(324, 20);
      this.paddingRightUnitControl.Margin = new System.Windows.Forms.Padding(0);
      this.paddingRightUnitControl.MaxWidth = 0;
      this.paddingRightUnitControl.MinWidth = 0;
      this.paddingRightUnitControl.Name = "paddingRightUnitControl";
      this.paddingRightUnitControl.Properties.AllowFocused = false;
      this.paddingRightUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.paddingRightUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.paddingRightUnitControl.Properties.Appearance.Options.UseFont = true;
      this.paddingRightUnitControl.Properties.Appearance.Options.UseForeColor = true;
      this.paddingRightUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.paddingRightUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.paddingRightUnitControl.Properties.AutoHeight = false;
      this.paddingRightUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.paddingRightUnitControl.Properties.DropDownRows = 20;
      this.paddingRightUnitControl.Properties.NullValuePrompt = null;
      this.paddingRightUnitControl.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue)
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
      this.paddingRightUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.myNormalTablePanel1.SetRow(this.paddingRightUnitControl, 1);
      this.paddingRightUnitControl.Size = new System.Drawing.Size(70, 30);
      this.paddingRightUnitControl.TabIndex = 6;
      this.paddingRightUnitControl.EditValueChanged += new System.EventHandler(this.comboBox_EditValueChanged);
      //
      // paddingRightSpinEdit
      //
      this.myNormalTablePanel1.SetColumn(this.paddingRightSpinEdit, 3);
      this.paddingRightSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
      this.paddingRightSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.paddingRightSpinEdit.Location = new System.Drawing.Point(245, 20);
      this.paddingRightSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.paddingRightSpinEdit.MaxWidth = 0;
      this.paddingRightSpinEdit.MinWidth = 0;
      this.paddingRightSpinEdit.Name = "paddingRightSpinEdit";
      this.paddingRightSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.paddingRightSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.paddingRightSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.paddingRightSpinEdit.Properties.Appearance.Options.UseFont = true;
      this.paddingRightSpinEdit.Properties.Appearance.Options.UseForeColor = true;
      this.paddingRightSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.paddingRightSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.paddingRightSpinEdit.Properties.AutoHeight = false;
      this.paddingRightSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
      this.paddingRightSpinEdit.Properties.Mask.EditMask = "f2";
      this.paddingRightSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.paddingRightSpinEdit.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
      this.myNormalTablePanel1.SetRow(this.paddingRightSpinEdit, 1);
      this.paddingRightSpinEdit.Size = new System.Drawing.Size(76, 30);
      this.paddingRightSpinEdit.TabIndex = 5;
      this.paddingRightSpinEdit.EditValueChanged += new System.EventHandler(this.spinEdit_EditValueChanged);
      //
      // paddingLeftUnitControl
      //
      this.myNormalTablePanel1.SetColumn(this.paddingLeftUnitControl, 1);
      this.paddingLeftUnitControl.DisplayMember = null;
      this.paddingLeftUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.paddingLeftUnitControl.Location = new System.Drawing.Point(79, 20);
      this.paddingLeftUnitControl.Margin = new System.Windows.Forms.Padding(0);
      this.paddingLeftUnitControl.MaxWidth = 0;
      this.paddingLeftUnitControl.MinWidth = 0;
      this.paddingLeftUnitControl.Name = "paddingLeftUnitControl";
      this.paddingLeftUnitControl.Properties.AllowFocused = false;
      this.paddingLeftUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.paddingLeftUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.paddingLeftUnitControl.Properties.Appearance.Options.UseFont = true;
      this.paddingLeftUnitControl.Properties.Appearance.Options.UseForeColor = true;
      this.paddingLeftUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.paddingLeftUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.paddingLeftUnitControl.Properties.AutoHeight = false;
      this.paddingLeftUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.paddingLeftUnitControl.Properties.DropDownRows = 20;
      this.paddingLeftUnitControl.Properties.NullValuePrompt = null;
      this.paddingLeftUnitControl.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue)
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
      this.paddingLeftUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.myNormalTablePanel1.SetRow(this.paddingLeftUnitControl, 1);
      this.paddingLeftUnitControl.Size = new System.Drawing.Size(70, 30);
      this.paddingLeftUnitControl.TabIndex = 2;
      this.paddingLeftUnitControl.EditValueChanged += new System.EventHandler(this.comboBox_EditValueChanged);
      //
      // paddingLeftSpinEdit
      //
      this.myNormalTablePanel1.SetColumn(this.paddingLeftSpinEdit, 0);
      this.paddingLeftSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
      this.paddingLeftSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.paddingLeftSpinEdit.Location = new System.Drawing.Point(0, 20);
      this.paddingLeftSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.paddingLeftSpinEdit.MaxWidth = 0;
      this.paddingLeftSpinEdit.MinWidth = 0;
      this.paddingLeftSpinEdit.Name = "paddingLeftSpinEdit";
      this.paddingLeftSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.paddingLeftSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.paddingLeftSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.paddingLeftSpinEdit.Properties.Appearance.Options.UseFont = true;
      this.paddingLeftSpinEdit.Properties.Appearance.Options.UseForeColor = true;
      this.paddingLeftSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.paddingLeftSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.paddingLeftSpinEdit.Properties.AutoHeight = false;
      this.paddingLeftSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
      this.paddingLeftSpinEdit.Properties.Mask.EditMask = "f2";
      this.paddingLeftSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.paddingLeftSpinEdit.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
      this.myNormalTablePanel1.SetRow(this.paddingLeftSpinEdit, 1);
      this.paddingLeftSpinEdit.Size = new System.Drawing.Size(76, 30);
      this.paddingLeftSpinEdit.TabIndex = 1;
      this.paddingLeftSpinEdit.EditValueChanged += new System.EventHandler(this.spinEdit_EditValueChanged);
      //
      // leftDeleteHoverButtonControl
      //
      this.leftDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
      this.leftDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
      this.leftDeleteHoverButtonControl.Location = new System.Drawing.Point(167, 48);
      this.leftDeleteHoverButtonControl.Name = "leftDeleteHoverButtonControl";
      this.leftDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
      this.leftDeleteHoverButtonControl.TabIndex = 3;
      this.leftDeleteHoverButtonControl.TabStop = false;
      this.leftDeleteHoverButtonControl.ToolTipText = "Wert löschen";
      this.leftDeleteHoverButtonControl.DeleteClick += new System.EventHandler(this.leftDeleteHoverButtonControl_DeleteClick);
      //
      // rightDeleteHoverButtonControl
      //
      this.rightDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
      this.rightDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
      this.rightDeleteHoverButtonControl.Location = new System.Drawing.Point(391, 48);
      this.rightDeleteHoverButtonControl.Name = "rightDeleteHoverButtonControl";
      this.rightDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
      this.rightDeleteHoverButtonControl.TabIndex = 7;
      this.rightDeleteHoverButtonControl.TabStop = false;
      this.rightDeleteHoverButtonControl.ToolTipText = "Wert löschen";
      this.rightDeleteHoverButtonControl.DeleteClick += new System.EventHandler(this.rightDeleteHoverButtonControl_DeleteClick);
      //
      // labelControl18
      //
      this.labelControl18.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.labelControl18.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.labelControl18.Appearance.Options.UseFont = true;
      this.labelControl18.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.labelControl18, 0);
      this.labelControl18.IsGrayed = false;
      this.labelControl18.Location = new System.Drawing.Point(0, 0);
      this.labelControl18.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
      this.labelControl18.Name = "labelControl18";
      this.myNormalTablePanel1.SetRow(this.labelControl18, 0);
      this.labelControl18.Size = new System.Drawing.Size(31, 17);
      this.labelControl18.TabIndex = 0;
      this.labelControl18.Text = "Links:";
      //
      // myLabelControl1
      //
      this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl1.Appearance.Options.UseFont = true;
      this.myLabelControl1.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 3);
      this.myLabelControl1.IsGrayed = false;
      this.myLabelControl1.Location = new System.Drawing.Point(245, 0);
      this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
      this.myLabelControl1.Name = "myLabelControl1";
      this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
      this.myLabelControl1.Size = new System.Drawing.Size(41, 17);
      this.myLabelControl1.TabIndex = 4;
      this.myLabelControl1.Text = "Rechts:";
      //
      // myNormalTablePanel1
      //
      this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
      this.myNormalTablePanel1.Controls.Add(this.myNormalTablePanel2);
      this.myNormalTablePanel1.Controls.Add(this.paddingLeftSpinEdit);
      this.myNormalTablePanel1.Controls.Add(this.paddingLeftUnitControl);
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
      this.myNormalTablePanel1.Controls.Add(this.paddingRightSpinEdit);
      this.myNormalTablePanel1.Controls.Add(this.labelControl18);
      this.myNormalTablePanel1.Controls.Add(this.paddingRightUnitControl);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(16, 16);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(394, 110);
      this.myNormalTablePanel1.TabIndex = 12;
      //
      // myNormalTablePanel2
      //
      this.myNormalTablePanel2.AutoSize = false;
      this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel1.SetColumn(this.myNormalTablePanel2, 0);
      this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 83F)});
      this.myNormalTablePanel1.SetColumnSpan(this.myNormalTablePanel2, 5);
      this.myNormalTablePanel2.Controls.Add(this.CmdOK);
      this.myNormalTablePanel2.Controls.Add(this.allSameCheckEdit);
      this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.myNormalTablePanel2.Location = new System.Drawing.Point(0, 84);
      this.myNormalTablePanel2.Name = "myNormalTablePanel2";
      this.myNormalTablePanel1.SetRow(this.myNormalTablePanel2, 4);
      this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel2.Size = new System.Drawing.Size(394, 26);
      this.myNormalTablePanel2.TabIndex = 13;
      //
      // Padding2LrUserControlContentControl
      //
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.myNormalTablePanel1);
      this.Controls.Add(this.rightDeleteHoverButtonControl);
      this.Controls.Add(this.leftDeleteHoverButtonControl);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.MinimumSize = new System.Drawing.Size(424, 142);
      this.Name = "Padding2LrUserControlContentControl";
      this.Padding = new System.Windows.Forms.Padding(16);
      this.Size = new System.Drawing.Size(426, 142);
      ((System.ComponentModel.ISupportInitialize)(this.allSameCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingRightUnitControl.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingRightSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingRightSpinEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingLeftUnitControl.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingLeftSpinEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.paddingLeftSpinEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
      this.myNormalTablePanel2.ResumeLayout(false);
      this.myNormalTablePanel2.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
