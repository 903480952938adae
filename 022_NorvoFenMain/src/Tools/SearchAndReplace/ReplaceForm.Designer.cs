using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

namespace NorvoFen.Main.Tools.SearchAndReplace;

partial class ReplaceForm
{
    private IContainer? components = null;

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        scanningBackgroundWorker = new BackgroundWorker();
        resultGridControl = new MyGridControl();
        resultGridView = new MyGridView();
        replacedGridColumn = new GridColumn();
        projectFolderGridColumn = new GridColumn();
        pageGridColumn = new GridColumn();
        elementGridColumn = new GridColumn();
        pathGridColumn = new GridColumn();
        searchMoreFieldsCheckBox = new MyCheckEdit();
        wholeWordsCheckBox = new MyCheckEdit();
        caseSensitiveCheckBox = new MyCheckEdit();
        searchWithComboBox = new MyComboBoxEdit();
        searchWhatComboBox = new MyComboBoxEdit();
        labelControl1 = new MyLabelControl();
        searchInComboBox = new MyComboBoxEdit();
        label1 = new MyLabelControl();
        label4 = new MyLabelControl();
        replaceWithComboBox = new HistoryComboBox();
        label3 = new MyLabelControl();
        searchForComboBox = new HistoryComboBox();
        label2 = new MyLabelControl();
        buttonSearch = new MySimpleButton();
        buttonGoto = new MySimpleButton();
        buttonClose = new MySimpleButton();
        formBottomPanel1 = new FormBottomPanel();
        tablePanel2 = new MyFooterTablePanel();
        myLoadingDarkSmallPictureBox1 = new MyLoadingLightSmallPictureBox();
        formTopHorizontalLine = new FormTopHorizontalLine();
        myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
        lineUserControl2 = new LineUserControl();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)resultGridControl).BeginInit();
        ((ISupportInitialize)resultGridView).BeginInit();
        ((ISupportInitialize)searchMoreFieldsCheckBox.Properties).BeginInit();
        ((ISupportInitialize)wholeWordsCheckBox.Properties).BeginInit();
        ((ISupportInitialize)caseSensitiveCheckBox.Properties).BeginInit();
        ((ISupportInitialize)searchWithComboBox.Properties).BeginInit();
        ((ISupportInitialize)searchWhatComboBox.Properties).BeginInit();
        ((ISupportInitialize)searchInComboBox.Properties).BeginInit();
        ((ISupportInitialize)replaceWithComboBox.Properties).BeginInit();
        ((ISupportInitialize)searchForComboBox.Properties).BeginInit();
        formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)tablePanel2).BeginInit();
        tablePanel2.SuspendLayout();
        ((ISupportInitialize)myLoadingDarkSmallPictureBox1).BeginInit();
        ((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
        myFormMainContentTablePanel1.SuspendLayout();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // scanningBackgroundWorker
        // 
        scanningBackgroundWorker.WorkerReportsProgress = true;
        scanningBackgroundWorker.WorkerSupportsCancellation = true;
        scanningBackgroundWorker.DoWork += wordGenerationBackgroundWorker_DoWork;
        scanningBackgroundWorker.ProgressChanged += wordGenerationBackgroundWorker_ProgressChanged;
        scanningBackgroundWorker.RunWorkerCompleted += wordGenerationBackgroundWorker_RunWorkerCompleted;
        // 
        // resultGridControl
        // 
        myFormMainContentTablePanel1.SetColumn(resultGridControl, 0);
        myFormMainContentTablePanel1.SetColumnSpan(resultGridControl, 4);
        resultGridControl.Dock = DockStyle.Fill;
        resultGridControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridControl.Location = new Point(16, 236);
        resultGridControl.MainView = resultGridView;
        resultGridControl.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
        resultGridControl.Name = "resultGridControl";
        myFormMainContentTablePanel1.SetRow(resultGridControl, 4);
        resultGridControl.Size = new Size(451, 134);
        resultGridControl.TabIndex = 16;
        resultGridControl.ViewCollection.AddRange(new BaseView[] { resultGridView });
        // 
        // resultGridView
        // 
        resultGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.Row.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        resultGridView.Columns.AddRange(new GridColumn[] { replacedGridColumn, projectFolderGridColumn, pageGridColumn, elementGridColumn, pathGridColumn });
        resultGridView.EmptyText = "Keine Elemente";
        resultGridView.FocusRectStyle = DrawFocusRectStyle.None;
        resultGridView.GridControl = resultGridControl;
        resultGridView.Name = "resultGridView";
        resultGridView.OptionsBehavior.Editable = false;
        resultGridView.OptionsCustomization.AllowColumnMoving = false;
        resultGridView.OptionsCustomization.AllowFilter = false;
        resultGridView.OptionsCustomization.AllowGroup = false;
        resultGridView.OptionsCustomization.AllowQuickHideColumns = false;
        resultGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        resultGridView.OptionsSelection.UseIndicatorForSelection = false;
        resultGridView.OptionsView.EnableAppearanceEvenRow = true;
        resultGridView.OptionsView.EnableAppearanceOddRow = true;
        resultGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        resultGridView.OptionsView.ShowGroupPanel = false;
        resultGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
        resultGridView.OptionsView.ShowIndicator = false;
        resultGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
        resultGridView.RowCellStyle += resultGridView_RowCellStyle;
        resultGridView.SelectionChanged += resultGridView_SelectionChanged;
        resultGridView.FocusedRowChanged += resultGridView_FocusedRowChanged;
        resultGridView.DoubleClick += resultGridView_DoubleClick;
        // 
        // replacedGridColumn
        // 
        replacedGridColumn.Caption = "Ersetzt";
        replacedGridColumn.FieldName = "NumberOfReplacedOccurrences";
        replacedGridColumn.MaxWidth = 60;
        replacedGridColumn.MinWidth = 60;
        replacedGridColumn.Name = "replacedGridColumn";
        replacedGridColumn.OptionsColumn.FixedWidth = true;
        replacedGridColumn.Visible = true;
        replacedGridColumn.VisibleIndex = 0;
        replacedGridColumn.Width = 60;
        // 
        // projectFolderGridColumn
        // 
        projectFolderGridColumn.Caption = "Projektordner";
        projectFolderGridColumn.FieldName = "DisplayTextProjectFolder";
        projectFolderGridColumn.MinWidth = 33;
        projectFolderGridColumn.Name = "projectFolderGridColumn";
        projectFolderGridColumn.Visible = true;
        projectFolderGridColumn.VisibleIndex = 1;
        projectFolderGridColumn.Width = 95;
        // 
        // pageGridColumn
        // 
        pageGridColumn.Caption = "Seite";
        pageGridColumn.FieldName = "DisplayTextPage";
        pageGridColumn.Name = "pageGridColumn";
        pageGridColumn.Visible = true;
        pageGridColumn.VisibleIndex = 2;
        pageGridColumn.Width = 95;
        // 
        // elementGridColumn
        // 
        elementGridColumn.Caption = "Element";
        elementGridColumn.FieldName = "DisplayTextArticle";
        elementGridColumn.Name = "elementGridColumn";
        elementGridColumn.Visible = true;
        elementGridColumn.VisibleIndex = 3;
        elementGridColumn.Width = 95;
        // 
        // pathGridColumn
        // 
        pathGridColumn.Caption = "Pfad";
        pathGridColumn.FieldName = "DisplayTextPath";
        pathGridColumn.Name = "pathGridColumn";
        pathGridColumn.Visible = true;
        pathGridColumn.VisibleIndex = 4;
        pathGridColumn.Width = 95;
        // 
        // searchMoreFieldsCheckBox
        // 
        searchMoreFieldsCheckBox.AutoSizeInLayoutControl = true;
        myNormalTablePanel1.SetColumn(searchMoreFieldsCheckBox, 2);
        searchMoreFieldsCheckBox.Location = new Point(296, 80);
        searchMoreFieldsCheckBox.Name = "searchMoreFieldsCheckBox";
        searchMoreFieldsCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        searchMoreFieldsCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        searchMoreFieldsCheckBox.Properties.Appearance.Options.UseFont = true;
        searchMoreFieldsCheckBox.Properties.Appearance.Options.UseForeColor = true;
        searchMoreFieldsCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        searchMoreFieldsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        searchMoreFieldsCheckBox.Properties.AutoWidth = true;
        searchMoreFieldsCheckBox.Properties.Caption = "&Weitere Felder";
        myNormalTablePanel1.SetRow(searchMoreFieldsCheckBox, 2);
        searchMoreFieldsCheckBox.Size = new Size(109, 17);
        searchMoreFieldsCheckBox.TabIndex = 14;
        // 
        // wholeWordsCheckBox
        // 
        wholeWordsCheckBox.AutoSizeInLayoutControl = true;
        myNormalTablePanel1.SetColumn(wholeWordsCheckBox, 2);
        wholeWordsCheckBox.Location = new Point(296, 43);
        wholeWordsCheckBox.Name = "wholeWordsCheckBox";
        wholeWordsCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        wholeWordsCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        wholeWordsCheckBox.Properties.Appearance.Options.UseFont = true;
        wholeWordsCheckBox.Properties.Appearance.Options.UseForeColor = true;
        wholeWordsCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        wholeWordsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        wholeWordsCheckBox.Properties.AutoWidth = true;
        wholeWordsCheckBox.Properties.Caption = "G&anze Wörter";
        myNormalTablePanel1.SetRow(wholeWordsCheckBox, 1);
        wholeWordsCheckBox.Size = new Size(105, 17);
        wholeWordsCheckBox.TabIndex = 11;
        // 
        // caseSensitiveCheckBox
        // 
        caseSensitiveCheckBox.AutoSizeInLayoutControl = true;
        myNormalTablePanel1.SetColumn(caseSensitiveCheckBox, 2);
        caseSensitiveCheckBox.Location = new Point(296, 6);
        caseSensitiveCheckBox.Name = "caseSensitiveCheckBox";
        caseSensitiveCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        caseSensitiveCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        caseSensitiveCheckBox.Properties.Appearance.Options.UseFont = true;
        caseSensitiveCheckBox.Properties.Appearance.Options.UseForeColor = true;
        caseSensitiveCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        caseSensitiveCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        caseSensitiveCheckBox.Properties.AutoWidth = true;
        caseSensitiveCheckBox.Properties.Caption = "&Groß-/Kleinschreibung";
        myNormalTablePanel1.SetRow(caseSensitiveCheckBox, 0);
        caseSensitiveCheckBox.Size = new Size(155, 17);
        caseSensitiveCheckBox.TabIndex = 8;
        // 
        // searchWithComboBox
        // 
        myNormalTablePanel1.SetColumn(searchWithComboBox, 1);
        searchWithComboBox.DisplayMember = null;
        searchWithComboBox.Dock = DockStyle.Top;
        searchWithComboBox.Location = new Point(74, 74);
        searchWithComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 7);
        searchWithComboBox.Name = "searchWithComboBox";
        searchWithComboBox.Properties.AllowFocused = false;
        searchWithComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        searchWithComboBox.Properties.Appearance.Options.UseFont = true;
        searchWithComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        searchWithComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        searchWithComboBox.Properties.AutoHeight = false;
        searchWithComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        searchWithComboBox.Properties.DropDownRows = 20;
        searchWithComboBox.Properties.NullValuePrompt = null;
        searchWithComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
        searchWithComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        myNormalTablePanel1.SetRow(searchWithComboBox, 2);
        searchWithComboBox.Size = new Size(208, 30);
        searchWithComboBox.TabIndex = 13;
        // 
        // searchWhatComboBox
        // 
        myNormalTablePanel1.SetColumn(searchWhatComboBox, 1);
        searchWhatComboBox.DisplayMember = null;
        searchWhatComboBox.Dock = DockStyle.Top;
        searchWhatComboBox.Location = new Point(74, 37);
        searchWhatComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 7);
        searchWhatComboBox.Name = "searchWhatComboBox";
        searchWhatComboBox.Properties.AllowFocused = false;
        searchWhatComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        searchWhatComboBox.Properties.Appearance.Options.UseFont = true;
        searchWhatComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        searchWhatComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        searchWhatComboBox.Properties.AutoHeight = false;
        searchWhatComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        searchWhatComboBox.Properties.DropDownRows = 20;
        searchWhatComboBox.Properties.NullValuePrompt = null;
        searchWhatComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
        searchWhatComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        myNormalTablePanel1.SetRow(searchWhatComboBox, 1);
        searchWhatComboBox.Size = new Size(208, 30);
        searchWhatComboBox.TabIndex = 10;
        // 
        // labelControl1
        // 
        labelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        labelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        labelControl1.Appearance.Options.UseFont = true;
        labelControl1.Appearance.Options.UseForeColor = true;
        myFormMainContentTablePanel1.SetColumn(labelControl1, 0);
        labelControl1.IsGrayed = false;
        labelControl1.Location = new Point(16, 59);
        labelControl1.Name = "labelControl1";
        myFormMainContentTablePanel1.SetRow(labelControl1, 1);
        labelControl1.Size = new Size(74, 17);
        labelControl1.TabIndex = 2;
        labelControl1.Text = "Ersetzen mit:";
        // 
        // searchInComboBox
        // 
        myNormalTablePanel1.SetColumn(searchInComboBox, 1);
        searchInComboBox.DisplayMember = null;
        searchInComboBox.Dock = DockStyle.Top;
        searchInComboBox.Location = new Point(74, 0);
        searchInComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 7);
        searchInComboBox.Name = "searchInComboBox";
        searchInComboBox.Properties.AllowFocused = false;
        searchInComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        searchInComboBox.Properties.Appearance.Options.UseFont = true;
        searchInComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        searchInComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        searchInComboBox.Properties.AutoHeight = false;
        searchInComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        searchInComboBox.Properties.DropDownRows = 20;
        searchInComboBox.Properties.NullValuePrompt = null;
        searchInComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
        searchInComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        myNormalTablePanel1.SetRow(searchInComboBox, 0);
        searchInComboBox.Size = new Size(208, 30);
        searchInComboBox.TabIndex = 7;
        // 
        // label1
        // 
        label1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label1.Appearance.Options.UseFont = true;
        label1.Appearance.Options.UseForeColor = true;
        myFormMainContentTablePanel1.SetColumn(label1, 0);
        label1.IsGrayed = false;
        label1.Location = new Point(16, 22);
        label1.Name = "label1";
        myFormMainContentTablePanel1.SetRow(label1, 0);
        label1.Size = new Size(75, 17);
        label1.TabIndex = 0;
        label1.Text = "Suchen &nach:";
        // 
        // label4
        // 
        label4.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        label4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label4.Appearance.Options.UseFont = true;
        label4.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label4, 0);
        label4.IsGrayed = false;
        label4.Location = new Point(0, 80);
        label4.Name = "label4";
        myNormalTablePanel1.SetRow(label4, 2);
        label4.Size = new Size(66, 17);
        label4.TabIndex = 12;
        label4.Text = "Suchen &mit:";
        // 
        // replaceWithComboBox
        // 
        myFormMainContentTablePanel1.SetColumn(replaceWithComboBox, 1);
        replaceWithComboBox.DisplayMember = null;
        replaceWithComboBox.Dock = DockStyle.Top;
        replaceWithComboBox.Location = new Point(99, 53);
        replaceWithComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
        replaceWithComboBox.Name = "replaceWithComboBox";
        replaceWithComboBox.Properties.AllowFocused = false;
        replaceWithComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        replaceWithComboBox.Properties.Appearance.Options.UseFont = true;
        replaceWithComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        replaceWithComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        replaceWithComboBox.Properties.AutoHeight = false;
        replaceWithComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        replaceWithComboBox.Properties.DropDownRows = 20;
        replaceWithComboBox.Properties.NullValuePrompt = null;
        replaceWithComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
        myFormMainContentTablePanel1.SetRow(replaceWithComboBox, 1);
        replaceWithComboBox.Size = new Size(270, 30);
        replaceWithComboBox.TabIndex = 3;
        replaceWithComboBox.SelectedIndexChanged += replaceWithComboBox_SelectedIndexChanged;
        replaceWithComboBox.EditValueChanged += replaceWithComboBox_EditValueChanged;
        replaceWithComboBox.KeyDown += replaceWithComboBox_KeyDown;
        // 
        // label3
        // 
        label3.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        label3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label3.Appearance.Options.UseFont = true;
        label3.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label3, 0);
        label3.IsGrayed = false;
        label3.Location = new Point(0, 43);
        label3.Name = "label3";
        myNormalTablePanel1.SetRow(label3, 1);
        label3.Size = new Size(56, 17);
        label3.TabIndex = 9;
        label3.Text = "&Elemente:";
        // 
        // searchForComboBox
        // 
        myFormMainContentTablePanel1.SetColumn(searchForComboBox, 1);
        searchForComboBox.DisplayMember = null;
        searchForComboBox.Dock = DockStyle.Top;
        searchForComboBox.Location = new Point(99, 16);
        searchForComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
        searchForComboBox.Name = "searchForComboBox";
        searchForComboBox.Properties.AllowFocused = false;
        searchForComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        searchForComboBox.Properties.Appearance.Options.UseFont = true;
        searchForComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        searchForComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        searchForComboBox.Properties.AutoHeight = false;
        searchForComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        searchForComboBox.Properties.DropDownRows = 20;
        searchForComboBox.Properties.NullValuePrompt = null;
        searchForComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.NullValue | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused;
        myFormMainContentTablePanel1.SetRow(searchForComboBox, 0);
        searchForComboBox.Size = new Size(270, 30);
        searchForComboBox.TabIndex = 1;
        searchForComboBox.SelectedIndexChanged += searchForComboBox_SelectedIndexChanged;
        searchForComboBox.EditValueChanged += searchForComboBox_EditValueChanged;
        searchForComboBox.KeyDown += searchForComboBox_KeyDown;
        // 
        // label2
        // 
        label2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        label2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label2.Appearance.Options.UseFont = true;
        label2.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label2, 0);
        label2.IsGrayed = false;
        label2.Location = new Point(0, 6);
        label2.Name = "label2";
        myNormalTablePanel1.SetRow(label2, 0);
        label2.Size = new Size(58, 17);
        label2.TabIndex = 6;
        label2.Text = "Suchen &in:";
        // 
        // buttonSearch
        // 
        buttonSearch.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonSearch.Appearance.Options.UseFont = true;
        buttonSearch.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonSearch.AppearanceDisabled.Options.UseForeColor = true;
        myFormMainContentTablePanel1.SetColumn(buttonSearch, 2);
        buttonSearch.Dock = DockStyle.Top;
        buttonSearch.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonSearch.InternalCaptionOffset = new Point(0, 0);
        buttonSearch.InternalImageOffset = new Point(0, 0);
        buttonSearch.Location = new Point(374, 18);
        buttonSearch.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
        buttonSearch.Name = "buttonSearch";
        myFormMainContentTablePanel1.SetRow(buttonSearch, 0);
        buttonSearch.Size = new Size(93, 26);
        buttonSearch.TabIndex = 4;
        buttonSearch.Text = "&ERSETZEN";
        buttonSearch.WantDrawFocusRectangle = true;
        buttonSearch.Click += buttonSearch_Click;
        // 
        // buttonGoto
        // 
        buttonGoto.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonGoto.Appearance.Options.UseFont = true;
        buttonGoto.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonGoto.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel2.SetColumn(buttonGoto, 2);
        buttonGoto.DialogResult = DialogResult.OK;
        buttonGoto.Dock = DockStyle.Fill;
        buttonGoto.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonGoto.InternalCaptionOffset = new Point(0, 0);
        buttonGoto.InternalImageOffset = new Point(0, 0);
        buttonGoto.Location = new Point(262, 0);
        buttonGoto.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        buttonGoto.Name = "buttonGoto";
        tablePanel2.SetRow(buttonGoto, 0);
        buttonGoto.Size = new Size(93, 26);
        buttonGoto.TabIndex = 0;
        buttonGoto.Text = "GEHE &ZU";
        buttonGoto.WantDrawFocusRectangle = true;
        buttonGoto.Click += buttonGoto_Click;
        // 
        // buttonClose
        // 
        buttonClose.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonClose.Appearance.Options.UseFont = true;
        buttonClose.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonClose.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel2.SetColumn(buttonClose, 3);
        buttonClose.DialogResult = DialogResult.Cancel;
        buttonClose.Dock = DockStyle.Fill;
        buttonClose.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonClose.InternalCaptionOffset = new Point(0, 0);
        buttonClose.InternalImageOffset = new Point(0, 0);
        buttonClose.Location = new Point(360, 0);
        buttonClose.Margin = new System.Windows.Forms.Padding(0);
        buttonClose.Name = "buttonClose";
        tablePanel2.SetRow(buttonClose, 0);
        buttonClose.Size = new Size(93, 26);
        buttonClose.TabIndex = 1;
        buttonClose.Text = "SCHLIESSEN";
        buttonClose.WantDrawFocusRectangle = true;
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel2);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formBottomPanel1.Location = new Point(0, 387);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(483, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel2
        // 
        tablePanel2.Appearance.BackColor = Color.Transparent;
        tablePanel2.Appearance.Options.UseBackColor = true;
        tablePanel2.AutoSize = false;
        tablePanel2.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 31F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
        });
        tablePanel2.Controls.Add(myLoadingDarkSmallPictureBox1);
        tablePanel2.Controls.Add(buttonClose);
        tablePanel2.Controls.Add(buttonGoto);
        tablePanel2.Dock = DockStyle.Fill;
        tablePanel2.Location = new Point(15, 9);
        tablePanel2.Name = "tablePanel2";
        tablePanel2.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        });
        tablePanel2.Size = new Size(453, 26);
        tablePanel2.TabIndex = 55;
        // 
        // myLoadingDarkSmallPictureBox1
        // 
        tablePanel2.SetColumn(myLoadingDarkSmallPictureBox1, 0);
        myLoadingDarkSmallPictureBox1.ImeMode = ImeMode.NoControl;
        myLoadingDarkSmallPictureBox1.Location = new Point(0, 1);
        myLoadingDarkSmallPictureBox1.Margin = new System.Windows.Forms.Padding(0);
        myLoadingDarkSmallPictureBox1.Name = "myLoadingDarkSmallPictureBox1";
        tablePanel2.SetRow(myLoadingDarkSmallPictureBox1, 0);
        myLoadingDarkSmallPictureBox1.Size = new Size(24, 24);
        myLoadingDarkSmallPictureBox1.TabIndex = 54;
        myLoadingDarkSmallPictureBox1.TabStop = false;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(483, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // myFormMainContentTablePanel1
        // 
        myFormMainContentTablePanel1.AutoSize = true;
        myFormMainContentTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
        });
        myFormMainContentTablePanel1.Controls.Add(lineUserControl2);
        myFormMainContentTablePanel1.Controls.Add(resultGridControl);
        myFormMainContentTablePanel1.Controls.Add(myNormalTablePanel1);
        myFormMainContentTablePanel1.Controls.Add(label1);
        myFormMainContentTablePanel1.Controls.Add(labelControl1);
        myFormMainContentTablePanel1.Controls.Add(searchForComboBox);
        myFormMainContentTablePanel1.Controls.Add(replaceWithComboBox);
        myFormMainContentTablePanel1.Controls.Add(buttonSearch);
        myFormMainContentTablePanel1.Dock = DockStyle.Fill;
        myFormMainContentTablePanel1.Location = new Point(0, 1);
        myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
        myFormMainContentTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        });
        myFormMainContentTablePanel1.Size = new Size(483, 386);
        myFormMainContentTablePanel1.TabIndex = 0;
        // 
        // lineUserControl2
        // 
        myFormMainContentTablePanel1.SetColumn(lineUserControl2, 0);
        myFormMainContentTablePanel1.SetColumnSpan(lineUserControl2, 3);
        lineUserControl2.Dock = DockStyle.Fill;
        lineUserControl2.Location = new Point(16, 100);
        lineUserControl2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 10);
        lineUserControl2.Name = "lineUserControl2";
        myFormMainContentTablePanel1.SetRow(lineUserControl2, 2);
        lineUserControl2.Size = new Size(451, 1);
        lineUserControl2.TabIndex = 17;
        lineUserControl2.Text = "lineUserControl2";
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myFormMainContentTablePanel1.SetColumn(myNormalTablePanel1, 0);
        myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F)
        });
        myFormMainContentTablePanel1.SetColumnSpan(myNormalTablePanel1, 3);
        myNormalTablePanel1.Controls.Add(searchMoreFieldsCheckBox);
        myNormalTablePanel1.Controls.Add(wholeWordsCheckBox);
        myNormalTablePanel1.Controls.Add(searchWithComboBox);
        myNormalTablePanel1.Controls.Add(label4);
        myNormalTablePanel1.Controls.Add(label3);
        myNormalTablePanel1.Controls.Add(label2);
        myNormalTablePanel1.Controls.Add(searchWhatComboBox);
        myNormalTablePanel1.Controls.Add(searchInComboBox);
        myNormalTablePanel1.Controls.Add(caseSensitiveCheckBox);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(16, 111);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myFormMainContentTablePanel1.SetRow(myNormalTablePanel1, 3);
        myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        });
        myNormalTablePanel1.Size = new Size(451, 111);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // ReplaceForm
        // 
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonClose;
        ClientSize = new Size(483, 431);
        Controls.Add(myFormMainContentTablePanel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(485, 463);
        Name = "ReplaceForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Suchen und ersetzen";
        FormClosing += ReplaceForm_FormClosing;
        Load += ReplaceForm_Load;
        ((ISupportInitialize)resultGridControl).EndInit();
        ((ISupportInitialize)resultGridView).EndInit();
        ((ISupportInitialize)searchMoreFieldsCheckBox.Properties).EndInit();
        ((ISupportInitialize)wholeWordsCheckBox.Properties).EndInit();
        ((ISupportInitialize)caseSensitiveCheckBox.Properties).EndInit();
        ((ISupportInitialize)searchWithComboBox.Properties).EndInit();
        ((ISupportInitialize)searchWhatComboBox.Properties).EndInit();
        ((ISupportInitialize)searchInComboBox.Properties).EndInit();
        ((ISupportInitialize)replaceWithComboBox.Properties).EndInit();
        ((ISupportInitialize)searchForComboBox.Properties).EndInit();
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((ISupportInitialize)tablePanel2).EndInit();
        tablePanel2.ResumeLayout(false);
        tablePanel2.PerformLayout();
        ((ISupportInitialize)myLoadingDarkSmallPictureBox1).EndInit();
        ((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
        myFormMainContentTablePanel1.ResumeLayout(false);
        myFormMainContentTablePanel1.PerformLayout();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private BackgroundWorker scanningBackgroundWorker;
    private MySimpleButton buttonSearch;
    private MySimpleButton buttonGoto;
    private MySimpleButton buttonClose;
    private MyLabelControl label1;
    private HistoryComboBox searchForComboBox;
    private MyCheckEdit searchMoreFieldsCheckBox;
    private MyCheckEdit wholeWordsCheckBox;
    private MyCheckEdit caseSensitiveCheckBox;
    private MyComboBoxEdit searchWithComboBox;
    private MyComboBoxEdit searchWhatComboBox;
    private MyComboBoxEdit searchInComboBox;
    private MyLabelControl label4;
    private MyLabelControl label3;
    private MyLabelControl label2;
    private MyLabelControl labelControl1;
    private HistoryComboBox replaceWithComboBox;
    private FormBottomPanel formBottomPanel1;
    private MyLoadingLightSmallPictureBox myLoadingDarkSmallPictureBox1;
    private MyGridControl resultGridControl;
    private MyGridView resultGridView;
    private GridColumn replacedGridColumn;
    private GridColumn projectFolderGridColumn;
    private GridColumn pageGridColumn;
    private GridColumn elementGridColumn;
    private GridColumn pathGridColumn;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel2;
    private MyFormMainContentTablePanel myFormMainContentTablePanel1;
    private MyNormalTablePanel myNormalTablePanel1;
    private LineUserControl lineUserControl2;
}
