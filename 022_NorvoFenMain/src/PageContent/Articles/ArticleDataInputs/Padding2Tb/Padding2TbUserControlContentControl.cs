/*
 * Edits a top and a bottom padding, each as a number in a spin edit plus a CSS unit chosen in a
 * combo box. SetInformation keeps the caller's dictionary as _originalValues and works on a clone
 * in _values; for a new item it first writes the field definition's defaults into the clone.
 * SetModel and FillItemToControls push the model into the editors. Edits are written back to the
 * clone by fillToModel, either at once or after the 200 ms changedTimer goes quiet, and each write
 * raises EditControlValueChanged. The OK button and GetInformation copy the clone's model into
 * _originalValues. The "Beide gleich" check box copies top into bottom and locks the bottom
 * editors.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Tb
{
    public partial class Padding2TbUserControlContentControl : DevExpressXtraUserControlBase, ISimpleEditControl,
        IModifyAware
    {
        private ISimpleLiveNameValueStorage _liveOtherValues;

        /// <summary>
        /// Working copy that every edit is written to; the caller's dictionary is only touched
        /// through doFillToModelForOK.
        /// </summary>
        private StringObjectDictionary _values;
        /// <summary>
        /// The caller's own dictionary, written only when OK is clicked or GetInformation runs.
        /// </summary>
        private StringObjectDictionary _originalValues;
        private string _fieldName;

        private IArticleStyleLike _style;

        private ISimpleEditControlOwner _owner;

        /// <summary>
        /// Set to isNew in SetInformation and to true after each commit; nothing in this class
        /// resets it to false later.
        /// </summary>
        bool IModifyAware.IsModified { get; set; }

        public Padding2TbUserControlContentControl()
        {
            this.InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // Unit lists are filled and the designer's default spin value of 10 is blanked, so
                // an empty field shows nothing until a model is loaded.
                this.paddingTopUnitControl.FillCssUnits(true, false);
                this.paddingBottomUnitControl.FillCssUnits(true, false);

                this.paddingTopSpinEdit.Text = null;
                this.paddingBottomSpinEdit.Text = null;

                this.paddingTopUnitControl.Text = null;
                this.paddingBottomUnitControl.Text = null;

                this.paddingTopSpinEdit.BindEnsureUnitHandler(this.paddingTopUnitControl);
                this.paddingBottomSpinEdit.BindEnsureUnitHandler(this.paddingBottomUnitControl);
            }
        }

        /// <summary>
        /// Makes checkInitialize run its one-time setup only once, however often SetInformation is
        /// called.
        /// </summary>
        private bool _initialized = false;


        /// <summary>
        /// When true, edits commit at once instead of waiting for the timer; SetModel sets it for
        /// its own writes and restores the previous value afterwards.
        /// </summary>
        private bool _noChangeTimer = false;

        /// <summary>
        /// Starts true, so value-change events raised during construction commit nothing; only
        /// FillItemToControls clears it.
        /// </summary>
        private bool _duringFill = true;

        public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

        void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Marks the owner's modification state, when an owner is set, and then raises the change
        /// event.
        /// </summary>
        private void notifyEditControlValueChanged()
        {
            this._owner?.ModificationController.MarkAsModified();

            this.EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        /// <summary>
        /// The one-time initialization fills controls from the fresh clone before any defaults are
        /// applied; the later FillItemToControls then shows the final values. First throws if no
        /// field definition matches the field name, compared case-insensitively.
        /// </summary>
        internal void SetInformation(StringObjectDictionary values, string fieldName,
            IArticleStyleLike articleStyle, bool isNew, ISimpleLiveNameValueStorage liveOtherValues)
        {
            this._liveOtherValues = liveOtherValues;
            this._values = (StringObjectDictionary)values.Clone();
            this._originalValues = values;
            this._fieldName = fieldName;
            this._style = articleStyle;
            this.checkInitialize();

            if (isNew)
            {
                Padding2TbSelectModel model = Padding2TbSelectController.GetDefaults(
                    this._style.FieldDefinitions.First(fd => fd.Name.EqualsNoCase(this._fieldName)).Defaults);

                Padding2TbSelectController.PutModel(this._values, this._fieldName, model);
            }

            ((IModifyAware)this).IsModified = isNew;
            this.FillItemToControls();
            // Only new items mark the owner as modified; existing items just raise the event so
            // listeners can refresh.
            if (isNew)
                this.notifyEditControlValueChanged();
            else
                this.EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        void ISimpleEditControl.SetItem(LayoutConfigurationItem item)

        {
            // Do nothing
        }

        public event EventHandler OKClicked;

        public event EventHandler NeedOpenDropDown;

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.doFillToModelForOK();

            this.OKClicked?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Flushes the editors first, so edits still waiting on the timer are part of the returned
        /// model.
        /// </summary>
        public Padding2TbSelectModel GetModel()
        {
            this.fillToModel();

            return Padding2TbSelectController.GetModel(this._values, this._fieldName);
        }

        public void SetModel(Padding2TbSelectModel model)
        {
            bool noChangeTimerOld = this._noChangeTimer;
            this._noChangeTimer = true;

            // Unchecked before the values are set, so writing the top values does not overwrite
            // the bottom editors through makeAllTheSame.
            this.allSameCheckEdit.Checked = false;

            var paddingTopSplitValue = Padding4SelectHelper.Split(model?.PaddingTop);
            var paddingBottomSplitValue = Padding4SelectHelper.Split(model?.PaddingBottom);

            // A null split clears both the number and the unit; a split with no number clears only
            // the spin and still applies the unit.
            if (paddingTopSplitValue != null)
            {
                if (paddingTopSplitValue.Item1 != null)
                    this.paddingTopSpinEdit.Value = paddingTopSplitValue.Item1.Value;
                else
                    this.paddingTopSpinEdit.Text = null;

                this.paddingTopUnitControl.Text = paddingTopSplitValue.Item2;

            }
            else
            {
                this.paddingTopSpinEdit.Text = null;
                this.paddingTopUnitControl.Text = null;
            }


            if (paddingBottomSplitValue != null)
            {
                if (paddingBottomSplitValue.Item1 != null)
                    this.paddingBottomSpinEdit.Value = paddingBottomSplitValue.Item1.Value;
                else
                    this.paddingBottomSpinEdit.Text = null;

                this.paddingBottomUnitControl.Text = paddingBottomSplitValue.Item2;

            }
            else
            {
                this.paddingBottomSpinEdit.Text = null;
                this.paddingBottomUnitControl.Text = null;
            }

            this._noChangeTimer = noChangeTimerOld;
        }

        private void doFillToModelForOK()
        {
            this.fillToModel();
            Padding2TbSelectModel model = Padding2TbSelectController.GetModel(this._values, this._fieldName);
            Padding2TbSelectController.PutModel(this._originalValues, this._fieldName, model);
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // Blocks commits from the value-change events that SetModel triggers, so loading a
            // model does not count as a user edit.
            this._duringFill = true;
            Padding2TbSelectModel model = Padding2TbSelectController.GetModel(this._values, this._fieldName);
            this.SetModel(model);

            PerformUpdateUI();

            this._duringFill = false;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                // The bottom editors are read-only in effect while both sides are forced equal.
                this.paddingBottomSpinEdit.Enabled = !this.allSameCheckEdit.Checked;
                this.paddingBottomUnitControl.Enabled = !this.allSameCheckEdit.Checked;

                this.topDeleteHoverButtonControl.Visible = (!string.IsNullOrEmpty(this.paddingTopSpinEdit.Text) ||
                                                            !string.IsNullOrEmpty(this.paddingTopUnitControl.Text));
                // The bottom delete button is hidden while the check box is checked, because the
                // bottom value follows the top one.
                this.bottomDeleteHoverButtonControl.Visible = (!this.allSameCheckEdit.Checked) &&
                                                              (!string.IsNullOrEmpty(this.paddingBottomSpinEdit.Text) ||
                                                               !string.IsNullOrEmpty(this.paddingBottomUnitControl.Text));
            }
        }

        private void checkInitialize()
        {
            if (!this._initialized)
            {
                this._initialized = true;

                this.InitiallyFillLists();
                this.FillItemToControls();
                // Writes the control state straight back, so the working copy holds values rebuilt
                // by BuildOne from the start.
                this.fillToModel();

                this.PerformUpdateUI();
            }
        }

        private void spinEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (!this._duringFill)
                {
                    // Only a change to the top editor is mirrored. The mirror writes to the bottom
                    // editors, whose own events come in with the bottom sender, so there is no
                    // recursion.
                    if (this.allSameCheckEdit.Checked && sender == this.paddingTopSpinEdit)
                        this.makeAllTheSame();

                    // Example: typing "1" then "2" within 200 ms restarts the timer twice, and
                    // only one commit follows, 200 ms after the last key.
                    if (this._noChangeTimer)
                        this.handleChangeTimerFinished();
                    else
                        this.startChangedTimer();
                }

                this.PerformUpdateUI();
            }
        }

        private void comboBox_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (!this._duringFill)
                {
                    if (this.allSameCheckEdit.Checked && sender == this.paddingTopUnitControl)
                        this.makeAllTheSame();

                    if (this._noChangeTimer)
                        this.handleChangeTimerFinished();
                    else
                        this.startChangedTimer();
                }

                this.PerformUpdateUI();
            }
        }

        private void allSameCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (!this._duringFill)
                {
                    // UI is updated before mirroring, so the bottom editors change their enabled
                    // state right when the box is toggled.
                    this.PerformUpdateUI();

                    if (this.allSameCheckEdit.Checked)
                        this.makeAllTheSame();

                    if (this._noChangeTimer)
                        this.handleChangeTimerFinished();
                    else
                        this.startChangedTimer();
                }

                this.PerformUpdateUI();
            }
        }

        private void makeAllTheSame()
        {
            // EditValue is copied rather than Text, so an empty top spin also empties the bottom
            // spin.
            this.paddingBottomSpinEdit.EditValue = this.paddingTopSpinEdit.EditValue;
            this.paddingBottomUnitControl.Text = this.paddingTopUnitControl.Text;
        }

        private void fillToModel()
        {
            Padding2TbSelectModel model = Padding2TbSelectController.GetModel(this._values, this._fieldName);
            // If the dictionary holds no model for this field, the edits are dropped without
            // error.
            if (model == null)
                return;

            model.PaddingTop = Padding4SelectHelper.BuildOne(this.paddingTopSpinEdit.Text, this.paddingTopSpinEdit.Value, this.paddingTopUnitControl.Text);
            model.PaddingBottom = Padding4SelectHelper.BuildOne(this.paddingBottomSpinEdit.Text, this.paddingBottomSpinEdit.Value, this.paddingBottomUnitControl.Text);

            Padding2TbSelectController.PutModel(this._values, this._fieldName, model);
        }

        private void startChangedTimer()
        {
            // Stopping before starting restarts the full interval, which gives the debounce.
            this.changedTimer.Stop();
            this.changedTimer.Start();
        }

        private void changedTimer_Tick(object sender, System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // Stopped first, so each burst of edits commits only once.
                this.changedTimer.Stop();

                this.handleChangeTimerFinished();
            }
        }

        private void handleChangeTimerFinished()
        {
            this.fillToModel();
            ((IModifyAware)this).IsModified = true;
            this.notifyEditControlValueChanged();
        }

        public void GetInformation(StringObjectDictionary values, string fieldName)
        {
            this.doFillToModelForOK();

            // When the caller passes the working dictionary itself, it already holds the model, so
            // no copy is made; otherwise the model goes under the caller's fieldName.
            if (values != this._values)
            {
                Padding2TbSelectModel model = Padding2TbSelectController.GetModel(this._values, this._fieldName);
                Padding2TbSelectController.PutModel(values, fieldName, model);
            }
        }

        private void topDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e)
        {
            // Focus is taken from the editors before their values are cleared.
            this.ActiveControl = null;

            this.paddingTopSpinEdit.Text = null;
            // Setting EditValue to null raises EditValueChanged, so the cleared value is committed
            // through spinEdit_EditValueChanged like any other edit.
            this.paddingTopSpinEdit.EditValue = null;
            this.paddingTopSpinEdit.IsModified = false;
            this.paddingTopUnitControl.Text = null;
        }

        private void bottomDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e)
        {
            this.ActiveControl = null;

            this.paddingBottomSpinEdit.Text = null;
            this.paddingBottomSpinEdit.EditValue = null;
            this.paddingBottomSpinEdit.IsModified = false;
            this.paddingBottomUnitControl.Text = null;
        }
    }
}
