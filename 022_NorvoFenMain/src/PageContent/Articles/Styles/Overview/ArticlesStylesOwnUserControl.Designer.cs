namespace NorvoFen.Main.PageContent.Articles.Styles.Overview
{
	partial class ArticlesStylesOwnUserControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			this.filterTimer = new System.Windows.Forms.Timer(this.components);
			this.buttonFolder = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.filterTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
			this.stylesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
			this.stylesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
			this.rootCategoryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.categoryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.locationGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.buttonCopy = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonNew = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.filterTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stylesGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stylesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// filterTimer
			// 
			this.filterTimer.Tick += new System.EventHandler(this.filterTimer_Tick);
			// 
			// buttonFolder
			// 
			this.buttonFolder.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonFolder.Appearance.Options.UseFont = true;
			this.buttonFolder.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonFolder.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonFolder, 1);
			this.buttonFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonFolder.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonFolder.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonFolder.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonFolder.Location = new System.Drawing.Point(294, 120);
			this.buttonFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonFolder.MinimumSize = new System.Drawing.Size(0, 26);
			this.buttonFolder.Name = "buttonFolder";
			this.myNormalTablePanel1.SetRow(this.buttonFolder, 4);
			this.buttonFolder.Size = new System.Drawing.Size(100, 26);
			this.buttonFolder.TabIndex = 6;
			this.buttonFolder.Text = "&ORDNER";
			this.buttonFolder.WantDrawFocusRectangle = true;
			this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
			// 
			// filterTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.filterTextBox, 0);
			this.filterTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.filterTextBox.Location = new System.Drawing.Point(0, 258);
			this.filterTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.filterTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filterTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.filterTextBox.Properties.Appearance.Options.UseFont = true;
			this.filterTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.filterTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.filterTextBox.Properties.AutoHeight = false;
			serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject1.Options.UseForeColor = true;
			serializableAppearanceObject1.Options.UseTextOptions = true;
			serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject2.Options.UseForeColor = true;
			serializableAppearanceObject2.Options.UseTextOptions = true;
			serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject3.Options.UseForeColor = true;
			serializableAppearanceObject3.Options.UseTextOptions = true;
			serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject4.Options.UseForeColor = true;
			serializableAppearanceObject4.Options.UseTextOptions = true;
			this.filterTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.filterTextBox.Properties.NullValuePrompt = "Filter";
			this.filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
			this.myNormalTablePanel1.SetRow(this.filterTextBox, 6);
			this.filterTextBox.Size = new System.Drawing.Size(290, 30);
			this.filterTextBox.TabIndex = 1;
			this.filterTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.filterTextBox_ButtonClick);
			this.filterTextBox.EditValueChanged += new System.EventHandler(this.filterTextBox_EditValueChanged);
			// 
			// stylesGridControl
			// 
			this.myNormalTablePanel1.SetColumn(this.stylesGridControl, 0);
			this.stylesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stylesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridControl.Location = new System.Drawing.Point(0, 0);
			this.stylesGridControl.MainView = this.stylesGridView;
			this.stylesGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
			this.stylesGridControl.Name = "stylesGridControl";
			this.myNormalTablePanel1.SetRow(this.stylesGridControl, 0);
			this.myNormalTablePanel1.SetRowSpan(this.stylesGridControl, 6);
			this.stylesGridControl.Size = new System.Drawing.Size(290, 252);
			this.stylesGridControl.TabIndex = 0;
			this.stylesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.stylesGridView});
			// 
			// stylesGridView
			// 
			this.stylesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.stylesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.rootCategoryGridColumn,
				this.categoryGridColumn,
				this.nameGridColumn,
				this.locationGridColumn});
			this.stylesGridView.DetailHeight = 297;
			this.stylesGridView.EmptyText = "Keine Elemente";
			this.stylesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.stylesGridView.GridControl = this.stylesGridControl;
			this.stylesGridView.GroupCount = 1;
			this.stylesGridView.GroupFormat = "[#image]{1} {2}";
			this.stylesGridView.Name = "stylesGridView";
			this.stylesGridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.stylesGridView.OptionsBehavior.AutoExpandAllGroups = true;
			this.stylesGridView.OptionsBehavior.Editable = false;
			this.stylesGridView.OptionsCustomization.AllowFilter = false;
			this.stylesGridView.OptionsCustomization.AllowGroup = false;
			this.stylesGridView.OptionsCustomization.AllowSort = false;
			this.stylesGridView.OptionsDetail.EnableMasterViewMode = false;
			this.stylesGridView.OptionsEditForm.PopupEditFormWidth = 700;
			this.stylesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.stylesGridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.stylesGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.stylesGridView.OptionsView.EnableAppearanceOddRow = true;
			this.stylesGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.stylesGridView.OptionsView.ShowColumnHeaders = false;
			this.stylesGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.stylesGridView.OptionsView.ShowGroupPanel = false;
			this.stylesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.stylesGridView.OptionsView.ShowIndicator = false;
			this.stylesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.stylesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.locationGridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.nameGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.stylesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.stylesGridView_SelectionChanged);
			this.stylesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.stylesGridView_FocusedRowChanged);
			this.stylesGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.stylesGridView_CustomColumnSort);
			this.stylesGridView.DoubleClick += new System.EventHandler(this.stylesGridView_DoubleClick);
			// 
			// rootCategoryGridColumn
			// 
			this.rootCategoryGridColumn.Caption = "Root category";
			this.rootCategoryGridColumn.FieldName = "RootCategoryName";
			this.rootCategoryGridColumn.MinWidth = 17;
			this.rootCategoryGridColumn.Name = "rootCategoryGridColumn";
			this.rootCategoryGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.rootCategoryGridColumn.Width = 66;
			// 
			// categoryGridColumn
			// 
			this.categoryGridColumn.Caption = "Kategorie";
			this.categoryGridColumn.FieldName = "CategoryName";
			this.categoryGridColumn.MinWidth = 17;
			this.categoryGridColumn.Name = "categoryGridColumn";
			this.categoryGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.categoryGridColumn.Width = 66;
			// 
			// nameGridColumn
			// 
			this.nameGridColumn.Caption = "Name";
			this.nameGridColumn.FieldName = "Name";
			this.nameGridColumn.MinWidth = 17;
			this.nameGridColumn.Name = "nameGridColumn";
			this.nameGridColumn.OptionsColumn.AllowEdit = false;
			this.nameGridColumn.OptionsColumn.AllowMove = false;
			this.nameGridColumn.OptionsColumn.AllowShowHide = false;
			this.nameGridColumn.OptionsColumn.AllowSize = false;
			this.nameGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.nameGridColumn.OptionsColumn.ReadOnly = true;
			this.nameGridColumn.OptionsColumn.ShowInCustomizationForm = false;
			this.nameGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.nameGridColumn.Visible = true;
			this.nameGridColumn.VisibleIndex = 0;
			this.nameGridColumn.Width = 375;
			// 
			// locationGridColumn
			// 
			this.locationGridColumn.Caption = "Woher?";
			this.locationGridColumn.FieldName = "Scope";
			this.locationGridColumn.MinWidth = 17;
			this.locationGridColumn.Name = "locationGridColumn";
			this.locationGridColumn.OptionsColumn.AllowEdit = false;
			this.locationGridColumn.OptionsColumn.AllowMove = false;
			this.locationGridColumn.OptionsColumn.AllowShowHide = false;
			this.locationGridColumn.OptionsColumn.AllowSize = false;
			this.locationGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.locationGridColumn.OptionsColumn.FixedWidth = true;
			this.locationGridColumn.OptionsColumn.ReadOnly = true;
			this.locationGridColumn.OptionsColumn.ShowInCustomizationForm = false;
			this.locationGridColumn.Width = 87;
			// 
			// buttonCopy
			// 
			this.buttonCopy.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonCopy.Appearance.Options.UseFont = true;
			this.buttonCopy.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonCopy.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonCopy, 1);
			this.buttonCopy.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonCopy.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonCopy.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonCopy.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonCopy.Location = new System.Drawing.Point(294, 90);
			this.buttonCopy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonCopy.MinimumSize = new System.Drawing.Size(0, 26);
			this.buttonCopy.Name = "buttonCopy";
			this.myNormalTablePanel1.SetRow(this.buttonCopy, 3);
			this.buttonCopy.Size = new System.Drawing.Size(100, 26);
			this.buttonCopy.TabIndex = 5;
			this.buttonCopy.Text = "&KOPIEREN";
			this.buttonCopy.WantDrawFocusRectangle = true;
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonDelete.Appearance.Options.UseFont = true;
			this.buttonDelete.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonDelete.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonDelete, 1);
			this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonDelete.Location = new System.Drawing.Point(294, 60);
			this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonDelete.MinimumSize = new System.Drawing.Size(0, 26);
			this.buttonDelete.Name = "buttonDelete";
			this.myNormalTablePanel1.SetRow(this.buttonDelete, 2);
			this.buttonDelete.Size = new System.Drawing.Size(100, 26);
			this.buttonDelete.TabIndex = 4;
			this.buttonDelete.Text = "&LÖSCHEN";
			this.buttonDelete.WantDrawFocusRectangle = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonNew.Appearance.Options.UseFont = true;
			this.buttonNew.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonNew.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonNew, 1);
			this.buttonNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonNew.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonNew.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonNew.Location = new System.Drawing.Point(294, 0);
			this.buttonNew.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonNew.MinimumSize = new System.Drawing.Size(0, 26);
			this.buttonNew.Name = "buttonNew";
			this.myNormalTablePanel1.SetRow(this.buttonNew, 0);
			this.buttonNew.Size = new System.Drawing.Size(100, 26);
			this.buttonNew.TabIndex = 2;
			this.buttonNew.Text = "&NEU";
			this.buttonNew.WantDrawFocusRectangle = true;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonEdit.Appearance.Options.UseFont = true;
			this.buttonEdit.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonEdit.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonEdit, 1);
			this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonEdit.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonEdit.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonEdit.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonEdit.Location = new System.Drawing.Point(294, 30);
			this.buttonEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonEdit.MinimumSize = new System.Drawing.Size(0, 26);
			this.buttonEdit.Name = "buttonEdit";
			this.myNormalTablePanel1.SetRow(this.buttonEdit, 1);
			this.buttonEdit.Size = new System.Drawing.Size(100, 26);
			this.buttonEdit.TabIndex = 3;
			this.buttonEdit.Text = "&BEARBEITEN";
			this.buttonEdit.WantDrawFocusRectangle = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
			this.myNormalTablePanel1.Controls.Add(this.filterTextBox);
			this.myNormalTablePanel1.Controls.Add(this.buttonNew);
			this.myNormalTablePanel1.Controls.Add(this.stylesGridControl);
			this.myNormalTablePanel1.Controls.Add(this.buttonFolder);
			this.myNormalTablePanel1.Controls.Add(this.buttonEdit);
			this.myNormalTablePanel1.Controls.Add(this.buttonDelete);
			this.myNormalTablePanel1.Controls.Add(this.buttonCopy);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(394, 288);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// ArticlesStylesOwnUserControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ArticlesStylesOwnUserControl";
			this.Size = new System.Drawing.Size(394, 288);
			this.Load += new System.EventHandler(this.ArticlesStylesOwnUserControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.filterTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stylesGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stylesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Timer filterTimer;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonFolder;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit filterTextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl stylesGridControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView stylesGridView;
		private DevExpress.XtraGrid.Columns.GridColumn rootCategoryGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn categoryGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn locationGridColumn;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCopy;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonDelete;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonEdit;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
