/*
 * Edits the widths of up to five table columns as a row of drop-down lists, each offering the
 * widths that ColumnWidthsCalculations allows for the current column count. SetInformation loads
 * the column count and each stored width from a string-keyed dictionary, hides the unused table
 * columns and falls back to the default width where nothing was selected. GetInformation first
 * lets ColumnWidthsCalculations adjust the selected widths together, then writes each width back
 * as an invariant-culture string with a percent unit, or null where it is the default or lies
 * beyond the column count. A flag suppresses change events while loading, and the control's height
 * is pinned to its height after construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ColumnWidths
{
    [Designer(typeof(NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.MySingleLineInputCustomerDesigner))]
    public class ColumnWidthsUserControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase,
        IGetSetValue, NorvoFen.RuntimeGui.MiscControls.IModifyAware
    {
        /// <summary>
        /// Height right after InitializeComponent, used to pin both MinimumSize and MaximumSize;
        /// stays 0 in design mode because the constructor skips the assignment.
        /// </summary>
        private readonly int _initialSize;

        private bool _isModified;

        /// <summary>
        /// Set for the whole of SetInformation so that filling and selecting items there does not
        /// raise the value-changed events.
        /// </summary>
        private bool _ignoreSelectionChanged;

        /// <summary>
        /// Column count read in SetInformation; it decides which widths are offered, which table
        /// columns are visible, the default width and which keys GetInformation writes as null.
        /// </summary>
        private int _columnCount;

        public const int FixHeightInPixel = 46;

        public const int LabelOffsetInY = 16;

        private IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl label5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl label4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl label3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl label2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl label1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit column5Control;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit column4Control;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit column2Control;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit column3Control;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit column1Control;
        protected NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton buttonSameWidth;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        #region Constructors

        /// <summary>
        /// Shares the default margin of the skinned text edit instead of the base control's
        /// default.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit.DefMargin; }
        }
        public ColumnWidthsUserControl()
        {
            InitializeComponent();

            if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                // Captured only at runtime; the size properties below keep the height at this
                // value.
                _initialSize = Height;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the property grid and from designer serialization; reads and writes pass
        /// straight to the base.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // Width capped at 4096 and height fixed; the setter ignores the value passed in and
            // reapplies the same size.
            get { return new Size(4096, _initialSize); }
            set { base.MaximumSize = new Size(4096, _initialSize); }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // Keeps the caller's minimum width but replaces the height with the initial height, so
            // together with MaximumSize the height cannot change.
            get { return new Size(base.MinimumSize.Width, _initialSize); }
            set
            {
                var sizeNew = value;
                sizeNew.Height = _initialSize;
                base.MinimumSize = sizeNew;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ControlValue
        {
            // Exposes no value of its own; the getter always returns null and the data moves
            // through SetInformation and GetInformation instead.
            get
            {
                return null;
            }
            set
            {
                // Any assignment outside design mode, whatever the value, marks the control
                // modified and refreshes the UI.
                if (NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode) return;
                _isModified = true;
                PerformUpdateUI(null);
            }
        }

        public event EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs> EditControlValueChanged;
        public event EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs> EditControlLiveValueChanged;
        /// <summary>
        /// Copies the delegate to a local first so a handler removed between the null check and the
        /// call cannot cause a NullReferenceException.
        /// </summary>
        private void notifyEditControlLiveValueChanged()
        {
            var temp = EditControlLiveValueChanged;
            if (temp != null)
                temp(this, new NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs());
        }
        private void notifyEditControlValueChanged()
        {
            var temp = EditControlValueChanged;
            if (temp != null)
                temp(this, new NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs());
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: drop-downs are filled before values are selected so the loaded widths and
        /// defaults can match list entries, and defaults run after setValue so they only fill
        /// combos left empty. Afterwards the modified flag is cleared, so loading never counts as
        /// an edit.
        /// </summary>
        public void SetInformation(NorvoFen.CommonInterfaces.StringObjectDictionary values)
        {
            _ignoreSelectionChanged = true;

            // Example: a column count of 3 makes the table columns of controls 1 to 3 visible and
            // hides 4 and 5, yet all five combos are still filled and given values.
            _columnCount = values["column-count"].ToInt32();

            column1Control.Tag = 1;
            column2Control.Tag = 2;
            column3Control.Tag = 3;
            column4Control.Tag = 4;
            column5Control.Tag = 5;

            fillDropDowns(column1Control, _columnCount);
            fillDropDowns(column2Control, _columnCount);
            fillDropDowns(column3Control, _columnCount);
            fillDropDowns(column4Control, _columnCount);
            fillDropDowns(column5Control, _columnCount);

            // Looks up each combo's table column by control rather than by fixed index, so the
            // visibility below follows the layout.
            int index1 = myNormalTablePanel1.GetColumn(column1Control);
            int index2 = myNormalTablePanel1.GetColumn(column2Control);
            int index3 = myNormalTablePanel1.GetColumn(column3Control);
            int index4 = myNormalTablePanel1.GetColumn(column4Control);
            int index5 = myNormalTablePanel1.GetColumn(column5Control);

            var column1 = myNormalTablePanel1.Columns[index1];
            var column2 = myNormalTablePanel1.Columns[index2];
            var column3 = myNormalTablePanel1.Columns[index3];
            var column4 = myNormalTablePanel1.Columns[index4];
            var column5 = myNormalTablePanel1.Columns[index5];

            column1.Visible = _columnCount >= 1;
            column2.Visible = _columnCount >= 2;
            column3.Visible = _columnCount >= 3;
            column4.Visible = _columnCount >= 4;
            column5.Visible = _columnCount >= 5;

            setValue(column1Control, values, 1);
            setValue(column2Control, values, 2);
            setValue(column3Control, values, 3);
            setValue(column4Control, values, 4);
            setValue(column5Control, values, 5);

            setDefaultValue(column1Control, _columnCount);
            setDefaultValue(column2Control, _columnCount);
            setDefaultValue(column3Control, _columnCount);
            setDefaultValue(column4Control, _columnCount);
            setDefaultValue(column5Control, _columnCount);

            _isModified = false;
            _ignoreSelectionChanged = false;
        }

        /// <summary>
        /// Rebuilds the item list from the widths available for the column count and restores the
        /// previous selection by position, so the restored entry is whatever now sits at that index
        /// in the new list.
        /// </summary>
        private static void fillDropDowns(
            NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit control,
            int columnCount)
        {
            int selectedIndexOld = control.SelectedIndex;

            control.Properties.Items.Clear();

            var availableWidths = ColumnWidthsCalculations.GetAvailableColumnWidths(columnCount);

            foreach (var availableWidth in availableWidths)
            {
                control.Properties.Items.Add(availableWidth);
            }

            control.SelectedIndex = selectedIndexOld;
        }

        /// <summary>
        /// Only touches a combo with no selection, so a width loaded by setValue is kept.
        /// </summary>
        private static void setDefaultValue(
            DevExpress.XtraEditors.ComboBoxEdit control, int columnCount)
        {
            if (control.SelectedItem == null)
            {
                control.SelectedItem = ColumnWidthsCalculations.GetDefaultWidth(columnCount);
            }
        }


        /// <summary>
        /// Widths are corrected first so the written values reflect the adjusted selections; the
        /// unit keys are written as percent for all five columns regardless of the column count.
        /// </summary>
        public void GetInformation(NorvoFen.CommonInterfaces.StringObjectDictionary values)
        {
            correctWidths();

            getUnit(values, 1);
            getUnit(values, 2);
            getUnit(values, 3);
            getUnit(values, 4);
            getUnit(values, 5);

            getValue(column1Control, values, 1, _columnCount);
            getValue(column2Control, values, 2, _columnCount);
            getValue(column3Control, values, 3, _columnCount);
            getValue(column4Control, values, 4, _columnCount);
            getValue(column5Control, values, 5, _columnCount);
        }

        private void correctWidths()
        {
            // A combo that is not visible contributes null, which CorrectWidths receives as a
            // missing reference.
            var width1 = column1Control.Visible ? (WidthInfo)column1Control.SelectedItem : null;
            var width2 = column2Control.Visible ? (WidthInfo)column2Control.SelectedItem : null;
            var width3 = column3Control.Visible ? (WidthInfo)column3Control.SelectedItem : null;
            var width4 = column4Control.Visible ? (WidthInfo)column4Control.SelectedItem : null;
            var width5 = column5Control.Visible ? (WidthInfo)column5Control.SelectedItem : null;

            // Wrapped in Ref holders so CorrectWidths can replace the WidthInfo each slot points
            // to; the adjusted values are read back through Value below.
            var temp1 = makeRef(width1);
            var temp2 = makeRef(width2);
            var temp3 = makeRef(width3);
            var temp4 = makeRef(width4);
            var temp5 = makeRef(width5);

            ColumnWidthsCalculations.CorrectWidths(_columnCount, temp1, temp2, temp3, temp4, temp5);

            // Writing back changes the selections, and since _ignoreSelectionChanged is false here
            // each change can raise the value-changed events. A null holder clears that combo's
            // selection.
            column1Control.SelectedItem = temp1?.Value;
            column2Control.SelectedItem = temp2?.Value;
            column3Control.SelectedItem = temp3?.Value;
            column4Control.SelectedItem = temp4?.Value;
            column5Control.SelectedItem = temp5?.Value;
        }

        private static NorvoFen.RuntimeBase.Sys.Ref<WidthInfo> makeRef(WidthInfo width)
        {
            if (width != null)
                return new NorvoFen.RuntimeBase.Sys.Ref<WidthInfo>(width);
            return null;
        }

        /// <summary>
        /// Reads key column-width-N as a double with invariant culture and stores the matching
        /// WidthInfo from GetWidthByValue as the edit value; for N = 2 the key is column-width-2.
        /// </summary>
        private static void setValue(
            DevExpress.XtraEditors.BaseEdit control,
            NorvoFen.CommonInterfaces.StringObjectDictionary values,
            int index)
        {
            double value = values[string.Format("column-width-{0}", index)].ToDouble(
                               CultureInfo.InvariantCulture);

            control.EditValue = ColumnWidthsCalculations.GetWidthByValue(value);
        }

        private static void getValue(
            DevExpress.XtraEditors.ComboBoxEdit control,
            NorvoFen.CommonInterfaces.StringObjectDictionary values,
            int index, int columnCount)
        {
            // Example with a column count of 3: indexes 4 and 5 take the else branch and are
            // written as null; indexes 1 to 3 are written as numbers only when a width other than
            // the default is selected.
            if (index <= columnCount)
            {
                var value = (WidthInfo)control.SelectedItem;
                // An empty selection and the default width are both stored as null, so the default
                // is implied rather than saved.
                if (value == null || value == ColumnWidthsCalculations.GetDefaultWidth(columnCount))
                {
                    values[string.Format("column-width-{0}", index)] = null;
                    return;
                }

                // Written with invariant culture so the number uses a dot separator whatever the
                // UI culture, matching the invariant parse in setValue.
                values[string.Format("column-width-{0}", index)] = value.Value.ToString(
                                                                       CultureInfo.InvariantCulture);
            }
            else
            {
                values[string.Format("column-width-{0}", index)] = null;
            }
        }

        private static void getUnit(NorvoFen.CommonInterfaces.StringObjectDictionary values, int index)
        {
            values[string.Format("column-width-unit-{0}", index)] = "%";
        }

        /// <summary>
        /// Shared handler for all five combos; raises the committed and then the live change event,
        /// except while SetInformation is loading.
        /// </summary>
        private void columnControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ignoreSelectionChanged)
            {
                notifyEditControlValueChanged();
                notifyEditControlLiveValueChanged();
            }
        }

        /// <summary>
        /// Resets all five combos, hidden ones included, to the default width for the current
        /// count; GetInformation then stores them as null, and each changed selection raises the
        /// change events through the shared handler.
        /// </summary>
        private void buttonSameWidth_Click(object sender, EventArgs e)
        {
            column1Control.SelectedItem = ColumnWidthsCalculations.GetDefaultWidth(_columnCount);
            column2Control.SelectedItem = ColumnWidthsCalculations.GetDefaultWidth(_columnCount);
            column3Control.SelectedItem = ColumnWidthsCalculations.GetDefaultWidth(_columnCount);
            column4Control.SelectedItem = ColumnWidthsCalculations.GetDefaultWidth(_columnCount);
            column5Control.SelectedItem = ColumnWidthsCalculations.GetDefaultWidth(_columnCount);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base
        /// release the child controls.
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
        /// Lays out a table panel whose first five columns each hold a label above a combo, a sixth
        /// 116-pixel column holds the same-width button and a last relative column takes the
        /// remaining width; the second row is fixed at 26 pixels for the inputs.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            this.label3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            this.label4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            this.label5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            this.column1Control = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.column3Control = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.column2Control = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.column4Control = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.column5Control = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.buttonSameWidth = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog.MyInDialogButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.column1Control.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.column3Control.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.column2Control.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.column4Control.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.column5Control.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.IsGrayed = true;
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(41, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Spalte 1";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 1);
            this.label2.IsGrayed = true;
            this.label2.Location = new System.Drawing.Point(71, 3);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 0);
            this.label2.Size = new System.Drawing.Size(41, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Spalte 2";
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label3.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label3, 2);
            this.label3.IsGrayed = true;
            this.label3.Location = new System.Drawing.Point(142, 3);
            this.label3.Name = "label3";
            this.myNormalTablePanel1.SetRow(this.label3, 0);
            this.label3.Size = new System.Drawing.Size(41, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Spalte 3";
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label4, 3);
            this.label4.IsGrayed = true;
            this.label4.Location = new System.Drawing.Point(213, 3);
            this.label4.Name = "label4";
            this.myNormalTablePanel1.SetRow(this.label4, 0);
            this.label4.Size = new System.Drawing.Size(41, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Spalte 4";
            // 
            // label5
            // 
            this.label5.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label5.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.label5.Appearance.Options.UseFont = true;
            this.label5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label5, 4);
            this.label5.IsGrayed = true;
            this.label5.Location = new System.Drawing.Point(284, 3);
            this.label5.Name = "label5";
            this.myNormalTablePanel1.SetRow(this.label5, 0);
            this.label5.Size = new System.Drawing.Size(41, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Spalte 5";
            // 
            // column1Control
            // 
            this.myNormalTablePanel1.SetColumn(this.column1Control, 0);
            this.column1Control.DisplayMember = null;
            this.column1Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.column1Control.Location = new System.Drawing.Point(0, 21);
            this.column1Control.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.column1Control.MaxWidth = 0;
            this.column1Control.MinWidth = 0;
            this.column1Control.Name = "column1Control";
            this.column1Control.Properties.AllowFocused = false;
            this.column1Control.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.column1Control.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.column1Control.Properties.Appearance.Options.UseFont = true;
            this.column1Control.Properties.Appearance.Options.UseForeColor = true;
            this.column1Control.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.column1Control.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.column1Control.Properties.AutoHeight = false;
            this.column1Control.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.column1Control.Properties.DropDownRows = 20;
            this.column1Control.Properties.NullValuePrompt = null;
            this.column1Control.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.column1Control.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.column1Control, 1);
            this.column1Control.Size = new System.Drawing.Size(65, 30);
            this.column1Control.TabIndex = 1;
            this.column1Control.SelectedIndexChanged += new System.EventHandler(this.columnControl_SelectedIndexChanged);
            // 
            // column3Control
            // 
            this.myNormalTablePanel1.SetColumn(this.column3Control, 2);
            this.column3Control.DisplayMember = null;
            this.column3Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.column3Control.Location = new System.Drawing.Point(142, 21);
            this.column3Control.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.column3Control.MaxWidth = 0;
            this.column3Control.MinWidth = 0;
            this.column3Control.Name = "column3Control";
            this.column3Control.Properties.AllowFocused = false;
            this.column3Control.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.column3Control.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.column3Control.Properties.Appearance.Options.UseFont = true;
            this.column3Control.Properties.Appearance.Options.UseForeColor = true;
            this.column3Control.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.column3Control.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.column3Control.Properties.AutoHeight = false;
            this.column3Control.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.column3Control.Properties.DropDownRows = 20;
            this.column3Control.Properties.NullValuePrompt = null;
            this.column3Control.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.column3Control.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.column3Control, 1);
            this.column3Control.Size = new System.Drawing.Size(65, 30);
            this.column3Control.TabIndex = 5;
            this.column3Control.SelectedIndexChanged += new System.EventHandler(this.columnControl_SelectedIndexChanged);
            // 
            // column2Control
            // 
            this.myNormalTablePanel1.SetColumn(this.column2Control, 1);
            this.column2Control.DisplayMember = null;
            this.column2Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.column2Control.Location = new System.Drawing.Point(71, 21);
            this.column2Control.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.column2Control.MaxWidth = 0;
            this.column2Control.MinWidth = 0;
            this.column2Control.Name = "column2Control";
            this.column2Control.Properties.AllowFocused = false;
            this.column2Control.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.column2Control.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.column2Control.Properties.Appearance.Options.UseFont = true;
            this.column2Control.Properties.Appearance.Options.UseForeColor = true;
            this.column2Control.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.column2Control.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.column2Control.Properties.AutoHeight = false;
            this.column2Control.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.column2Control.Properties.DropDownRows = 20;
            this.column2Control.Properties.NullValuePrompt = null;
            this.column2Control.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.column2Control.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.column2Control, 1);
            this.column2Control.Size = new System.Drawing.Size(65, 30);
            this.column2Control.TabIndex = 3;
            this.column2Control.SelectedIndexChanged += new System.EventHandler(this.columnControl_SelectedIndexChanged);
            // 
            // column4Control
            // 
            this.myNormalTablePanel1.SetColumn(this.column4Control, 3);
            this.column4Control.DisplayMember = null;
            this.column4Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.column4Control.Location = new System.Drawing.Point(213, 21);
            this.column4Control.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.column4Control.MaxWidth = 0;
            this.column4Control.MinWidth = 0;
            this.column4Control.Name = "column4Control";
            this.column4Control.Properties.AllowFocused = false;
            this.column4Control.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.column4Control.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.column4Control.Properties.Appearance.Options.UseFont = true;
            this.column4Control.Properties.Appearance.Options.UseForeColor = true;
            this.column4Control.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.column4Control.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.column4Control.Properties.AutoHeight = false;
            this.column4Control.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.column4Control.Properties.DropDownRows = 20;
            this.column4Control.Properties.NullValuePrompt = null;
            this.column4Control.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.column4Control.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.column4Control, 1);
            this.column4Control.Size = new System.Drawing.Size(65, 30);
            this.column4Control.TabIndex = 7;
            this.column4Control.SelectedIndexChanged += new System.EventHandler(this.columnControl_SelectedIndexChanged);
            // 
            // column5Control
            // 
            this.myNormalTablePanel1.SetColumn(this.column5Control, 4);
            this.column5Control.DisplayMember = null;
            this.column5Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.column5Control.Location = new System.Drawing.Point(284, 21);
            this.column5Control.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.column5Control.MaxWidth = 0;
            this.column5Control.MinWidth = 0;
            this.column5Control.Name = "column5Control";
            this.column5Control.Properties.AllowFocused = false;
            this.column5Control.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.column5Control.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.column5Control.Properties.Appearance.Options.UseFont = true;
            this.column5Control.Properties.Appearance.Options.UseForeColor = true;
            this.column5Control.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.column5Control.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.column5Control.Properties.AutoHeight = false;
            this.column5Control.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.column5Control.Properties.DropDownRows = 20;
            this.column5Control.Properties.NullValuePrompt = null;
            this.column5Control.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.column5Control.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.column5Control, 1);
            this.column5Control.Size = new System.Drawing.Size(65, 30);
            this.column5Control.TabIndex = 9;
            this.column5Control.SelectedIndexChanged += new System.EventHandler(this.columnControl_SelectedIndexChanged);
            // 
            // buttonSameWidth
            // 
            this.buttonSameWidth.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonSameWidth.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonSameWidth, 5);
            this.buttonSameWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSameWidth.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonSameWidth.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonSameWidth.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonSameWidth.Location = new System.Drawing.Point(355, 21);
            this.buttonSameWidth.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSameWidth.Name = "buttonSameWidth";
            this.myNormalTablePanel1.SetRow(this.buttonSameWidth, 1);
            this.buttonSameWidth.Size = new System.Drawing.Size(116, 26);
            this.buttonSameWidth.TabIndex = 13;
            this.buttonSameWidth.Text = "GLEICHE BREITE";
            this.buttonSameWidth.WantDrawFocusRectangle = false;
            this.buttonSameWidth.Click += new System.EventHandler(this.buttonSameWidth_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 116F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Controls.Add(this.label3);
            this.myNormalTablePanel1.Controls.Add(this.label4);
            this.myNormalTablePanel1.Controls.Add(this.label5);
            this.myNormalTablePanel1.Controls.Add(this.buttonSameWidth);
            this.myNormalTablePanel1.Controls.Add(this.column5Control);
            this.myNormalTablePanel1.Controls.Add(this.column1Control);
            this.myNormalTablePanel1.Controls.Add(this.column4Control);
            this.myNormalTablePanel1.Controls.Add(this.column2Control);
            this.myNormalTablePanel1.Controls.Add(this.column3Control);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(1, 1);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(471, 47);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ColumnWidthsUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ColumnWidthsUserControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(473, 49);
            ((System.ComponentModel.ISupportInitialize)(this.column1Control.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.column3Control.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.column2Control.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.column4Control.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.column5Control.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
