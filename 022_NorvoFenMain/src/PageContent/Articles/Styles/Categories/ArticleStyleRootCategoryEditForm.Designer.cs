using System.Drawing;
namespace NorvoFen.Main.PageContent.Articles.Styles.Categories
{
    partial class ArticleStyleRootCategoryEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lineUserControl2 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.categoriesListBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal.MyListBoxControl();
            this.buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonNew = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.labelControl11 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.orderPositionControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.internalNameTextExit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.uiNameTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.isSelectableCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.isDefaultCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.categoriesListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isSelectableCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isDefaultCheckEdit.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lineUserControl2
            // 
            this.lineUserControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.myFormMainContentTablePanel1.SetColumn(this.lineUserControl2, 2);
            this.lineUserControl2.Location = new System.Drawing.Point(183, 108);
            this.lineUserControl2.Margin = new System.Windows.Forms.Padding(0);
            this.lineUserControl2.Name = "lineUserControl2";
            this.myFormMainContentTablePanel1.SetRow(this.lineUserControl2, 2);
            this.lineUserControl2.Size = new System.Drawing.Size(65, 1);
            this.lineUserControl2.TabIndex = 8;
            this.lineUserControl2.Text = "lineUserControl2";
            // 
            // categoriesListBox
            // 
            this.categoriesListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.categoriesListBox.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.categoriesListBox.Appearance.Options.UseFont = true;
            this.categoriesListBox.Appearance.Options.UseForeColor = true;
            this.categoriesListBox.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.categoriesListBox.AppearanceHighlight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.categoriesListBox.AppearanceHighlight.Options.UseBackColor = true;
            this.categoriesListBox.AppearanceHighlight.Options.UseForeColor = true;
            this.categoriesListBox.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
            this.categoriesListBox.AppearanceSelected.Options.UseBackColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.categoriesListBox, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.categoriesListBox, 3);
            this.categoriesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesListBox.Location = new System.Drawing.Point(16, 198);
            this.categoriesListBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.categoriesListBox.Name = "categoriesListBox";
            this.myFormMainContentTablePanel1.SetRow(this.categoriesListBox, 6);
            this.myFormMainContentTablePanel1.SetRowSpan(this.categoriesListBox, 4);
            this.categoriesListBox.Size = new System.Drawing.Size(227, 191);
            this.categoriesListBox.TabIndex = 10;
            this.categoriesListBox.WantDisabledBorder = false;
            this.categoriesListBox.SelectedIndexChanged += new System.EventHandler(this.categoriesListBox_SelectedIndexChanged);
            this.categoriesListBox.DoubleClick += new System.EventHandler(this.categoriesListBox_DoubleClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonDelete.Appearance.Options.UseFont = true;
            this.buttonDelete.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonDelete.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonDelete, 3);
            this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDelete.Location = new System.Drawing.Point(248, 260);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.myFormMainContentTablePanel1.SetRow(this.buttonDelete, 8);
            this.buttonDelete.Size = new System.Drawing.Size(93, 26);
            this.buttonDelete.TabIndex = 13;
            this.buttonDelete.Text = "LÖSCHEN";
            this.buttonDelete.WantDrawFocusRectangle = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEdit.Appearance.Options.UseFont = true;
            this.buttonEdit.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonEdit.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonEdit, 3);
            this.buttonEdit.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEdit.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonEdit.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonEdit.Location = new System.Drawing.Point(248, 229);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buttonEdit.Name = "buttonEdit";
            this.myFormMainContentTablePanel1.SetRow(this.buttonEdit, 7);
            this.buttonEdit.Size = new System.Drawing.Size(93, 26);
            this.buttonEdit.TabIndex = 12;
            this.buttonEdit.Text = "&BEARBEITEN";
            this.buttonEdit.WantDrawFocusRectangle = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonNew.Appearance.Options.UseFont = true;
            this.buttonNew.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonNew.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonNew, 3);
            this.buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNew.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNew.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNew.Location = new System.Drawing.Point(248, 198);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.buttonNew.Name = "buttonNew";
            this.myFormMainContentTablePanel1.SetRow(this.buttonNew, 6);
            this.buttonNew.Size = new System.Drawing.Size(93, 26);
            this.buttonNew.TabIndex = 11;
            this.buttonNew.Text = "NEU";
            this.buttonNew.WantDrawFocusRectangle = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl11, 0);
            this.labelControl11.IsGrayed = false;
            this.labelControl11.Location = new System.Drawing.Point(16, 59);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.labelControl11.Name = "labelControl11";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl11, 1);
            this.labelControl11.Size = new System.Drawing.Size(72, 17);
            this.labelControl11.TabIndex = 2;
            this.labelControl11.Text = "Reihenfolge:";
            // 
            // orderPositionControl
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.orderPositionControl, 1);
            this.orderPositionControl.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.orderPositionControl.Location = new System.Drawing.Point(111, 53);
            this.orderPositionControl.MaxWidth = 0;
            this.orderPositionControl.MinWidth = 0;
            this.orderPositionControl.Name = "orderPositionControl";
            this.orderPositionControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.orderPositionControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.orderPositionControl.Properties.Appearance.Options.UseFont = true;
            this.orderPositionControl.Properties.Appearance.Options.UseForeColor = true;
            this.orderPositionControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.orderPositionControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.orderPositionControl.Properties.AutoHeight = false;
            this.orderPositionControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.orderPositionControl.Properties.IsFloatValue = false;
            this.orderPositionControl.Properties.Mask.EditMask = "N00";
            this.orderPositionControl.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.orderPositionControl.Properties.MinValue = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.myFormMainContentTablePanel1.SetRow(this.orderPositionControl, 1);
            this.orderPositionControl.Size = new System.Drawing.Size(72, 30);
            this.orderPositionControl.TabIndex = 3;
            this.orderPositionControl.EditValueChanged += new System.EventHandler(this.orderPositionControl_EditValueChanged);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.myLabelControl2, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.myLabelControl2, 4);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(16, 178);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myFormMainContentTablePanel1.SetRow(this.myLabelControl2, 5);
            this.myLabelControl2.Size = new System.Drawing.Size(164, 17);
            this.myLabelControl2.TabIndex = 9;
            this.myLabelControl2.Text = "Untergeordnete Kategorien:";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(16, 96);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myFormMainContentTablePanel1.SetRow(this.myLabelControl1, 2);
            this.myLabelControl1.Size = new System.Drawing.Size(87, 17);
            this.myLabelControl1.TabIndex = 4;
            this.myLabelControl1.Text = "Interner Name:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new System.Drawing.Point(16, 22);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.labelControl9.Name = "labelControl9";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl9, 0);
            this.labelControl9.Size = new System.Drawing.Size(55, 17);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "UI-Name:";
            // 
            // internalNameTextExit
            // 
            this.internalNameTextExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.myFormMainContentTablePanel1.SetColumn(this.internalNameTextExit, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.internalNameTextExit, 3);
            this.internalNameTextExit.Location = new System.Drawing.Point(111, 90);
            this.internalNameTextExit.Name = "internalNameTextExit";
            this.internalNameTextExit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.internalNameTextExit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.internalNameTextExit.Properties.Appearance.Options.UseFont = true;
            this.internalNameTextExit.Properties.Appearance.Options.UseForeColor = true;
            this.internalNameTextExit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.internalNameTextExit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.internalNameTextExit.Properties.AutoHeight = false;
            this.internalNameTextExit.Properties.NullValuePrompt = null;
            this.internalNameTextExit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myFormMainContentTablePanel1.SetRow(this.internalNameTextExit, 2);
            this.internalNameTextExit.Size = new System.Drawing.Size(230, 30);
            this.internalNameTextExit.TabIndex = 5;
            this.internalNameTextExit.EditValueChanged += new System.EventHandler(this.internalNameTextExit_EditValueChanged);
            // 
            // uiNameTextEdit
            // 
            this.uiNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.myFormMainContentTablePanel1.SetColumn(this.uiNameTextEdit, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.uiNameTextEdit, 3);
            this.uiNameTextEdit.Location = new System.Drawing.Point(111, 16);
            this.uiNameTextEdit.Name = "uiNameTextEdit";
            this.uiNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.uiNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.uiNameTextEdit.Properties.Appearance.Options.UseFont = true;
            this.uiNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.uiNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.uiNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.uiNameTextEdit.Properties.AutoHeight = false;
            this.uiNameTextEdit.Properties.NullValuePrompt = null;
            this.uiNameTextEdit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
            this.myFormMainContentTablePanel1.SetRow(this.uiNameTextEdit, 0);
            this.uiNameTextEdit.Size = new System.Drawing.Size(230, 30);
            this.uiNameTextEdit.TabIndex = 1;
            this.uiNameTextEdit.EditValueChanged += new System.EventHandler(this.uiNameTextEdit_EditValueChanged);
            // 
            // isSelectableCheckEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.isSelectableCheckEdit, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.isSelectableCheckEdit, 3);
            this.isSelectableCheckEdit.Location = new System.Drawing.Point(111, 151);
            this.isSelectableCheckEdit.Name = "isSelectableCheckEdit";
            this.isSelectableCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.isSelectableCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.isSelectableCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isSelectableCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isSelectableCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.isSelectableCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.isSelectableCheckEdit.Properties.AutoWidth = true;
            this.isSelectableCheckEdit.Properties.Caption = "Ist auswählbar";
            this.myFormMainContentTablePanel1.SetRow(this.isSelectableCheckEdit, 4);
            this.isSelectableCheckEdit.Size = new System.Drawing.Size(107, 17);
            this.isSelectableCheckEdit.TabIndex = 7;
            this.isSelectableCheckEdit.CheckedChanged += new System.EventHandler(this.isDefaultCheckEdit_CheckedChanged);
            // 
            // isDefaultCheckEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.isDefaultCheckEdit, 1);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.isDefaultCheckEdit, 3);
            this.isDefaultCheckEdit.Location = new System.Drawing.Point(111, 127);
            this.isDefaultCheckEdit.Name = "isDefaultCheckEdit";
            this.isDefaultCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.isDefaultCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.isDefaultCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isDefaultCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isDefaultCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.isDefaultCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.isDefaultCheckEdit.Properties.AutoWidth = true;
            this.isDefaultCheckEdit.Properties.Caption = "Standard-Kategorie";
            this.myFormMainContentTablePanel1.SetRow(this.isDefaultCheckEdit, 3);
            this.isDefaultCheckEdit.Size = new System.Drawing.Size(139, 17);
            this.isDefaultCheckEdit.TabIndex = 6;
            this.isDefaultCheckEdit.CheckedChanged += new System.EventHandler(this.isDefaultCheckEdit_CheckedChanged);
            // 
            // formBottomPanel1
            //
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 413);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(357, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(327, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(234, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;

            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(136, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(357, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 72F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.lineUserControl2);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl9);
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonDelete);
            this.myFormMainContentTablePanel1.Controls.Add(this.categoriesListBox);
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl11);
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonNew);
            this.myFormMainContentTablePanel1.Controls.Add(this.myLabelControl1);
            this.myFormMainContentTablePanel1.Controls.Add(this.uiNameTextEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.orderPositionControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.myLabelControl2);
            this.myFormMainContentTablePanel1.Controls.Add(this.internalNameTextExit);
            this.myFormMainContentTablePanel1.Controls.Add(this.isSelectableCheckEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.isDefaultCheckEdit);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(357, 412);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // ArticleStyleRootCategoryEditForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(357, 457);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArticleStyleRootCategoryEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hauptkategorie";
            this.Load += new System.EventHandler(this.PageItemStyleRootCategoryEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.categoriesListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPositionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.internalNameTextExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isSelectableCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isDefaultCheckEdit.Properties)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit uiNameTextEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl11;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit orderPositionControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit internalNameTextExit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isDefaultCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal.MyListBoxControl categoriesListBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl lineUserControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isSelectableCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
