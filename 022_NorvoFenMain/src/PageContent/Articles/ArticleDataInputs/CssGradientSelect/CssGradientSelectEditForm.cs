/*
 * Edits one CSS gradient background, stored under a field name in a string-keyed value dictionary.
 * SetInformation must be called before the form loads: it keeps the caller's dictionary and gives
 * the form a clone to work on. On load, InitiallyFillLists creates the color editor, and then
 * FillItemToControls reads the model from the clone into the controls. OK writes the controls back
 * into the clone through fillToModel, then copies that model into the caller's dictionary. The
 * angle selector and angle spin edit mirror each other, guarded by two flags, and OK stays
 * disabled until the gradient has at least two stop marks.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssGradientSelect
{
    public partial class CssGradientSelectEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Created in InitiallyFillLists on top of placeholderBackColorActive, so it is null until
        /// the form has loaded and must exist before FillItemToControls runs.
        /// </summary>
        private ColorSelectWithFormUserControl _backColorActiveEditor;
        private StringObjectDictionary _values;
        /// <summary>
        /// The caller's dictionary; it is written only in buttonOK_Click, so closing by any other
        /// path leaves it unchanged.
        /// </summary>
        private StringObjectDictionary _originalValues;
        private string _fieldName;
        /// <summary>
        /// Set while one angle control pushes its value into the other, so the resulting change
        /// event does not push it back again.
        /// </summary>
        private bool _ignoreAngleChange;
        /// <summary>
        /// True while FillItemToControls sets both angle controls itself, so the sync handlers stay
        /// out of the way.
        /// </summary>
        private bool _duringFill;

        public CssGradientSelectEditForm()
        {
            InitializeComponent();
            // In design mode only the designer layout is built; the unit lists and unit handlers
            // are set up only at run time.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            myNormalTablePanel2.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            CssComboBoxUnitHelper.FillCssUnits(sizeXUnitComboBox, true, false);
            CssComboBoxUnitHelper.FillCssUnits(sizeYUnitComboBox, true, false);

            CssComboBoxUnitHelper.BindEnsureUnitHandler(sizeXSpinEdit, sizeXUnitComboBox);
            CssComboBoxUnitHelper.BindEnsureUnitHandler(sizeYSpinEdit, sizeYUnitComboBox);
        }

        private async void CssGradientSelectEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return;
                }

                // Order matters: InitiallyFillLists creates _backColorActiveEditor, which
                // FillItemToControls then reads and writes.
                CheckDoPositionAtRecommendedPositionOrCenterToParent();

                await InitiallyFillLists();

                await FillItemToControls();

                PerformUpdateUI(null);
            }
            catch (Exception ex)
            {
                // The handler is async void, so exceptions are caught and reported here instead of
                // escaping the handler.
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            ColorSelectHelper.CreateColorEditor(placeholderBackColorActive, out _backColorActiveEditor);
            _backColorActiveEditor.ValueChanged += backColorActiveEditor_ValueChanged;
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            _duringFill = true;

            CssGradientModel gradientModel = CssGradientController.GetModel(_values, _fieldName);

            _backColorActiveEditor.ControlValue = gradientModel.Color;
            // "repeat" checks both boxes, "repeat-x" only X, "repeat-y" only Y, and "no-repeat"
            // neither; the matching ignores case.
            repeatXCheckEdit.Checked = gradientModel.Repeat.ContainsNoCase("repeat-x") || gradientModel.Repeat.EqualsNoCase("repeat");
            repeatYCheckEdit.Checked = gradientModel.Repeat.ContainsNoCase("repeat-y") || gradientModel.Repeat.EqualsNoCase("repeat");

            // Pads the size to two parts, so a stored "50%" gives X = "50%" and Y = "%".
            var splitted = CssBackgroundImageHelper.Split(gradientModel.Size, ' ').ToList();
            while (splitted.Count < 2)
            {
                splitted.Add("%");
            }
            putSize(splitted[0], sizeXSpinEdit, sizeXUnitComboBox);
            putSize(splitted[1], sizeYSpinEdit, sizeYUnitComboBox);

            var parsedGradientModel = ParsedCssGradientStopMarkController.ParseStopMarks(gradientModel.Gradient);

            // Converts the parsed stop marks into the control's own stop mark type, copying color
            // and percentage position.
            gradientControl.AddStopMarks(parsedGradientModel.StopMarks.Select(s => new GradientStopMark() { Color = s.Color, PercentagePosition = s.PercentagePosition }).ToArray());

            // The selector takes an int, so a fractional parsed angle is truncated there, while
            // the spin edit gets the decimal value.
            angleSelectControl.Angle = (int)parsedGradientModel.Angle;
            angleSpinEdit.Value = (decimal)parsedGradientModel.Angle;

            _duringFill = false;
        }

        private static void putSize(string value, NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit valueControl, NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit unitControl)
        {
            CssComboBoxUnitHelper.SetValue(valueControl, unitControl, value);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // fillToModel updates only the clone; the model is then read back and put into the
            // caller's dictionary under _fieldName alone, not by replacing the whole dictionary.
            fillToModel();

            CssGradientModel gradientModel = CssGradientController.GetModel(_values, _fieldName);
            CssGradientController.PutModel(_originalValues, _fieldName, gradientModel);
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // A gradient needs at least two stop marks, so OK is disabled with zero or one.
            buttonOK.Enabled = gradientControl.ElementCount >= 2;
        }

        public void SetInformation(StringObjectDictionary values, string fieldName)
        {
            // Edits go to a clone, so the caller sees nothing until OK is pressed.
            _values = (StringObjectDictionary)values.Clone();
            _originalValues = values;
            _fieldName = fieldName;
        }

        private void backColorActiveEditor_ValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void angleSelectControl_AngleChanged()
        {
            if (!_ignoreAngleChange && !_duringFill)
            {
                _ignoreAngleChange = true;
                angleSpinEdit.Value = angleSelectControl.Angle;
                _ignoreAngleChange = false;
            }
        }

        private void angleSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!_ignoreAngleChange && !_duringFill)
            {
                _ignoreAngleChange = true;
                // The spin edit is integer-only with a maximum of 360, so the cast to int loses
                // nothing.
                angleSelectControl.Angle = (int)angleSpinEdit.Value;
                _ignoreAngleChange = false;
            }
        }

        private void fillToModel()
        {
            CssGradientModel gradientModel = CssGradientController.GetModel(_values, _fieldName);

            gradientModel.Repeat = this.buildRepeat();
            gradientModel.Color = ConvertHelper.ToString(_backColorActiveEditor.ControlValue);
            // X and Y are joined by one space in the same order that FillItemToControls splits
            // them.
            gradientModel.Size = getSize(sizeXSpinEdit, sizeXUnitComboBox) + " " + getSize(sizeYSpinEdit, sizeYUnitComboBox);

            // The angle comes from the selector; since both angle controls are kept in sync, it
            // matches the spin edit.
            var parsedGradientModel = new ParsedCssGradientModel() { Angle = angleSelectControl.Angle, StopMarks = gradientControl.GetStopMarks().Select(s => new ParsedCssGradientStopMarkModel() { Color = s.Color, PercentagePosition = s.PercentagePosition }).ToArray() };
            string stopMarksString = ParsedCssGradientStopMarkController.BuildStopMarks(parsedGradientModel);

            gradientModel.Gradient = stopMarksString;

            CssGradientController.PutModel(_values, _fieldName, gradientModel);
        }

        private static string getSize(NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit valueControl, NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit unitControl)
        {
            return CssComboBoxUnitHelper.GetValue(valueControl, unitControl);
        }

        private string buildRepeat()
        {
            // Both boxes give "repeat", X only gives "repeat-x", Y only gives "repeat-y", and
            // neither falls through to "no-repeat" below.
            StringBuilder sbInner = new StringBuilder();
            bool hori = repeatXCheckEdit.Checked;
            if (hori)
            {
                if (repeatYCheckEdit.Checked)
                {
                    sbInner.Append("repeat");
                }
                else
                {
                    sbInner.Append("repeat-x");
                }
            }
            else if (repeatYCheckEdit.Checked)
            {
                sbInner.Append("repeat-y");
            }

            if (sbInner.Length <= 0)
            {
                sbInner.Append("no-repeat");
            }

            return sbInner.ToString().Trim();
        }

        private void gradientControl_NeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void gradientControl_DoEditStopMark(object sender, DoEditStopMarkEventArgs e)
        {
            // Marks the edit request as handled by this form.
            e.Handled = true;
            GradientStopMark stopMark = e.StopMark;
            ColorSelectionDialogResult result =
                ColorSelectHelper.DoSelectColorWithDialog(this, stopMark.Color, null, null, true);
            // The stop mark keeps its color unless the dialog closed with OK and returned a color.
            if ((result != null) && result.ClosedWithOK && result.SelectedColor.HasValue)
            {
                e.StopMark.Color = result.SelectedColor.Value;
                PerformUpdateUI(null);
            }
        }
    }
}
