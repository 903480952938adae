/*
 * A user control for editing six HTML attribute strings that style a tabular-data field: the
 * table, the head row, the head cells, the odd rows, the even rows and the body cells.
 * SetInformation loads a TabularDataModel through TabularDataController and copies its strings
 * into six text boxes. GetInformation builds a new model from the trimmed box texts and stores it
 * back into the given dictionary. Text-box edits raise ChangedByUser through notifyChanged, and
 * the shared _ignore flag keeps loading and re-entrant edits from raising it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing
{
    public class TabularDataStylesFullEditUserControl : DevExpressXtraUserControlBase
    {
        #region Private Fields

        private WebArticle _article;
        private string _fieldName;
        /// <summary>
        /// While true, notifyChanged raises nothing; SetInformation and notifyChanged itself set
        /// it.
        /// </summary>
        private bool _ignore;

        private IContainer components;
        private MyTextEdit htmlTableCellsAttributesTextBox;
        private MyTextEdit htmlTableOddRowsAttributesTextBox;
        private MyTextEdit htmlTableEvenRowsAttributesTextBox;
        private MyLabelControl myLabelControl4;
        private MyLabelControl myLabelControl3;
        private MyTextEdit htmlTableHeadCellsAttributesTextBox;
        private MyLabelControl myLabelControl2;
        private MyTextEdit htmlTableHeadRowAttributesTextBox;
        private MyTextEdit htmlTableAttributesTextBox;
        private MyLabelControl myLabelControl6;
        private MyLabelControl myLabelControl5;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel1;

        #endregion

        #region Public Constructors

        public TabularDataStylesFullEditUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised only by notifyChanged, so it does not fire while SetInformation is filling the
        /// boxes.
        /// </summary>
        public event EventHandler ChangedByUser;

        #endregion

        #region Private Methods

        /// <summary>
        /// _ignore is set while handlers run, so if a handler writes to a text box, the resulting
        /// EditValueChanged does not raise the event a second time.
        /// </summary>
        private void notifyChanged()
        {
            if (!_ignore)
            {
                if (ChangedByUser != null)
                {
                    _ignore = true;
                    ChangedByUser(this, EventArgs.Empty);
                    _ignore = false;
                }
            }
        }

        #endregion

        #region Public Methods

        public void SetInformation(StringObjectDictionary values, string fieldName, WebArticle article)
        {
            // Each Text assignment below fires EditValueChanged; the flag keeps these programmatic
            // loads from reporting a user change.
            _ignore = true;

            _article = article;
            _fieldName = fieldName;
            TabularDataModel model = TabularDataController.GetTabularData(values, fieldName);

            htmlTableAttributesTextBox.Text = model.HtmlAttributesTable;
            htmlTableHeadRowAttributesTextBox.Text = model.HtmlAttributesHeadRow;
            htmlTableHeadCellsAttributesTextBox.Text = model.HtmlAttributesHeadCells;
            htmlTableEvenRowsAttributesTextBox.Text = model.HtmlAttributesEvenRows;
            htmlTableOddRowsAttributesTextBox.Text = model.HtmlAttributesOddRows;
            htmlTableCellsAttributesTextBox.Text = model.HtmlAttributesCells;

            _ignore = false;
        }

        /// <summary>
        /// Reads the boxes, not the loaded model, so it returns whatever the user typed. The result
        /// goes to the fieldName passed here, which need not match the one given to SetInformation.
        /// </summary>
        public void GetInformation(StringObjectDictionary values, string fieldName)
        {
            // Each value is trimmed, so "  class=\"x\" " is stored as "class=\"x\"" and a box
            // holding only spaces is stored as an empty string.
            TabularDataModel model = new()
            {
                HtmlAttributesTable = htmlTableAttributesTextBox.Text.Trim(),
                HtmlAttributesHeadRow = htmlTableHeadRowAttributesTextBox.Text.Trim(),
                HtmlAttributesHeadCells = htmlTableHeadCellsAttributesTextBox.Text.Trim(),
                HtmlAttributesEvenRows = htmlTableEvenRowsAttributesTextBox.Text.Trim(),
                HtmlAttributesOddRows = htmlTableOddRowsAttributesTextBox.Text.Trim(),
                HtmlAttributesCells = htmlTableCellsAttributesTextBox.Text.Trim()
            };

            TabularDataController.PutTabularData(values, fieldName, model);
        }

        #endregion

        #region Private Events

        /// <summary>
        /// All six text-box handlers do nothing but forward to notifyChanged.
        /// </summary>
        private void htmlTableCellsAttributesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        private void htmlTableOddRowsAttributesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        private void htmlTableEvenRowsAttributesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        private void htmlTableHeadCellsAttributesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        private void htmlTableHeadRowAttributesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        private void htmlTableAttributesTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        private void showTableHeadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            notifyChanged();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets the base
        /// class release the child controls.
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
        /// Builds a single-column table panel of 12 fixed 26-pixel rows plus one relative filler
        /// row. Labels sit in even rows 0 to 10 with their text boxes in the odd row beneath, and
        /// each TabIndex equals its row. Odd rows (6/7) come before even rows (8/9). The BeginInit
        /// and EndInit pairs wrap the property setup. Empty boxes show the attribute prompt, even
        /// when focused.
        /// </summary>
        private void InitializeComponent()
        {
            this.htmlTableCellsAttributesTextBox = new MyTextEdit();
            this.htmlTableOddRowsAttributesTextBox = new MyTextEdit();
            this.htmlTableEvenRowsAttributesTextBox = new MyTextEdit();
            this.myLabelControl4 = new MyLabelControl();
            this.myLabelControl3 = new MyLabelControl();
            this.htmlTableHeadCellsAttributesTextBox = new MyTextEdit();
            this.myLabelControl2 = new MyLabelControl();
            this.htmlTableHeadRowAttributesTextBox = new MyTextEdit();
            this.htmlTableAttributesTextBox = new MyTextEdit();
            this.myLabelControl6 = new MyLabelControl();
            this.myLabelControl5 = new MyLabelControl();
            this.myLabelControl1 = new MyLabelControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)(this.htmlTableCellsAttributesTextBox)).BeginInit();
            ((ISupportInitialize)(this.htmlTableCellsAttributesTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.htmlTableOddRowsAttributesTextBox)).BeginInit();
            ((ISupportInitialize)(this.htmlTableOddRowsAttributesTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.htmlTableEvenRowsAttributesTextBox)).BeginInit();
            ((ISupportInitialize)(this.htmlTableEvenRowsAttributesTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.htmlTableHeadCellsAttributesTextBox)).BeginInit();
            ((ISupportInitialize)(this.htmlTableHeadCellsAttributesTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.htmlTableHeadRowAttributesTextBox)).BeginInit();
            ((ISupportInitialize)(this.htmlTableHeadRowAttributesTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.htmlTableAttributesTextBox)).BeginInit();
            ((ISupportInitialize)(this.htmlTableAttributesTextBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // htmlTableCellsAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableCellsAttributesTextBox, 0);
            this.htmlTableCellsAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableCellsAttributesTextBox.Location = new Point(0, 305);
            this.htmlTableCellsAttributesTextBox.Margin = new Padding(0);
            this.htmlTableCellsAttributesTextBox.Name = "htmlTableCellsAttributesTextBox";
            this.htmlTableCellsAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.htmlTableCellsAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.htmlTableCellsAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableCellsAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableCellsAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.htmlTableCellsAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableCellsAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableCellsAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            this.htmlTableCellsAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableCellsAttributesTextBox, 11);
            this.htmlTableCellsAttributesTextBox.Size = new Size(422, 30);
            this.htmlTableCellsAttributesTextBox.TabIndex = 11;
            this.htmlTableCellsAttributesTextBox.EditValueChanged += new EventHandler(this.htmlTableCellsAttributesTextBox_EditValueChanged);
            // 
            // htmlTableOddRowsAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableOddRowsAttributesTextBox, 0);
            this.htmlTableOddRowsAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableOddRowsAttributesTextBox.Location = new Point(0, 191);
            this.htmlTableOddRowsAttributesTextBox.Name = "htmlTableOddRowsAttributesTextBox";
            this.htmlTableOddRowsAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.htmlTableOddRowsAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.htmlTableOddRowsAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableOddRowsAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableOddRowsAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.htmlTableOddRowsAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableOddRowsAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableOddRowsAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            this.htmlTableOddRowsAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableOddRowsAttributesTextBox, 7);
            this.htmlTableOddRowsAttributesTextBox.Size = new Size(422, 30);
            this.htmlTableOddRowsAttributesTextBox.TabIndex = 7;
            this.htmlTableOddRowsAttributesTextBox.EditValueChanged += new EventHandler(this.htmlTableOddRowsAttributesTextBox_EditValueChanged);
            // 
            // htmlTableEvenRowsAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableEvenRowsAttributesTextBox, 0);
            this.htmlTableEvenRowsAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableEvenRowsAttributesTextBox.Location = new Point(0, 248);
            this.htmlTableEvenRowsAttributesTextBox.Name = "htmlTableEvenRowsAttributesTextBox";
            this.htmlTableEvenRowsAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.htmlTableEvenRowsAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.htmlTableEvenRowsAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableEvenRowsAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableEvenRowsAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.htmlTableEvenRowsAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableEvenRowsAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableEvenRowsAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            this.htmlTableEvenRowsAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableEvenRowsAttributesTextBox, 9);
            this.htmlTableEvenRowsAttributesTextBox.Size = new Size(422, 30);
            this.htmlTableEvenRowsAttributesTextBox.TabIndex = 9;
            this.htmlTableEvenRowsAttributesTextBox.EditValueChanged += new EventHandler(this.htmlTableEvenRowsAttributesTextBox_EditValueChanged);
            // 
            // myLabelControl4
            // 
            this.myLabelControl4.Appearance.Font = new Font("Segoe UI", 10F);
            this.myLabelControl4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl4.Appearance.Options.UseFont = true;
            this.myLabelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl4, 0);
            this.myLabelControl4.IsGrayed = false;
            this.myLabelControl4.Location = new Point(0, 285);
            this.myLabelControl4.Margin = new Padding(0, 0, 0, 3);
            this.myLabelControl4.Name = "myLabelControl4";
            this.myNormalTablePanel1.SetRow(this.myLabelControl4, 10);
            this.myLabelControl4.Size = new Size(37, 17);
            this.myLabelControl4.TabIndex = 10;
            this.myLabelControl4.Text = "Zellen:";
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F);
            this.myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new Point(0, 171);
            this.myLabelControl3.Margin = new Padding(0, 0, 0, 3);
            this.myLabelControl3.Name = "myLabelControl3";
            this.myNormalTablePanel1.SetRow(this.myLabelControl3, 6);
            this.myLabelControl3.Size = new Size(162, 17);
            this.myLabelControl3.TabIndex = 6;
            this.myLabelControl3.Text = "Ungerade Zeilen (1, 3, 5, ...):";
            // 
            // htmlTableHeadCellsAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableHeadCellsAttributesTextBox, 0);
            this.htmlTableHeadCellsAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableHeadCellsAttributesTextBox.Location = new Point(0, 134);
            this.htmlTableHeadCellsAttributesTextBox.Name = "htmlTableHeadCellsAttributesTextBox";
            this.htmlTableHeadCellsAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.htmlTableHeadCellsAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.htmlTableHeadCellsAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableHeadCellsAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableHeadCellsAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.htmlTableHeadCellsAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableHeadCellsAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableHeadCellsAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            this.htmlTableHeadCellsAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableHeadCellsAttributesTextBox, 5);
            this.htmlTableHeadCellsAttributesTextBox.Size = new Size(422, 30);
            this.htmlTableHeadCellsAttributesTextBox.TabIndex = 5;
            this.htmlTableHeadCellsAttributesTextBox.EditValueChanged += new EventHandler(this.htmlTableHeadCellsAttributesTextBox_EditValueChanged);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new Point(0, 228);
            this.myLabelControl2.Margin = new Padding(0, 0, 0, 3);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel1.SetRow(this.myLabelControl2, 8);
            this.myLabelControl2.Size = new Size(147, 17);
            this.myLabelControl2.TabIndex = 8;
            this.myLabelControl2.Text = "Gerade Zeilen (2, 4, 6, ...):";
            // 
            // htmlTableHeadRowAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableHeadRowAttributesTextBox, 0);
            this.htmlTableHeadRowAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableHeadRowAttributesTextBox.Location = new Point(0, 77);
            this.htmlTableHeadRowAttributesTextBox.Name = "htmlTableHeadRowAttributesTextBox";
            this.htmlTableHeadRowAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.htmlTableHeadRowAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.htmlTableHeadRowAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableHeadRowAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableHeadRowAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.htmlTableHeadRowAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableHeadRowAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableHeadRowAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            this.htmlTableHeadRowAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableHeadRowAttributesTextBox, 3);
            this.htmlTableHeadRowAttributesTextBox.Size = new Size(422, 30);
            this.htmlTableHeadRowAttributesTextBox.TabIndex = 3;
            this.htmlTableHeadRowAttributesTextBox.EditValueChanged += new EventHandler(this.htmlTableHeadRowAttributesTextBox_EditValueChanged);
            // 
            // htmlTableAttributesTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.htmlTableAttributesTextBox, 0);
            this.htmlTableAttributesTextBox.Dock = DockStyle.Top;
            this.htmlTableAttributesTextBox.Location = new Point(0, 20);
            this.htmlTableAttributesTextBox.Name = "htmlTableAttributesTextBox";
            this.htmlTableAttributesTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.htmlTableAttributesTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.htmlTableAttributesTextBox.Properties.Appearance.Options.UseFont = true;
            this.htmlTableAttributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.htmlTableAttributesTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.htmlTableAttributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.htmlTableAttributesTextBox.Properties.AutoHeight = false;
            this.htmlTableAttributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            this.htmlTableAttributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.htmlTableAttributesTextBox, 1);
            this.htmlTableAttributesTextBox.Size = new Size(422, 30);
            this.htmlTableAttributesTextBox.TabIndex = 1;
            this.htmlTableAttributesTextBox.EditValueChanged += new EventHandler(this.htmlTableAttributesTextBox_EditValueChanged);
            // 
            // myLabelControl6
            // 
            this.myLabelControl6.Appearance.Font = new Font("Segoe UI", 10F);
            this.myLabelControl6.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl6.Appearance.Options.UseFont = true;
            this.myLabelControl6.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl6, 0);
            this.myLabelControl6.IsGrayed = false;
            this.myLabelControl6.Location = new Point(0, 114);
            this.myLabelControl6.Margin = new Padding(0, 0, 0, 3);
            this.myLabelControl6.Name = "myLabelControl6";
            this.myNormalTablePanel1.SetRow(this.myLabelControl6, 4);
            this.myLabelControl6.Size = new Size(117, 17);
            this.myLabelControl6.TabIndex = 4;
            this.myLabelControl6.Text = "Tabellenkopf-Zellen:";
            // 
            // myLabelControl5
            // 
            this.myLabelControl5.Appearance.Font = new Font("Segoe UI", 10F);
            this.myLabelControl5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new Point(0, 57);
            this.myLabelControl5.Margin = new Padding(0, 0, 0, 3);
            this.myLabelControl5.Name = "myLabelControl5";
            this.myNormalTablePanel1.SetRow(this.myLabelControl5, 2);
            this.myLabelControl5.Size = new Size(110, 17);
            this.myLabelControl5.TabIndex = 2;
            this.myLabelControl5.Text = "Tabellenkopf-Zeile:";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new Point(0, 0);
            this.myLabelControl1.Margin = new Padding(0, 0, 0, 3);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new Size(45, 17);
            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Tabelle:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableAttributesTextBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl5);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableHeadRowAttributesTextBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl6);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableHeadCellsAttributesTextBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl3);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableCellsAttributesTextBox);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableOddRowsAttributesTextBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl4);
            this.myNormalTablePanel1.Controls.Add(this.htmlTableEvenRowsAttributesTextBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(422, 335);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // TabularDataStylesFullEditUserControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.Name = "TabularDataStylesFullEditUserControl";
            this.Size = new Size(422, 335);
            ((ISupportInitialize)(this.htmlTableCellsAttributesTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.htmlTableCellsAttributesTextBox)).EndInit();
            ((ISupportInitialize)(this.htmlTableOddRowsAttributesTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.htmlTableOddRowsAttributesTextBox)).EndInit();
            ((ISupportInitialize)(this.htmlTableEvenRowsAttributesTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.htmlTableEvenRowsAttributesTextBox)).EndInit();
            ((ISupportInitialize)(this.htmlTableHeadCellsAttributesTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.htmlTableHeadCellsAttributesTextBox)).EndInit();
            ((ISupportInitialize)(this.htmlTableHeadRowAttributesTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.htmlTableHeadRowAttributesTextBox)).EndInit();
            ((ISupportInitialize)(this.htmlTableAttributesTextBox.Properties)).EndInit();
            ((ISupportInitialize)(this.htmlTableAttributesTextBox)).EndInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
