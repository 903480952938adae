namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
	partial class WebArticleOverviewFilterContentControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebArticleOverviewFilterContentControl));
            labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            includePagesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            includePagesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            pageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            withChildrenGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            pathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            myGridView1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            buttonAdd = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            label4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            numberOfArticlesToShowControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            allArticlesCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            areaComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            label7 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            createDateToDateTimePicker = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
            label5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            createDateFromDateTimePicker = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)includePagesGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)includePagesGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numberOfArticlesToShowControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numberOfArticlesToShowControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)allArticlesCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)areaComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)label6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)createDateToDateTimePicker.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)createDateToDateTimePicker.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)label5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)createDateFromDateTimePicker.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)createDateFromDateTimePicker.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl1, 0);
            myNormalTablePanel1.SetColumnSpan(labelControl1, 3);
            labelControl1.IsGrayed = false;
            labelControl1.Location = new System.Drawing.Point(0, 148);
            labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            labelControl1.Name = "labelControl1";
            myNormalTablePanel1.SetRow(labelControl1, 1);
            labelControl1.Size = new System.Drawing.Size(102, 17);
            labelControl1.TabIndex = 9;
            labelControl1.Text = "Enthaltene Seiten:";
            // 
            // includePagesGridControl
            // 
            myNormalTablePanel1.SetColumn(includePagesGridControl, 0);
            myNormalTablePanel1.SetColumnSpan(includePagesGridControl, 3);
            includePagesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            includePagesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridControl.Location = new System.Drawing.Point(0, 169);
            includePagesGridControl.MainView = includePagesGridView;
            includePagesGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            includePagesGridControl.Name = "includePagesGridControl";
            myNormalTablePanel1.SetRow(includePagesGridControl, 2);
            includePagesGridControl.Size = new System.Drawing.Size(540, 181);
            includePagesGridControl.TabIndex = 10;
            includePagesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { includePagesGridView, myGridView1 });
            // 
            // includePagesGridView
            // 
            includePagesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.Empty.Options.UseFont = true;
            includePagesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.EvenRow.Options.UseFont = true;
            includePagesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.FocusedCell.Options.UseFont = true;
            includePagesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.FocusedRow.Options.UseFont = true;
            includePagesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.GroupPanel.Options.UseFont = true;
            includePagesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.GroupRow.Options.UseFont = true;
            includePagesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.HeaderPanel.Options.UseFont = true;
            includePagesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.OddRow.Options.UseFont = true;
            includePagesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.Row.Options.UseFont = true;
            includePagesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            includePagesGridView.Appearance.SelectedRow.Options.UseFont = true;
            includePagesGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            includePagesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { pageGridColumn, withChildrenGridColumn, pathGridColumn });
            includePagesGridView.EmptyText = "Keine Elemente";
            includePagesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            includePagesGridView.GridControl = includePagesGridControl;
            includePagesGridView.GroupFormat = "[#image]{1} {2}";
            includePagesGridView.Name = "includePagesGridView";
            includePagesGridView.OptionsBehavior.AllowIncrementalSearch = true;
            includePagesGridView.OptionsBehavior.AutoExpandAllGroups = true;
            includePagesGridView.OptionsBehavior.Editable = false;
            includePagesGridView.OptionsCustomization.AllowFilter = false;
            includePagesGridView.OptionsCustomization.AllowGroup = false;
            includePagesGridView.OptionsDetail.EnableMasterViewMode = false;
            includePagesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            includePagesGridView.OptionsView.EnableAppearanceEvenRow = true;
            includePagesGridView.OptionsView.EnableAppearanceOddRow = true;
            includePagesGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            includePagesGridView.OptionsView.ShowGroupPanel = false;
            includePagesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            includePagesGridView.OptionsView.ShowIndicator = false;
            includePagesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            includePagesGridView.SelectionChanged += includePagesGridView_SelectionChanged;
            includePagesGridView.FocusedRowChanged += includePagesGridView_FocusedRowChanged;
            // 
            // pageGridColumn
            // 
            pageGridColumn.Caption = "Seite";
            pageGridColumn.FieldName = "PageName";
            pageGridColumn.Name = "pageGridColumn";
            pageGridColumn.Visible = true;
            pageGridColumn.VisibleIndex = 0;
            // 
            // withChildrenGridColumn
            // 
            withChildrenGridColumn.Caption = "Unterg. Seiten";
            withChildrenGridColumn.FieldName = "DeepName";
            withChildrenGridColumn.Name = "withChildrenGridColumn";
            withChildrenGridColumn.OptionsColumn.AllowMove = false;
            withChildrenGridColumn.OptionsColumn.AllowShowHide = false;
            withChildrenGridColumn.OptionsColumn.AllowSize = false;
            withChildrenGridColumn.OptionsColumn.FixedWidth = true;
            withChildrenGridColumn.Visible = true;
            withChildrenGridColumn.VisibleIndex = 1;
            withChildrenGridColumn.Width = 120;
            // 
            // pathGridColumn
            // 
            pathGridColumn.Caption = "Pfad";
            pathGridColumn.FieldName = "Path";
            pathGridColumn.Name = "pathGridColumn";
            pathGridColumn.OptionsColumn.AllowMove = false;
            pathGridColumn.Visible = true;
            pathGridColumn.VisibleIndex = 2;
            pathGridColumn.Width = 108;
            // 
            // myGridView1
            // 
            myGridView1.EmptyText = "Keine Elemente";
            myGridView1.GridControl = includePagesGridControl;
            myGridView1.Name = "myGridView1";
            // 
            // buttonDelete
            // 
            buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonDelete.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(buttonDelete, 1);
            buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonDelete.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonDelete.ImageOptions.SvgImage");
            buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonDelete.Location = new System.Drawing.Point(31, 357);
            buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonDelete.Name = "buttonDelete";
            myNormalTablePanel1.SetRow(buttonDelete, 3);
            buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonDelete.Size = new System.Drawing.Size(26, 26);
            buttonDelete.TabIndex = 12;
            buttonDelete.TabStop = false;
            buttonDelete.ToolTip = "Seite entfernen";
            buttonDelete.Click += buttonRemovePage_Click;
            // 
            // buttonAdd
            // 
            buttonAdd.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonAdd.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(buttonAdd, 0);
            buttonAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonAdd.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonAdd.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonAdd.ImageOptions.SvgImage");
            buttonAdd.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonAdd.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonAdd.Location = new System.Drawing.Point(0, 357);
            buttonAdd.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonAdd.Name = "buttonAdd";
            myNormalTablePanel1.SetRow(buttonAdd, 3);
            buttonAdd.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonAdd.Size = new System.Drawing.Size(26, 26);
            buttonAdd.TabIndex = 11;
            buttonAdd.TabStop = false;
            buttonAdd.ToolTip = "Seite hinzufügen";
            buttonAdd.Click += buttonAddPage_Click;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSize = false;
            myNormalTablePanel1.SetColumn(myNormalTablePanel2, 0);
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.SetColumnSpan(myNormalTablePanel2, 3);
            myNormalTablePanel2.Controls.Add(label4);
            myNormalTablePanel2.Controls.Add(numberOfArticlesToShowControl);
            myNormalTablePanel2.Controls.Add(allArticlesCheckEdit);
            myNormalTablePanel2.Controls.Add(areaComboBox);
            myNormalTablePanel2.Controls.Add(label7);
            myNormalTablePanel2.Controls.Add(label6);
            myNormalTablePanel2.Controls.Add(createDateToDateTimePicker);
            myNormalTablePanel2.Controls.Add(label5);
            myNormalTablePanel2.Controls.Add(createDateFromDateTimePicker);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel1.SetRow(myNormalTablePanel2, 0);
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(540, 148);
            myNormalTablePanel2.TabIndex = 0;
            // 
            // label4
            // 
            label4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label4.Appearance.Options.UseFont = true;
            label4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(label4, 0);
            label4.IsGrayed = false;
            label4.Location = new System.Drawing.Point(0, 6);
            label4.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            label4.Name = "label4";
            myNormalTablePanel2.SetRow(label4, 0);
            label4.Size = new System.Drawing.Size(113, 17);
            label4.TabIndex = 0;
            label4.Text = "Max. Anzahl Artikel:";
            // 
            // numberOfArticlesToShowControl
            // 
            myNormalTablePanel2.SetColumn(numberOfArticlesToShowControl, 1);
            numberOfArticlesToShowControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            numberOfArticlesToShowControl.Location = new System.Drawing.Point(128, 0);
            numberOfArticlesToShowControl.Name = "numberOfArticlesToShowControl";
            numberOfArticlesToShowControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            numberOfArticlesToShowControl.Properties.Appearance.Options.UseFont = true;
            numberOfArticlesToShowControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            numberOfArticlesToShowControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            numberOfArticlesToShowControl.Properties.AutoHeight = false;
            numberOfArticlesToShowControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            numberOfArticlesToShowControl.Properties.IsFloatValue = false;
            numberOfArticlesToShowControl.Properties.MaskSettings.Set("mask", "N00");
            numberOfArticlesToShowControl.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            myNormalTablePanel2.SetRow(numberOfArticlesToShowControl, 0);
            numberOfArticlesToShowControl.Size = new System.Drawing.Size(158, 30);
            numberOfArticlesToShowControl.TabIndex = 1;
            // 
            // allArticlesCheckEdit
            // 
            myNormalTablePanel2.SetColumn(allArticlesCheckEdit, 2);
            allArticlesCheckEdit.Location = new System.Drawing.Point(294, 6);
            allArticlesCheckEdit.Margin = new System.Windows.Forms.Padding(8, 0, 0, 7);
            allArticlesCheckEdit.Name = "allArticlesCheckEdit";
            allArticlesCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            allArticlesCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            allArticlesCheckEdit.Properties.Appearance.Options.UseFont = true;
            allArticlesCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            allArticlesCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            allArticlesCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            allArticlesCheckEdit.Properties.AutoWidth = true;
            allArticlesCheckEdit.Properties.Caption = "Alle";
            myNormalTablePanel2.SetRow(allArticlesCheckEdit, 0);
            allArticlesCheckEdit.Size = new System.Drawing.Size(45, 17);
            allArticlesCheckEdit.TabIndex = 2;
            allArticlesCheckEdit.CheckedChanged += allArticlesCheckEdit_CheckedChanged;
            // 
            // areaComboBox
            // 
            areaComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myNormalTablePanel2.SetColumn(areaComboBox, 1);
            myNormalTablePanel2.SetColumnSpan(areaComboBox, 2);
            areaComboBox.DisplayMember = null;
            areaComboBox.Location = new System.Drawing.Point(128, 111);
            areaComboBox.Name = "areaComboBox";
            areaComboBox.Properties.AllowFocused = false;
            areaComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            areaComboBox.Properties.Appearance.Options.UseFont = true;
            areaComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            areaComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            areaComboBox.Properties.AutoHeight = false;
            areaComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            areaComboBox.Properties.DropDownRows = 20;
            areaComboBox.Properties.NullValuePrompt = null;
            areaComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            areaComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(areaComboBox, 3);
            areaComboBox.Size = new System.Drawing.Size(289, 30);
            areaComboBox.TabIndex = 8;
            areaComboBox.SelectedIndexChanged += areaComboBox_SelectedIndexChanged;
            // 
            // label7
            // 
            label7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label7.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label7.Appearance.Options.UseFont = true;
            label7.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(label7, 0);
            label7.IsGrayed = false;
            label7.Location = new System.Drawing.Point(0, 117);
            label7.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            label7.Name = "label7";
            myNormalTablePanel2.SetRow(label7, 3);
            label7.Size = new System.Drawing.Size(45, 17);
            label7.TabIndex = 7;
            label7.Text = "Bereich:";
            // 
            // label6
            // 
            myNormalTablePanel2.SetColumn(label6, 0);
            label6.Location = new System.Drawing.Point(0, 80);
            label6.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            label6.Name = "label6";
            label6.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label6.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label6.Properties.Appearance.Options.UseFont = true;
            label6.Properties.Appearance.Options.UseForeColor = true;
            label6.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            label6.Properties.AppearanceDisabled.Options.UseForeColor = true;
            label6.Properties.AutoWidth = true;
            label6.Properties.Caption = "Erstelldatum bis:";
            myNormalTablePanel2.SetRow(label6, 2);
            label6.Size = new System.Drawing.Size(120, 17);
            label6.TabIndex = 5;
            label6.CheckedChanged += label6_CheckedChanged_1;
            label6.Click += label6_CheckedChanged;
            // 
            // createDateToDateTimePicker
            // 
            myNormalTablePanel2.SetColumn(createDateToDateTimePicker, 1);
            createDateToDateTimePicker.EditValue = new System.DateTime(2012, 4, 19, 0, 0, 0, 0);
            createDateToDateTimePicker.Location = new System.Drawing.Point(128, 74);
            createDateToDateTimePicker.Name = "createDateToDateTimePicker";
            createDateToDateTimePicker.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            createDateToDateTimePicker.Properties.Appearance.Options.UseFont = true;
            createDateToDateTimePicker.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            createDateToDateTimePicker.Properties.AppearanceDisabled.Options.UseForeColor = true;
            createDateToDateTimePicker.Properties.AutoHeight = false;
            createDateToDateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            createDateToDateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            myNormalTablePanel2.SetRow(createDateToDateTimePicker, 2);
            createDateToDateTimePicker.Size = new System.Drawing.Size(158, 30);
            createDateToDateTimePicker.TabIndex = 6;
            // 
            // label5
            // 
            myNormalTablePanel2.SetColumn(label5, 0);
            label5.Location = new System.Drawing.Point(0, 43);
            label5.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            label5.Name = "label5";
            label5.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label5.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label5.Properties.Appearance.Options.UseFont = true;
            label5.Properties.Appearance.Options.UseForeColor = true;
            label5.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            label5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            label5.Properties.AutoWidth = true;
            label5.Properties.Caption = "Erstelldatum ab:";
            myNormalTablePanel2.SetRow(label5, 1);
            label5.Size = new System.Drawing.Size(118, 17);
            label5.TabIndex = 3;
            label5.CheckedChanged += label5_CheckedChanged_1;
            label5.Click += label5_CheckedChanged;
            // 
            // createDateFromDateTimePicker
            // 
            myNormalTablePanel2.SetColumn(createDateFromDateTimePicker, 1);
            createDateFromDateTimePicker.EditValue = new System.DateTime(2012, 4, 19, 0, 0, 0, 0);
            createDateFromDateTimePicker.Location = new System.Drawing.Point(128, 37);
            createDateFromDateTimePicker.Name = "createDateFromDateTimePicker";
            createDateFromDateTimePicker.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            createDateFromDateTimePicker.Properties.Appearance.Options.UseFont = true;
            createDateFromDateTimePicker.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            createDateFromDateTimePicker.Properties.AppearanceDisabled.Options.UseForeColor = true;
            createDateFromDateTimePicker.Properties.AutoHeight = false;
            createDateFromDateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            createDateFromDateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            myNormalTablePanel2.SetRow(createDateFromDateTimePicker, 1);
            createDateFromDateTimePicker.Size = new System.Drawing.Size(158, 30);
            createDateFromDateTimePicker.TabIndex = 4;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(myNormalTablePanel2);
            myNormalTablePanel1.Controls.Add(buttonAdd);
            myNormalTablePanel1.Controls.Add(buttonDelete);
            myNormalTablePanel1.Controls.Add(includePagesGridControl);
            myNormalTablePanel1.Controls.Add(labelControl1);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 148F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(540, 383);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // WebArticleOverviewFilterContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "WebArticleOverviewFilterContentControl";
            Size = new System.Drawing.Size(540, 383);
            ((System.ComponentModel.ISupportInitialize)includePagesGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)includePagesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)myGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numberOfArticlesToShowControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)numberOfArticlesToShowControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)allArticlesCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)areaComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)label6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)createDateToDateTimePicker.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)createDateToDateTimePicker.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)label5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)createDateFromDateTimePicker.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)createDateFromDateTimePicker.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl includePagesGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView includePagesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn pageGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn withChildrenGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pathGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView myGridView1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonAdd;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit numberOfArticlesToShowControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit allArticlesCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit areaComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label7;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit label6;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit createDateToDateTimePicker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit label5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit createDateFromDateTimePicker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
