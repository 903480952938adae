/*
 * A four-sided padding editor (top, right, bottom, left), each side a numeric spin editor paired
 * with a unit combo box, bound to one field of a value dictionary. SetInformation clones the
 * caller's dictionary into a working copy, runs a one-time initialization and loads the field's
 * model into the editors through FillItemToControls and SetModel. User edits restart a short
 * timer, and each tick writes the editors back into the working copy, marks the control modified
 * and notifies the owner. Only OK, or an explicit GetInformation call, copies the working model
 * back into the original dictionary.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.MiscRuntimeHelpers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.MarginBorder;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4 {
    public partial class Padding4UserControlContentControl : DevExpressXtraUserControlBase,
                                                              ISimpleEditControl,
                                                              IModifyAware {
        /// <summary>
        /// Working copy that all edits go into; _originalValues is the caller's dictionary, written
        /// only by doFillToModelForOK.
        /// </summary>
        private ISimpleLiveNameValueStorage _liveOtherValues;
        private StringObjectDictionary _values;
        private StringObjectDictionary _originalValues;
        private string _fieldName;
        private IArticleStyleLike _style;
        private ISimpleEditControlOwner _owner;

        /// <summary>
        /// _duringFill starts true, so value-change events raised while the constructor and the
        /// first fill run are not treated as user edits. _noChangeTimer makes change handling run
        /// at once instead of through the timer.
        /// </summary>
        private bool _initialized, _noChangeTimer, _duringFill = true;

        public Padding4UserControlContentControl() {
            InitializeComponent();
            // At design time the unit lists and handler bindings are skipped, so the designer
            // shows the editors with their designer defaults.
            if (!DesignModeHelper.IsDesignMode) {
                CssComboBoxUnitHelper.FillCssUnits(paddingLeftUnitControl, true, false);
                CssComboBoxUnitHelper.FillCssUnits(paddingTopUnitControl, true, false);
                CssComboBoxUnitHelper.FillCssUnits(paddingRightUnitControl, true, false);
                CssComboBoxUnitHelper.FillCssUnits(paddingBottomUnitControl, true, false);

                // Clears the designer's default value of 10 so each side starts blank until a
                // model is loaded.
                paddingLeftSpinEdit.Text = null;
                paddingTopSpinEdit.Text = null;
                paddingRightSpinEdit.Text = null;
                paddingBottomSpinEdit.Text = null;

                paddingLeftUnitControl.Text = null;
                paddingTopUnitControl.Text = null;
                paddingRightUnitControl.Text = null;
                paddingBottomUnitControl.Text = null;

                CssComboBoxUnitHelper.BindEnsureUnitHandler(paddingLeftSpinEdit, paddingLeftUnitControl);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(paddingRightSpinEdit, paddingRightUnitControl);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(paddingTopSpinEdit, paddingTopUnitControl);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(paddingBottomSpinEdit, paddingBottomUnitControl);
            }
        }

        bool IModifyAware.IsModified { get; set; }

        #region ISimpleEditControl Members

        public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

        /// <summary>
        /// The owner is optional; without it, notifications still raise EditControlValueChanged but
        /// mark nothing modified on an owner.
        /// </summary>
        void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner) {
            this._owner = owner;
        }

        private void notifyEditControlValueChanged() {
            if (this._owner != null)
                this._owner.ModificationController.MarkAsModified(false);
            this.EditControlValueChanged?.Invoke(
                this,
                new EditControlValueChangedEventArgs());
        }

        /// <summary>
        /// Entry point before use: values must not be null, because it is cloned at once.
        /// </summary>
        internal void SetInformation(
            StringObjectDictionary values,
            string fieldName,
            IArticleStyleLike articleStyle,
            bool isNew,
            ISimpleLiveNameValueStorage liveOtherValues) {

            this._liveOtherValues = liveOtherValues;

            // Edits go to the clone, so cancelling leaves the caller's dictionary untouched until
            // OK or GetInformation.
            this._values = (StringObjectDictionary)values.Clone();
            this._originalValues = values;
            this._fieldName = fieldName;
            this._style = articleStyle;
            // Runs before the defaults are written so the one-time setup fills from the unchanged
            // values.
            checkInitialize();

            if (isNew) {
                // Defaults come from the style's field definition whose name matches
                // case-insensitively; First throws if no definition matches.
                var model = Padding4SelectController.GetDefaults(
                    this._style.FieldDefinitions.First(
                        fd => fd.Name.EqualsNoCase(this._fieldName)).Defaults);
                Padding4SelectController.PutModel(this._values, this._fieldName, model);
            }

            ((IModifyAware)this).IsModified = isNew;
            FillItemToControls();

            // A new item marks the owner modified; an existing one only raises the event so
            // listeners refresh without a modification mark.
            if (isNew)
                this.notifyEditControlValueChanged();
            else
                this.EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        void ISimpleEditControl.SetItem(LayoutConfigurationItem item) { }

        #endregion

        public event EventHandler OKClicked;
        public event EventHandler NeedOpenDropDown;

        /// <summary>
        /// Commits the edits to the original dictionary before raising OKClicked, so handlers
        /// already see the committed values.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            doFillToModelForOK();

            this.OKClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Flushes the editors into the working copy first, so the returned model reflects what is
        /// on screen even if the timer has not fired.
        /// </summary>
        public Padding4SelectModel GetModel() {
            fillToModel();
            return Padding4SelectController.GetModel(_values, _fieldName);
        }

        /// <summary>
        /// While it runs, any change event that is handled at all is applied at once rather than
        /// through the timer; the previous flag is restored afterwards so nested calls keep the
        /// caller's mode.
        /// </summary>
        public void SetModel(Padding4SelectModel model) {
            var saveNoChangeTimer = _noChangeTimer;
            _noChangeTimer = true;

            // Unchecked first so the side editors are enabled and the top value is not copied over
            // the incoming sides.
            allSameCheckEdit.Checked = false;
            // A null model gives four null splits, which clear every editor.
            var left = Padding4SelectHelper.Split(model?.PaddingLeft);
            var right = Padding4SelectHelper.Split(model?.PaddingRight);
            var top = Padding4SelectHelper.Split(model?.PaddingTop);
            var bottom = Padding4SelectHelper.Split(model?.PaddingBottom);
            // A null split clears both editors; a split with no number still sets the unit text.
            if (left != null) {
                if (left.Item1 != null) {
                    this.paddingLeftSpinEdit.Value = (decimal)left.Item1;
                } else {
                    this.paddingLeftSpinEdit.Text = null;
                }
                this.paddingLeftUnitControl.Text = left.Item2;
            } else {
                this.paddingLeftSpinEdit.Text = null;
                this.paddingLeftUnitControl.Text = null;
            }
            if (top != null) {
                if (top.Item1 != null) {
                    this.paddingTopSpinEdit.Value = (decimal)top.Item1;
                } else {
                    this.paddingTopSpinEdit.Text = null;
                }
                this.paddingTopUnitControl.Text = top.Item2;
            } else {
                this.paddingTopSpinEdit.Text = null;
                this.paddingTopUnitControl.Text = null;
            }
            if (right != null) {
                if (right.Item1 != null) {
                    this.paddingRightSpinEdit.Value = (decimal)right.Item1;
                } else {
                    this.paddingRightSpinEdit.Text = null;
                }
                this.paddingRightUnitControl.Text = right.Item2;
            } else {
                this.paddingRightSpinEdit.Text = null;
                this.paddingRightUnitControl.Text = null;
            }
            if (bottom != null) {
                if (bottom.Item1 != null) {
                    this.paddingBottomSpinEdit.Value = (decimal)bottom.Item1;
                } else {
                    this.paddingBottomSpinEdit.Text = null;
                }
                this.paddingBottomUnitControl.Text = bottom.Item2;
            } else {
                this.paddingBottomSpinEdit.Text = null;
                this.paddingBottomUnitControl.Text = null;
            }

            _noChangeTimer = saveNoChangeTimer;
        }

        /// <summary>
        /// Reads the model back from the working copy after flushing, then stores it in the
        /// original dictionary under the same field name.
        /// </summary>
        private void doFillToModelForOK() {
            fillToModel();

            var model = Padding4SelectController.GetModel(_values, _fieldName);
            Padding4SelectController.PutModel(
                this._originalValues,
                this._fieldName,
                model);
        }

        public override void FillItemToControls() {
            base.FillItemToControls();

            // The flag keeps the editor events raised by SetModel from restarting the timer or
            // marking the control modified.
            _duringFill = true;
            var model = Padding4SelectController.GetModel(_values, _fieldName);
            SetModel(model);
            PerformUpdateUI(null);
            _duringFill = false;
        }

        /// <summary>
        /// While "all same" is checked, only the top editors stay enabled, because makeAllTheSame
        /// copies them to the other sides.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information) {
            if (information.CanDoUpdateUI(this.UuiController)) {
                base.DoUpdateUI(information);
                var enabled = !allSameCheckEdit.Checked;
                paddingLeftSpinEdit.Enabled = enabled;
                paddingLeftUnitControl.Enabled = enabled;
                paddingRightSpinEdit.Enabled = enabled;
                paddingRightUnitControl.Enabled = enabled;
                paddingBottomSpinEdit.Enabled = enabled;
                paddingBottomUnitControl.Enabled = enabled;

                // The top delete button ignores the enabled state because the top side stays
                // editable in "all same" mode; the others show only when their side is enabled and
                // has a value or unit.
                this.topDeleteHoverButtonControl.Visible = !string.IsNullOrEmpty(this.paddingTopSpinEdit.Text) || !string.IsNullOrEmpty(this.paddingTopUnitControl.Text);
                this.leftDeleteHoverButtonControl.Visible = enabled && (!string.IsNullOrEmpty(this.paddingLeftSpinEdit.Text) || !string.IsNullOrEmpty(this.paddingLeftUnitControl.Text));
                this.rightDeleteHoverButtonControl.Visible = enabled && (!string.IsNullOrEmpty(this.paddingRightSpinEdit.Text) || !string.IsNullOrEmpty(this.paddingRightUnitControl.Text));
                this.bottomDeleteHoverButtonControl.Visible = enabled && (!string.IsNullOrEmpty(this.paddingBottomSpinEdit.Text) || !string.IsNullOrEmpty(this.paddingBottomUnitControl.Text));
            }
        }

        /// <summary>
        /// Runs its body once per instance; later SetInformation calls skip it and rely on the fill
        /// in SetInformation.
        /// </summary>
        private void checkInitialize() {
            if (!_initialized) {
                _initialized = true;

                this.InitiallyFillLists();

                this.FillItemToControls();
                // Writes the freshly loaded editor state back into the working copy.
                fillToModel();
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Shared by all four spin editors. Only a top change re-propagates in "all same" mode; the
        /// copies made by makeAllTheSame come from other editors, so they do not trigger it again.
        /// </summary>
        private void spinEdit_EditValueChanged(object sender, EventArgs e) {
            if (!DesignModeHelper.IsDesignMode) {
                if (!_duringFill) {
                    if (allSameCheckEdit.Checked && sender == this.paddingTopSpinEdit) {
                        this.makeAllTheSame();
                    }
                    if (_noChangeTimer) {
                        handleChangeTimerFinished();
                    } else {
                        startChangedTimer();
                    }
                }
                // The UI refresh runs even during a fill so delete buttons and enabled states
                // match the loaded values.
                PerformUpdateUI(null);
            }
        }

        private void comboBox_EditValueChanged(object sender, EventArgs e) {
            if (!DesignModeHelper.IsDesignMode) {
                if (!_duringFill) {
                    if (allSameCheckEdit.Checked && sender == this.paddingTopUnitControl) {
                        this.makeAllTheSame();
                    }
                    if (_noChangeTimer) {
                        handleChangeTimerFinished();
                    } else {
                        startChangedTimer();
                    }
                }
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Refreshes before copying so the side editors are disabled by the time they receive the
        /// top values.
        /// </summary>
        private void allSameCheckEdit_CheckedChanged(object sender, EventArgs e) {
            if (!DesignModeHelper.IsDesignMode) {
                if (!_duringFill) {
                    this.PerformUpdateUI(null);
                    if (allSameCheckEdit.Checked) {
                        this.makeAllTheSame();
                    }
                    if (_noChangeTimer) {
                        handleChangeTimerFinished();
                    } else {
                        startChangedTimer();
                    }
                }
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Each assignment raises the target editor's change handler, which schedules or applies
        /// the usual change handling for that side.
        /// </summary>
        private void makeAllTheSame() {
            this.paddingRightSpinEdit.EditValue = this.paddingTopSpinEdit.EditValue;
            this.paddingBottomSpinEdit.EditValue = this.paddingTopSpinEdit.EditValue;
            this.paddingLeftSpinEdit.EditValue = this.paddingTopSpinEdit.EditValue;

            this.paddingRightUnitControl.Text = this.paddingTopUnitControl.Text;
            this.paddingBottomUnitControl.Text = this.paddingTopUnitControl.Text;
            this.paddingLeftUnitControl.Text = this.paddingTopUnitControl.Text;
        }

        /// <summary>
        /// Does nothing when the working copy holds no model for the field. The editor text is
        /// passed alongside Value, so a blank editor can be told apart from one holding a number.
        /// </summary>
        private void fillToModel() {
            var model = Padding4SelectController.GetModel(_values, _fieldName);
            if (model == null)
                return;

            model.PaddingTop = Padding4SelectHelper.BuildOne(this.paddingTopSpinEdit.Text, this.paddingTopSpinEdit.Value, this.paddingTopUnitControl.Text);
            model.PaddingBottom = Padding4SelectHelper.BuildOne(this.paddingBottomSpinEdit.Text, this.paddingBottomSpinEdit.Value, this.paddingBottomUnitControl.Text);
            model.PaddingLeft = Padding4SelectHelper.BuildOne(this.paddingLeftSpinEdit.Text, this.paddingLeftSpinEdit.Value, this.paddingLeftUnitControl.Text);
            model.PaddingRight = Padding4SelectHelper.BuildOne(this.paddingRightSpinEdit.Text, this.paddingRightSpinEdit.Value, this.paddingRightUnitControl.Text);
            Padding4SelectController.PutModel(_values, _fieldName, model);
        }

        /// <summary>
        /// Stop then Start restarts the countdown: with the 200 ms interval, three keystrokes 100
        /// ms apart produce one notification 200 ms after the last keystroke.
        /// </summary>
        private void startChangedTimer() {
            changedTimer.Stop();
            changedTimer.Start();
        }

        private void changedTimer_Tick(object sender, EventArgs e) {
            if (!DesignModeHelper.IsDesignMode) {
                // Stopped first so the timer fires once per burst of edits rather than every
                // interval.
                changedTimer.Stop();
                handleChangeTimerFinished();
            }
        }

        /// <summary>
        /// Common end of every change path: flush, mark modified, then notify the owner and
        /// listeners.
        /// </summary>
        private void handleChangeTimerFinished() {
            fillToModel();
            ((IModifyAware)this).IsModified = true;

            this.notifyEditControlValueChanged();
        }


        /// <summary>
        /// Always commits to the original dictionary first; when the caller passes a dictionary
        /// other than the working copy, the model is also stored there under the given field name.
        /// </summary>
        public void GetInformation(StringObjectDictionary values, string fieldName) {
            doFillToModelForOK();
            if (values != _values) {
                var model = Padding4SelectController.GetModel(
                    this._values,
                    this._fieldName);
                Padding4SelectController.PutModel(
                    values,
                    fieldName,
                    model);
            }

            return;
        }

        /// <summary>
        /// Focus is cleared first so the editor is not holding an active edit while its value is
        /// nulled. Clearing the text and value raises the normal change handling, which schedules
        /// the model update and notification.
        /// </summary>
        private void topDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e) {
            this.ActiveControl = null;
            this.paddingTopSpinEdit.Text = null;
            this.paddingTopSpinEdit.EditValue = null;
            // Resets the spin editor's own modified flag after the clear.
            this.paddingTopSpinEdit.IsModified = false;
            this.paddingTopUnitControl.Text = null;
        }

        private void rightDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e) {
            this.ActiveControl = null;
            this.paddingRightSpinEdit.Text = null;
            this.paddingRightSpinEdit.EditValue = null;
            this.paddingRightSpinEdit.IsModified = false;
            this.paddingRightUnitControl.Text = null;
        }

        /// <summary>
        /// Same clearing steps as the top button, for the left side.
        /// </summary>
        private void leftDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e) {
            this.ActiveControl = null;
            this.paddingLeftSpinEdit.Text = null;
            this.paddingLeftSpinEdit.EditValue = null;
            this.paddingLeftSpinEdit.IsModified = false;
            this.paddingLeftUnitControl.Text = null;
        }

        /// <summary>
        /// Same clearing steps as the top button, for the bottom side.
        /// </summary>
        private void bottomDeleteHoverButtonControl_DeleteClick(object sender, EventArgs e) {
            this.ActiveControl = null;
            this.paddingBottomSpinEdit.Text = null;
            this.paddingBottomSpinEdit.EditValue = null;
            this.paddingBottomSpinEdit.IsModified = false;
            this.paddingBottomUnitControl.Text = null;
        }
    }
}
