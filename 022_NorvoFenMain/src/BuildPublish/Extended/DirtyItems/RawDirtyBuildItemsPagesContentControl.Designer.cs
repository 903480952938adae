using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.BuildPublish.Extended.DirtyItems
{
	partial class RawDirtyBuildItemsPagesContentControl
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
			if(disposing && (components != null))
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
            dirtyPagesGridControl = new MyGridControl();
            dirtyPagesGridView = new MyGridView();
            dirtyPageIDGridColumn = new GridColumn();
            dirtyPageNameGridColumn = new GridColumn();
            dirtyPageDateGridColumn = new GridColumn();
            dirtyPagePathGridColumn = new GridColumn();
            dirtyPagesDisplayModeComboBox = new MyComboBoxEdit();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)dirtyPagesGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dirtyPagesGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dirtyPagesDisplayModeComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // dirtyPagesGridControl
            // 
            myNormalTablePanel1.SetColumn(dirtyPagesGridControl, 0);
            dirtyPagesGridControl.Dock = DockStyle.Fill;
            dirtyPagesGridControl.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridControl.Location = new Point(0, 37);
            dirtyPagesGridControl.MainView = dirtyPagesGridView;
            dirtyPagesGridControl.Margin = new Padding(0);
            dirtyPagesGridControl.Name = "dirtyPagesGridControl";
            myNormalTablePanel1.SetRow(dirtyPagesGridControl, 1);
            dirtyPagesGridControl.Size = new Size(255, 273);
            dirtyPagesGridControl.TabIndex = 1;
            dirtyPagesGridControl.ViewCollection.AddRange(new BaseView[] { dirtyPagesGridView });
            // 
            // dirtyPagesGridView
            // 
            dirtyPagesGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
            dirtyPagesGridView.BorderStyle = BorderStyles.Simple;
            dirtyPagesGridView.Columns.AddRange(new GridColumn[] { dirtyPageIDGridColumn, dirtyPageNameGridColumn, dirtyPageDateGridColumn, dirtyPagePathGridColumn });
            dirtyPagesGridView.EmptyText = "Keine Elemente";
            dirtyPagesGridView.FocusRectStyle = DrawFocusRectStyle.None;
            dirtyPagesGridView.GridControl = dirtyPagesGridControl;
            dirtyPagesGridView.Name = "dirtyPagesGridView";
            dirtyPagesGridView.OptionsBehavior.Editable = false;
            dirtyPagesGridView.OptionsCustomization.AllowColumnMoving = false;
            dirtyPagesGridView.OptionsCustomization.AllowFilter = false;
            dirtyPagesGridView.OptionsCustomization.AllowGroup = false;
            dirtyPagesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            dirtyPagesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            dirtyPagesGridView.OptionsSelection.UseIndicatorForSelection = false;
            dirtyPagesGridView.OptionsView.EnableAppearanceEvenRow = true;
            dirtyPagesGridView.OptionsView.EnableAppearanceOddRow = true;
            dirtyPagesGridView.OptionsView.ShowGroupPanel = false;
            dirtyPagesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            dirtyPagesGridView.OptionsView.ShowIndicator = false;
            dirtyPagesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            dirtyPagesGridView.SelectionChanged += dirtyPagesGridView_SelectionChanged;
            dirtyPagesGridView.FocusedRowChanged += dirtyPagesGridView_FocusedRowChanged;
            dirtyPagesGridView.CustomColumnDisplayText += dirtyPagesGridView_CustomColumnDisplayText;
            // 
            // dirtyPageIDGridColumn
            // 
            dirtyPageIDGridColumn.Caption = "ID";
            dirtyPageIDGridColumn.FieldName = "ID";
            dirtyPageIDGridColumn.Name = "dirtyPageIDGridColumn";
            dirtyPageIDGridColumn.OptionsColumn.AllowMove = false;
            dirtyPageIDGridColumn.OptionsColumn.AllowShowHide = false;
            dirtyPageIDGridColumn.OptionsColumn.AllowSize = false;
            dirtyPageIDGridColumn.OptionsColumn.FixedWidth = true;
            dirtyPageIDGridColumn.Visible = true;
            dirtyPageIDGridColumn.VisibleIndex = 0;
            dirtyPageIDGridColumn.Width = 40;
            // 
            // dirtyPageNameGridColumn
            // 
            dirtyPageNameGridColumn.Caption = "Name";
            dirtyPageNameGridColumn.FieldName = "Name";
            dirtyPageNameGridColumn.Name = "dirtyPageNameGridColumn";
            dirtyPageNameGridColumn.Visible = true;
            dirtyPageNameGridColumn.VisibleIndex = 1;
            dirtyPageNameGridColumn.Width = 86;
            // 
            // dirtyPageDateGridColumn
            // 
            dirtyPageDateGridColumn.Caption = "Datum";
            dirtyPageDateGridColumn.FieldName = "Date";
            dirtyPageDateGridColumn.MinWidth = 140;
            dirtyPageDateGridColumn.Name = "dirtyPageDateGridColumn";
            dirtyPageDateGridColumn.OptionsColumn.AllowMove = false;
            dirtyPageDateGridColumn.OptionsColumn.AllowShowHide = false;
            dirtyPageDateGridColumn.OptionsColumn.AllowSize = false;
            dirtyPageDateGridColumn.OptionsColumn.FixedWidth = true;
            dirtyPageDateGridColumn.Visible = true;
            dirtyPageDateGridColumn.VisibleIndex = 2;
            dirtyPageDateGridColumn.Width = 140;
            // 
            // dirtyPagePathGridColumn
            // 
            dirtyPagePathGridColumn.Caption = "Pfad";
            dirtyPagePathGridColumn.FieldName = "Path";
            dirtyPagePathGridColumn.Name = "dirtyPagePathGridColumn";
            dirtyPagePathGridColumn.Visible = true;
            dirtyPagePathGridColumn.VisibleIndex = 3;
            dirtyPagePathGridColumn.Width = 144;
            // 
            // dirtyPagesDisplayModeComboBox
            // 
            myNormalTablePanel1.SetColumn(dirtyPagesDisplayModeComboBox, 0);
            dirtyPagesDisplayModeComboBox.DisplayMember = "Item1";
            dirtyPagesDisplayModeComboBox.Dock = DockStyle.Fill;
            dirtyPagesDisplayModeComboBox.Location = new Point(0, 0);
            dirtyPagesDisplayModeComboBox.Name = "dirtyPagesDisplayModeComboBox";
            dirtyPagesDisplayModeComboBox.Properties.AllowFocused = false;
            dirtyPagesDisplayModeComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            dirtyPagesDisplayModeComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            dirtyPagesDisplayModeComboBox.Properties.Appearance.Options.UseFont = true;
            dirtyPagesDisplayModeComboBox.Properties.Appearance.Options.UseForeColor = true;
            dirtyPagesDisplayModeComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            dirtyPagesDisplayModeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            dirtyPagesDisplayModeComboBox.Properties.AutoHeight = false;
            dirtyPagesDisplayModeComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dirtyPagesDisplayModeComboBox.Properties.NullValuePrompt = null;
            dirtyPagesDisplayModeComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.NullValue;
            dirtyPagesDisplayModeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(dirtyPagesDisplayModeComboBox, 0);
            dirtyPagesDisplayModeComboBox.Size = new Size(255, 30);
            dirtyPagesDisplayModeComboBox.TabIndex = 0;
            dirtyPagesDisplayModeComboBox.SelectedIndexChanged += dirtyPagesDisplayModeComboBox_SelectedIndexChanged;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(dirtyPagesDisplayModeComboBox);
            myNormalTablePanel1.Controls.Add(dirtyPagesGridControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new Size(255, 310);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // RawDirtyBuildItemsPagesContentControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(myNormalTablePanel1);
            Name = "RawDirtyBuildItemsPagesContentControl";
            Size = new Size(255, 310);
            ((System.ComponentModel.ISupportInitialize)dirtyPagesGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)dirtyPagesGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)dirtyPagesDisplayModeComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

		}

		#endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl dirtyPagesGridControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView dirtyPagesGridView;
    private DevExpress.XtraGrid.Columns.GridColumn dirtyPageIDGridColumn;
    private DevExpress.XtraGrid.Columns.GridColumn dirtyPageNameGridColumn;
    private DevExpress.XtraGrid.Columns.GridColumn dirtyPageDateGridColumn;
    private DevExpress.XtraGrid.Columns.GridColumn dirtyPagePathGridColumn;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit dirtyPagesDisplayModeComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
  }
}
