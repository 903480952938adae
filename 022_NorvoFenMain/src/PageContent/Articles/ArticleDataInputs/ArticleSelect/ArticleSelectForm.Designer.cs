namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleSelect
{
    partial class ArticleSelectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.pageTreeControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect.PageSelectTreeControl();
            this.articlesGrid = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.articlesListView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.directoryTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonNoLink = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.myThinBorderPanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderPanel();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.articlesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.articlesListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myThinBorderPanel2)).BeginInit();
            this.myThinBorderPanel2.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 2);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(266, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 3);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(364, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // pageTreeControl
            // 
            this.pageTreeControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pageTreeControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.pageTreeControl.Appearance.Options.UseFont = true;
            this.pageTreeControl.Appearance.Options.UseForeColor = true;
            this.pageTreeControl.AutoScrollPositionX = 0;
            this.pageTreeControl.AutoScrollPositionY = 0;
            this.pageTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageTreeControl.Location = new System.Drawing.Point(1, 1);
            this.pageTreeControl.Margin = new System.Windows.Forms.Padding(0);
            this.pageTreeControl.Name = "pageTreeControl";
            this.pageTreeControl.Size = new System.Drawing.Size(453, 255);
            this.pageTreeControl.TabIndex = 0;
            this.pageTreeControl.AfterSelect += new System.EventHandler(this.pageTreeControl_AfterSelect);
            // 
            // articlesGrid
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.articlesGrid, 0);
            this.articlesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.articlesGrid.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesGrid.Location = new System.Drawing.Point(16, 287);
            this.articlesGrid.MainView = this.articlesListView;
            this.articlesGrid.Margin = new System.Windows.Forms.Padding(0);
            this.articlesGrid.Name = "articlesGrid";
            this.myFormMainContentTablePanel1.SetRow(this.articlesGrid, 1);
            this.articlesGrid.Size = new System.Drawing.Size(455, 148);
            this.articlesGrid.TabIndex = 2;
            this.articlesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.articlesListView});
            // 
            // articlesListView
            // 
            this.articlesListView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.articlesListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.directoryTypeGridColumn});
            this.articlesListView.EmptyText = "Keine Elemente";
            this.articlesListView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.articlesListView.GridControl = this.articlesGrid;
            this.articlesListView.GroupFormat = "[#image]{1} {2}";
            this.articlesListView.Name = "articlesListView";
            this.articlesListView.OptionsBehavior.AllowIncrementalSearch = true;
            this.articlesListView.OptionsBehavior.AutoExpandAllGroups = true;
            this.articlesListView.OptionsBehavior.Editable = false;
            this.articlesListView.OptionsCustomization.AllowFilter = false;
            this.articlesListView.OptionsCustomization.AllowGroup = false;
            this.articlesListView.OptionsCustomization.AllowSort = false;
            this.articlesListView.OptionsDetail.EnableMasterViewMode = false;
            this.articlesListView.OptionsMenu.EnableColumnMenu = false;
            this.articlesListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.articlesListView.OptionsView.EnableAppearanceEvenRow = true;
            this.articlesListView.OptionsView.EnableAppearanceOddRow = true;
            this.articlesListView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.articlesListView.OptionsView.ShowGroupPanel = false;
            this.articlesListView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.articlesListView.OptionsView.ShowIndicator = false;
            this.articlesListView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.articlesListView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.articlesListView_SelectionChanged);
            this.articlesListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.articlesListView_FocusedRowChanged);
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "Bereich";
            this.nameGridColumn.FieldName = "AreaNameIntelligent";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.OptionsColumn.AllowMove = false;
            this.nameGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.nameGridColumn.Width = 70;
            // 
            // directoryTypeGridColumn
            // 
            this.directoryTypeGridColumn.Caption = "Artikel";
            this.directoryTypeGridColumn.FieldName = "NameIntelligent";
            this.directoryTypeGridColumn.Name = "directoryTypeGridColumn";
            this.directoryTypeGridColumn.OptionsColumn.AllowMove = false;
            this.directoryTypeGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.directoryTypeGridColumn.Visible = true;
            this.directoryTypeGridColumn.VisibleIndex = 0;
            this.directoryTypeGridColumn.Width = 160;
            // 
            // buttonNoLink
            // 
            this.buttonNoLink.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonNoLink.Appearance.Options.UseFont = true;
            this.buttonNoLink.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonNoLink.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonNoLink, 1);
            this.buttonNoLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNoLink.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNoLink.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNoLink.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNoLink.Location = new System.Drawing.Point(168, 0);
            this.buttonNoLink.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonNoLink.Name = "buttonNoLink";
            this.tablePanel1.SetRow(this.buttonNoLink, 0);
            this.buttonNoLink.Size = new System.Drawing.Size(93, 26);
            this.buttonNoLink.TabIndex = 2;
            this.buttonNoLink.Text = "&KEIN ARTIKEL";
            this.buttonNoLink.WantDrawFocusRectangle = true;
            this.buttonNoLink.Click += new System.EventHandler(this.buttonNoLink_Click);
            // 
            // myThinBorderPanel2
            // 
            this.myThinBorderPanel2.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.myFormMainContentTablePanel1.SetColumn(this.myThinBorderPanel2, 0);
            this.myThinBorderPanel2.Controls.Add(this.pageTreeControl);
            this.myThinBorderPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myThinBorderPanel2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myThinBorderPanel2.Location = new System.Drawing.Point(16, 16);
            this.myThinBorderPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.myThinBorderPanel2.Name = "myThinBorderPanel2";
            this.myThinBorderPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.myFormMainContentTablePanel1.SetRow(this.myThinBorderPanel2, 0);
            this.myThinBorderPanel2.Size = new System.Drawing.Size(455, 257);
            this.myThinBorderPanel2.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 452);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(487, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(487, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonNoLink);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(457, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.articlesGrid);
            this.myFormMainContentTablePanel1.Controls.Add(this.myThinBorderPanel2);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(487, 451);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // ArticleSelectForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(487, 496);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArticleSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artikel auswählen";
            this.Load += new System.EventHandler(this.PageItemSelectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.articlesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.articlesListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myThinBorderPanel2)).EndInit();
            this.myThinBorderPanel2.ResumeLayout(false);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNoLink;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect.PageSelectTreeControl pageTreeControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl articlesGrid;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView articlesListView;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn directoryTypeGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderPanel myThinBorderPanel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
