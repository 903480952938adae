using System.Windows.Forms;

namespace NorvoFen.Main.Shop.Validation
{
    partial class ShopValidateResultsWizardContentControl
    {
        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit buttonDetailsDialog;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl linksGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView linksGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonGoto;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonFixIt;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonDetailsDialog = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            linksGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            linksGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            buttonGoto = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonFixIt = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)buttonDetailsDialog.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)linksGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)linksGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonDetailsDialog
            // 
            buttonDetailsDialog.AllowAutoWidth = true;
            buttonDetailsDialog.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonDetailsDialog.CausesValidation = false;
            buttonDetailsDialog.EditValue = "Details";
            buttonDetailsDialog.HoverColor = System.Drawing.Color.Empty;
            buttonDetailsDialog.Location = new System.Drawing.Point(452, 343);
            buttonDetailsDialog.Name = "buttonDetailsDialog";
            buttonDetailsDialog.Properties.AllowFocused = false;
            buttonDetailsDialog.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            buttonDetailsDialog.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            buttonDetailsDialog.Properties.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            buttonDetailsDialog.Properties.Appearance.Options.UseBackColor = true;
            buttonDetailsDialog.Properties.Appearance.Options.UseFont = true;
            buttonDetailsDialog.Properties.Appearance.Options.UseForeColor = true;
            buttonDetailsDialog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonDetailsDialog.Properties.ReadOnly = true;
            buttonDetailsDialog.Size = new System.Drawing.Size(47, 22);
            buttonDetailsDialog.TabIndex = 7;
            buttonDetailsDialog.TabStop = false;
            buttonDetailsDialog.OpenLink += buttonDetailsDialog_OpenLink;
            // 
            // linksGridControl
            // 
            myNormalTablePanel1.SetColumn(linksGridControl, 0);
            myNormalTablePanel1.SetColumnSpan(linksGridControl, 3);
            linksGridControl.Dock = DockStyle.Fill;
            linksGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridControl.Location = new System.Drawing.Point(0, 0);
            linksGridControl.MainView = linksGridView;
            linksGridControl.Margin = new Padding(0, 0, 0, 7);
            linksGridControl.Name = "linksGridControl";
            myNormalTablePanel1.SetRow(linksGridControl, 0);
            linksGridControl.Size = new System.Drawing.Size(499, 334);
            linksGridControl.TabIndex = 4;
            linksGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { linksGridView });
            // 
            // linksGridView
            // 
            linksGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            linksGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { nameGridColumn });
            linksGridView.EmptyText = "Keine Elemente";
            linksGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            linksGridView.GridControl = linksGridControl;
            linksGridView.Name = "linksGridView";
            linksGridView.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
            linksGridView.OptionsBehavior.Editable = false;
            linksGridView.OptionsCustomization.AllowColumnMoving = false;
            linksGridView.OptionsCustomization.AllowFilter = false;
            linksGridView.OptionsCustomization.AllowGroup = false;
            linksGridView.OptionsCustomization.AllowQuickHideColumns = false;
            linksGridView.OptionsDetail.EnableMasterViewMode = false;
            linksGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            linksGridView.OptionsSelection.UseIndicatorForSelection = false;
            linksGridView.OptionsView.EnableAppearanceEvenRow = true;
            linksGridView.OptionsView.EnableAppearanceOddRow = true;
            linksGridView.OptionsView.ShowColumnHeaders = false;
            linksGridView.OptionsView.ShowGroupPanel = false;
            linksGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            linksGridView.OptionsView.ShowIndicator = false;
            linksGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            linksGridView.SelectionChanged += linksGridView_SelectionChanged;
            linksGridView.FocusedRowChanged += linksGridView_FocusedRowChanged;
            linksGridView.DoubleClick += linksGridView_DoubleClick;
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Name";
            nameGridColumn.FieldName = "Title";
            nameGridColumn.Name = "nameGridColumn";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 0;
            nameGridColumn.Width = 110;
            // 
            // buttonGoto
            // 
            buttonGoto.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonGoto.Appearance.Options.UseFont = true;
            buttonGoto.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonGoto.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonGoto, 0);
            buttonGoto.Dock = DockStyle.Fill;
            buttonGoto.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonGoto.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonGoto.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonGoto.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonGoto.Location = new System.Drawing.Point(0, 341);
            buttonGoto.Margin = new Padding(0, 0, 5, 0);
            buttonGoto.Name = "buttonGoto";
            myNormalTablePanel1.SetRow(buttonGoto, 1);
            buttonGoto.Size = new System.Drawing.Size(103, 26);
            buttonGoto.TabIndex = 5;
            buttonGoto.Text = "GEHE ZU";
            buttonGoto.WantDrawFocusRectangle = true;
            buttonGoto.Click += buttonGoto_Click;
            // 
            // buttonFixIt
            // 
            buttonFixIt.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonFixIt.Appearance.Options.UseFont = true;
            buttonFixIt.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonFixIt.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonFixIt, 1);
            buttonFixIt.Dock = DockStyle.Fill;
            buttonFixIt.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonFixIt.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonFixIt.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonFixIt.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonFixIt.Location = new System.Drawing.Point(108, 341);
            buttonFixIt.Margin = new Padding(0);
            buttonFixIt.Name = "buttonFixIt";
            myNormalTablePanel1.SetRow(buttonFixIt, 1);
            buttonFixIt.Size = new System.Drawing.Size(103, 26);
            buttonFixIt.TabIndex = 6;
            buttonFixIt.Text = "KORRIGIEREN";
            buttonFixIt.WantDrawFocusRectangle = true;
            buttonFixIt.Click += buttonFixIt_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 108F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 103F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F) });
            myNormalTablePanel1.Controls.Add(buttonGoto);
            myNormalTablePanel1.Controls.Add(buttonFixIt);
            myNormalTablePanel1.Controls.Add(linksGridControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(499, 367);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopValidateResultsWizardContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(buttonDetailsDialog);
            Name = "ShopValidateResultsWizardContentControl";
            Size = new System.Drawing.Size(499, 367);
            ((System.ComponentModel.ISupportInitialize)buttonDetailsDialog.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)linksGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)linksGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
