namespace NorvoFen.Main.Assets.Files.Usage
{
	partial class ShowFileAssetUsageForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panelControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonGoto;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl elementsGridControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView elementsGridView;
		private DevExpress.XtraGrid.Columns.GridColumn uiNameGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			NorvoFen.ExtendedControls.Core.Skinning.CustomSystem.MyThemeMapping myThemeMapping13 = new NorvoFen.ExtendedControls.Core.Skinning.CustomSystem.MyThemeMapping();
			NorvoFen.ExtendedControls.Core.Skinning.CustomSystem.MyThemeMapping myThemeMapping14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomSystem.MyThemeMapping();
			NorvoFen.ExtendedControls.Core.Skinning.CustomSystem.MyThemeMapping myThemeMapping15 = new NorvoFen.ExtendedControls.Core.Skinning.CustomSystem.MyThemeMapping();
            this.panelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            this.elementsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.elementsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.uiNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonGoto = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elementsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsGridView)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.elementsGridControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 1);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(16);
            this.panelControl1.Size = new System.Drawing.Size(438, 329);
            this.panelControl1.TabIndex = 0;
            // 
            // elementsGridControl
            // 
            this.elementsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridControl.Location = new System.Drawing.Point(16, 16);
            this.elementsGridControl.MainView = this.elementsGridView;
            this.elementsGridControl.Name = "elementsGridControl";
            this.elementsGridControl.Size = new System.Drawing.Size(406, 297);
            this.elementsGridControl.TabIndex = 0;
            this.elementsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.elementsGridView});
            // 
            // elementsGridView
            // 
            this.elementsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.elementsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.uiNameGridColumn});
            myThemeMapping13.AllowSkinning = false;
            myThemeMapping13.Category = null;
            myThemeMapping13.ControlName = null;
            myThemeMapping13.Default = null;
            myThemeMapping13.Key = null;
            myThemeMapping13.TargetProperty = null;
            myThemeMapping13.ThemeType = null;
            myThemeMapping14.AllowSkinning = false;
            myThemeMapping14.Category = null;
            myThemeMapping14.ControlName = null;
            myThemeMapping14.Default = null;
            myThemeMapping14.Key = null;
            myThemeMapping14.TargetProperty = null;
            myThemeMapping14.ThemeType = null;
            myThemeMapping15.AllowSkinning = false;
            myThemeMapping15.Category = null;
            myThemeMapping15.ControlName = null;
            myThemeMapping15.Default = null;
            myThemeMapping15.Key = null;
            myThemeMapping15.TargetProperty = null;
            myThemeMapping15.ThemeType = null;
            this.elementsGridView.EmbeddedNavigator.CustomButtonProperties.CustomSkinning = myThemeMapping13;
            this.elementsGridView.EmbeddedNavigator.CustomButtonProperties.CustomSkinningAppearance = myThemeMapping14;
            this.elementsGridView.EmbeddedNavigator.CustomButtonProperties.CustomSkinningImage = myThemeMapping15;
            this.elementsGridView.EmptyText = "Keine Elemente";
            this.elementsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.elementsGridView.GridControl = this.elementsGridControl;
            this.elementsGridView.Name = "elementsGridView";
            this.elementsGridView.OptionsBehavior.Editable = false;
            this.elementsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.elementsGridView.OptionsCustomization.AllowFilter = false;
            this.elementsGridView.OptionsCustomization.AllowGroup = false;
            this.elementsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.elementsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.elementsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.elementsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.elementsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.elementsGridView.OptionsView.RowAutoHeight = true;
            this.elementsGridView.OptionsView.ShowColumnHeaders = false;
            this.elementsGridView.OptionsView.ShowGroupPanel = false;
            this.elementsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.elementsGridView.OptionsView.ShowIndicator = false;
            this.elementsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.elementsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.elementsGridView_SelectionChanged);
            this.elementsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.elementsGridView_FocusedRowChanged);
            this.elementsGridView.DoubleClick += new System.EventHandler(this.elementListView_DoubleClick);
            // 
            // uiNameGridColumn
            // 
            this.uiNameGridColumn.Caption = "Seite";
            this.uiNameGridColumn.FieldName = "UIName";
            this.uiNameGridColumn.Name = "uiNameGridColumn";
            this.uiNameGridColumn.Visible = true;
            this.uiNameGridColumn.VisibleIndex = 0;
            this.uiNameGridColumn.Width = 150;
            // 
            // buttonGoto
            // 
            this.buttonGoto.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonGoto.Appearance.Options.UseFont = true;
            this.buttonGoto.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185,185,185);
            this.buttonGoto.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonGoto, 1);
            this.buttonGoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGoto.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonGoto.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonGoto.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonGoto.Location = new System.Drawing.Point(217, 0);
            this.buttonGoto.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonGoto.Name = "buttonGoto";
            this.tablePanel1.SetRow(this.buttonGoto, 0);
            this.buttonGoto.Size = new System.Drawing.Size(93, 26);
            this.buttonGoto.TabIndex = 1;
            this.buttonGoto.Text = "GEHE ZU";
            this.buttonGoto.WantDrawFocusRectangle = true;
            this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185,185,185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 2);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(315, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "SCHLIESSEN";
            this.buttonOK.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 330);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(438, 44);
            this.formBottomPanel1.TabIndex = 9;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(438, 1);
            this.formTopHorizontalLine.TabIndex = 10;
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
            this.tablePanel1.Controls.Add(this.buttonGoto);
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(408, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // ShowFileAssetUsageForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 374);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 402);
            this.Name = "ShowFileAssetUsageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wo wird die Datei verwendet?";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowFileAssetUsageForm_FormClosing);
            this.Load += new System.EventHandler(this.ShowFileAssetUsageForm_Load);
            this.Shown += new System.EventHandler(this.ShowFileAssetUsageForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elementsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsGridView)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion
	}
}
