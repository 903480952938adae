namespace NorvoFen.Main.Tools.HyperLinkChecking {
	partial class CheckHyperlinksResultWizardContentControl {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.buttonDetailsDialog = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
			this.linksGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
			this.linksGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
			this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.buttonDeactivate = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonGoto = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.buttonDetailsDialog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.linksGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.linksGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonDetailsDialog
			// 
			this.buttonDetailsDialog.AllowAutoWidth = true;
			this.buttonDetailsDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDetailsDialog.CausesValidation = false;
			this.myNormalTablePanel1.SetColumn(this.buttonDetailsDialog, 3);
			this.buttonDetailsDialog.EditValue = "Details";
			this.buttonDetailsDialog.HoverColor = System.Drawing.Color.Empty;
			this.buttonDetailsDialog.Location = new System.Drawing.Point(371, 281);
			this.buttonDetailsDialog.Name = "buttonDetailsDialog";
			this.buttonDetailsDialog.Properties.AllowFocused = false;
			this.buttonDetailsDialog.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.buttonDetailsDialog.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.buttonDetailsDialog.Properties.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonDetailsDialog.Properties.Appearance.Options.UseBackColor = true;
			this.buttonDetailsDialog.Properties.Appearance.Options.UseFont = true;
			this.buttonDetailsDialog.Properties.Appearance.Options.UseForeColor = true;
			this.buttonDetailsDialog.Properties.Appearance.Options.UseTextOptions = true;
			this.buttonDetailsDialog.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.buttonDetailsDialog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonDetailsDialog.Properties.ReadOnly = true;
			this.myNormalTablePanel1.SetRow(this.buttonDetailsDialog, 1);
			this.buttonDetailsDialog.Size = new System.Drawing.Size(78, 22);
			this.buttonDetailsDialog.TabIndex = 8;
			this.buttonDetailsDialog.TabStop = false;
			this.buttonDetailsDialog.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.buttonDetailsDialog_OpenLink);
			// 
			// linksGridControl
			// 
			this.myNormalTablePanel1.SetColumn(this.linksGridControl, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.linksGridControl, 4);
			this.linksGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linksGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridControl.Location = new System.Drawing.Point(0, 0);
			this.linksGridControl.MainView = this.linksGridView;
			this.linksGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
			this.linksGridControl.Name = "linksGridControl";
			this.myNormalTablePanel1.SetRow(this.linksGridControl, 0);
			this.linksGridControl.Size = new System.Drawing.Size(449, 271);
			this.linksGridControl.TabIndex = 5;
			this.linksGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.linksGridView});
			// 
			// linksGridView
			// 
			this.linksGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.linksGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.nameGridColumn,
			this.descriptionGridColumn});
			this.linksGridView.DetailHeight = 297;
			this.linksGridView.EmptyText = "Keine Elemente";
			this.linksGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.linksGridView.GridControl = this.linksGridControl;
			this.linksGridView.Name = "linksGridView";
			this.linksGridView.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
			this.linksGridView.OptionsBehavior.Editable = false;
			this.linksGridView.OptionsCustomization.AllowColumnMoving = false;
			this.linksGridView.OptionsCustomization.AllowFilter = false;
			this.linksGridView.OptionsCustomization.AllowGroup = false;
			this.linksGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.linksGridView.OptionsDetail.EnableMasterViewMode = false;
			this.linksGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.linksGridView.OptionsSelection.UseIndicatorForSelection = false;
			this.linksGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.linksGridView.OptionsView.EnableAppearanceOddRow = true;
			this.linksGridView.OptionsView.ShowGroupPanel = false;
			this.linksGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.linksGridView.OptionsView.ShowIndicator = false;
			this.linksGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.linksGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.linksGridView_RowCellStyle);
			this.linksGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.linksGridView_SelectionChanged);
			this.linksGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.linksGridView_FocusedRowChanged);
			this.linksGridView.DoubleClick += new System.EventHandler(this.linksGridView_DoubleClick);
			// 
			// nameGridColumn
			// 
			this.nameGridColumn.Caption = "Name";
			this.nameGridColumn.FieldName = "Name";
			this.nameGridColumn.MinWidth = 17;
			this.nameGridColumn.Name = "nameGridColumn";
			this.nameGridColumn.Visible = true;
			this.nameGridColumn.VisibleIndex = 0;
			this.nameGridColumn.Width = 96;
			// 
			// descriptionGridColumn
			// 
			this.descriptionGridColumn.Caption = "Beschreibung";
			this.descriptionGridColumn.FieldName = "Description";
			this.descriptionGridColumn.MinWidth = 10;
			this.descriptionGridColumn.Name = "descriptionGridColumn";
			this.descriptionGridColumn.Visible = true;
			this.descriptionGridColumn.VisibleIndex = 1;
			this.descriptionGridColumn.Width = 96;
			// 
			// buttonDeactivate
			// 
			this.buttonDeactivate.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonDeactivate.Appearance.Options.UseFont = true;
			this.buttonDeactivate.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonDeactivate.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonDeactivate, 1);
			this.buttonDeactivate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonDeactivate.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonDeactivate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonDeactivate.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonDeactivate.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonDeactivate.Location = new System.Drawing.Point(98, 278);
			this.buttonDeactivate.Margin = new System.Windows.Forms.Padding(0);
			this.buttonDeactivate.MinimumSize = new System.Drawing.Size(106, 26);
			this.buttonDeactivate.Name = "buttonDeactivate";
			this.myNormalTablePanel1.SetRow(this.buttonDeactivate, 1);
			this.buttonDeactivate.Size = new System.Drawing.Size(120, 26);
			this.buttonDeactivate.TabIndex = 6;
			this.buttonDeactivate.Text = "INAKTIV SETZEN";
			this.buttonDeactivate.ToolTip = "Den ganzen Artikel, der den ungültigen Link enthält, deaktivieren";
			this.buttonDeactivate.WantDrawFocusRectangle = true;
			this.buttonDeactivate.Click += new System.EventHandler(this.buttonDeactivate_Click);
			// 
			// buttonGoto
			// 
			this.buttonGoto.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonGoto.Appearance.Options.UseFont = true;
			this.buttonGoto.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonGoto.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonGoto, 0);
			this.buttonGoto.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonGoto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonGoto.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonGoto.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonGoto.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonGoto.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonGoto.Location = new System.Drawing.Point(0, 278);
			this.buttonGoto.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.buttonGoto.MinimumSize = new System.Drawing.Size(93, 26);
			this.buttonGoto.Name = "buttonGoto";
			this.myNormalTablePanel1.SetRow(this.buttonGoto, 1);
			this.buttonGoto.Size = new System.Drawing.Size(94, 26);
			this.buttonGoto.TabIndex = 7;
			this.buttonGoto.Text = "GEHE ZU";
			this.buttonGoto.WantDrawFocusRectangle = true;
			this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 120F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
			this.myNormalTablePanel1.Controls.Add(this.buttonDetailsDialog);
			this.myNormalTablePanel1.Controls.Add(this.linksGridControl);
			this.myNormalTablePanel1.Controls.Add(this.buttonGoto);
			this.myNormalTablePanel1.Controls.Add(this.buttonDeactivate);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(449, 304);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// CheckHyperlinksResultWizardContentControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Name = "CheckHyperlinksResultWizardContentControl";
			this.Size = new System.Drawing.Size(449, 304);
			((System.ComponentModel.ISupportInitialize)(this.buttonDetailsDialog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.linksGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.linksGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit buttonDetailsDialog;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl linksGridControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView linksGridView;
		private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonDeactivate;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonGoto;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
