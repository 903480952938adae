namespace NorvoFen.Main.Project.Settings.InternalLists
{
    partial class InternalListsAndQueuesRenderingContentControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            myPanelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            renderingGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            renderingGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            renderingIDGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            renderingTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            renderingDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            renderingSourcePathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            renderingDestinationPathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            CmdRemoveRenderQueueItem = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            CmdRemoveAllRenderQueueItems = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)myPanelControl1).BeginInit();
            myPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)renderingGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)renderingGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // myPanelControl1
            // 
            myPanelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            myPanelControl1.Appearance.Options.UseBackColor = true;
            myPanelControl1.AutoSize = true;
            myPanelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            myNormalTablePanel1.SetColumn(myPanelControl1, 0);
            myPanelControl1.Controls.Add(renderingGridControl);
            myPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            myPanelControl1.Location = new System.Drawing.Point(0, 0);
            myPanelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            myPanelControl1.Name = "myPanelControl1";
            myNormalTablePanel1.SetRow(myPanelControl1, 0);
            myNormalTablePanel1.SetRowSpan(myPanelControl1, 3);
            myPanelControl1.Size = new System.Drawing.Size(357, 292);
            myPanelControl1.TabIndex = 3;
            // 
            // renderingGridControl
            // 
            renderingGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            renderingGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridControl.Location = new System.Drawing.Point(0, 0);
            renderingGridControl.MainView = renderingGridView;
            renderingGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            renderingGridControl.Name = "renderingGridControl";
            renderingGridControl.Size = new System.Drawing.Size(357, 292);
            renderingGridControl.TabIndex = 3;
            renderingGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { renderingGridView });
            // 
            // renderingGridView
            // 
            renderingGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { renderingIDGridColumn, renderingTypeGridColumn, renderingDateGridColumn, renderingSourcePathGridColumn, renderingDestinationPathGridColumn });
            renderingGridView.DetailHeight = 297;
            renderingGridView.EmptyText = "Keine Elemente";
            renderingGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            renderingGridView.GridControl = renderingGridControl;
            renderingGridView.Name = "renderingGridView";
            renderingGridView.OptionsBehavior.Editable = false;
            renderingGridView.OptionsCustomization.AllowColumnMoving = false;
            renderingGridView.OptionsCustomization.AllowFilter = false;
            renderingGridView.OptionsCustomization.AllowGroup = false;
            renderingGridView.OptionsCustomization.AllowQuickHideColumns = false;
            renderingGridView.OptionsEditForm.PopupEditFormWidth = 700;
            renderingGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            renderingGridView.OptionsSelection.UseIndicatorForSelection = false;
            renderingGridView.OptionsView.ColumnAutoWidth = false;
            renderingGridView.OptionsView.EnableAppearanceEvenRow = true;
            renderingGridView.OptionsView.EnableAppearanceOddRow = true;
            renderingGridView.OptionsView.ShowGroupPanel = false;
            renderingGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            renderingGridView.OptionsView.ShowIndicator = false;
            renderingGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            renderingGridView.SelectionChanged += renderingGridView_SelectionChanged;
            renderingGridView.FocusedRowChanged += renderingGridView_FocusedRowChanged;
            renderingGridView.CustomColumnDisplayText += renderingGridView_CustomColumnDisplayText;
            // 
            // renderingIDGridColumn
            // 
            renderingIDGridColumn.Caption = "ID";
            renderingIDGridColumn.FieldName = "ID";
            renderingIDGridColumn.MinWidth = 17;
            renderingIDGridColumn.Name = "renderingIDGridColumn";
            renderingIDGridColumn.OptionsColumn.AllowMove = false;
            renderingIDGridColumn.OptionsColumn.AllowShowHide = false;
            renderingIDGridColumn.OptionsColumn.AllowSize = false;
            renderingIDGridColumn.OptionsColumn.FixedWidth = true;
            renderingIDGridColumn.Visible = true;
            renderingIDGridColumn.VisibleIndex = 0;
            renderingIDGridColumn.Width = 70;
            // 
            // renderingTypeGridColumn
            // 
            renderingTypeGridColumn.Caption = "Typ";
            renderingTypeGridColumn.FieldName = "Type";
            renderingTypeGridColumn.MinWidth = 17;
            renderingTypeGridColumn.Name = "renderingTypeGridColumn";
            renderingTypeGridColumn.OptionsColumn.AllowMove = false;
            renderingTypeGridColumn.OptionsColumn.AllowShowHide = false;
            renderingTypeGridColumn.OptionsColumn.AllowSize = false;
            renderingTypeGridColumn.OptionsColumn.FixedWidth = true;
            renderingTypeGridColumn.Visible = true;
            renderingTypeGridColumn.VisibleIndex = 1;
            renderingTypeGridColumn.Width = 70;
            // 
            // renderingDateGridColumn
            // 
            renderingDateGridColumn.Caption = "Datum";
            renderingDateGridColumn.FieldName = "Date";
            renderingDateGridColumn.MinWidth = 122;
            renderingDateGridColumn.Name = "renderingDateGridColumn";
            renderingDateGridColumn.OptionsColumn.AllowMove = false;
            renderingDateGridColumn.OptionsColumn.AllowShowHide = false;
            renderingDateGridColumn.OptionsColumn.AllowSize = false;
            renderingDateGridColumn.OptionsColumn.FixedWidth = true;
            renderingDateGridColumn.Visible = true;
            renderingDateGridColumn.VisibleIndex = 2;
            renderingDateGridColumn.Width = 122;
            // 
            // renderingSourcePathGridColumn
            // 
            renderingSourcePathGridColumn.Caption = "Quellpfad";
            renderingSourcePathGridColumn.FieldName = "SourcePath";
            renderingSourcePathGridColumn.MinWidth = 17;
            renderingSourcePathGridColumn.Name = "renderingSourcePathGridColumn";
            renderingSourcePathGridColumn.Visible = true;
            renderingSourcePathGridColumn.VisibleIndex = 3;
            renderingSourcePathGridColumn.Width = 17;
            // 
            // renderingDestinationPathGridColumn
            // 
            renderingDestinationPathGridColumn.Caption = "Zielpfad";
            renderingDestinationPathGridColumn.FieldName = "DestinationPath";
            renderingDestinationPathGridColumn.MinWidth = 17;
            renderingDestinationPathGridColumn.Name = "renderingDestinationPathGridColumn";
            renderingDestinationPathGridColumn.Visible = true;
            renderingDestinationPathGridColumn.VisibleIndex = 4;
            renderingDestinationPathGridColumn.Width = 17;
            // 
            // CmdRemoveRenderQueueItem
            // 
            CmdRemoveRenderQueueItem.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdRemoveRenderQueueItem.Appearance.Options.UseFont = true;
            CmdRemoveRenderQueueItem.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdRemoveRenderQueueItem.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(CmdRemoveRenderQueueItem, 1);
            CmdRemoveRenderQueueItem.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdRemoveRenderQueueItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            CmdRemoveRenderQueueItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdRemoveRenderQueueItem.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdRemoveRenderQueueItem.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdRemoveRenderQueueItem.Location = new System.Drawing.Point(361, 0);
            CmdRemoveRenderQueueItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            CmdRemoveRenderQueueItem.MinimumSize = new System.Drawing.Size(0, 26);
            CmdRemoveRenderQueueItem.Name = "CmdRemoveRenderQueueItem";
            myNormalTablePanel1.SetRow(CmdRemoveRenderQueueItem, 0);
            CmdRemoveRenderQueueItem.Size = new System.Drawing.Size(93, 26);
            CmdRemoveRenderQueueItem.TabIndex = 4;
            CmdRemoveRenderQueueItem.Text = "&ENTFERNEN";
            CmdRemoveRenderQueueItem.WantDrawFocusRectangle = true;
            CmdRemoveRenderQueueItem.Click += CmdRemoveRenderQueueItem_Click;
            // 
            // CmdRemoveAllRenderQueueItems
            // 
            CmdRemoveAllRenderQueueItems.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.False;
            CmdRemoveAllRenderQueueItems.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdRemoveAllRenderQueueItems.Appearance.Options.UseFont = true;
            CmdRemoveAllRenderQueueItems.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdRemoveAllRenderQueueItems.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(CmdRemoveAllRenderQueueItems, 1);
            CmdRemoveAllRenderQueueItems.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdRemoveAllRenderQueueItems.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            CmdRemoveAllRenderQueueItems.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdRemoveAllRenderQueueItems.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdRemoveAllRenderQueueItems.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdRemoveAllRenderQueueItems.Location = new System.Drawing.Point(361, 30);
            CmdRemoveAllRenderQueueItems.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            CmdRemoveAllRenderQueueItems.MinimumSize = new System.Drawing.Size(0, 26);
            CmdRemoveAllRenderQueueItems.Name = "CmdRemoveAllRenderQueueItems";
            myNormalTablePanel1.SetRow(CmdRemoveAllRenderQueueItems, 1);
            CmdRemoveAllRenderQueueItems.Size = new System.Drawing.Size(93, 26);
            CmdRemoveAllRenderQueueItems.TabIndex = 5;
            CmdRemoveAllRenderQueueItems.Text = "&ALLE ENTF.";
            CmdRemoveAllRenderQueueItems.ToolTip = "Strg+A zum Leeren <i>aller</i> Listen";
            CmdRemoveAllRenderQueueItems.WantDrawFocusRectangle = true;
            CmdRemoveAllRenderQueueItems.Click += CmdRemoveAllRenderQueueItems_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            myNormalTablePanel1.Controls.Add(CmdRemoveRenderQueueItem);
            myNormalTablePanel1.Controls.Add(myPanelControl1);
            myNormalTablePanel1.Controls.Add(CmdRemoveAllRenderQueueItems);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(454, 292);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // InternalListsAndQueuesRenderingContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "InternalListsAndQueuesRenderingContentControl";
            Size = new System.Drawing.Size(454, 292);
            Load += InternalListsAndQueuesRenderingContentControl_Load;
            ((System.ComponentModel.ISupportInitialize)myPanelControl1).EndInit();
            myPanelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)renderingGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)renderingGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl myPanelControl1;
        private ExtendedControls.Core.Skinning.CustomGrid.MyGridControl renderingGridControl;
        private ExtendedControls.Core.Skinning.CustomGrid.MyGridView renderingGridView;
        private DevExpress.XtraGrid.Columns.GridColumn renderingIDGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn renderingTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn renderingDateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn renderingSourcePathGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn renderingDestinationPathGridColumn;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemoveRenderQueueItem;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemoveAllRenderQueueItems;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
