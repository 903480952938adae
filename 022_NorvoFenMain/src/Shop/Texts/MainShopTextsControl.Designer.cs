using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Shop.Texts
{
	partial class MainShopTextsControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			textsGridControl = new MyGridControl();
			textsGridView = new MyGridView();
			categoryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			valueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnFilterSearchString = new DevExpress.XtraGrid.Columns.GridColumn();
			buttonEdit = new DevExpress.XtraBars.BarButtonItem();
			barManager = new MyBarManager(components);
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			contextPopupMenu = new MyPopupMenu(components);
			filterTimer = new System.Windows.Forms.Timer(components);
			filterTextBox = new MyButtonEdit();
			myNormalTablePanel1 = new MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)textsGridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textsGridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)contextPopupMenu).BeginInit();
			((System.ComponentModel.ISupportInitialize)filterTextBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)filterTextBox.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
			myNormalTablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// textsGridControl
			// 
			myNormalTablePanel1.SetColumn(textsGridControl, 0);
			textsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			textsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridControl.Location = new System.Drawing.Point(0, 0);
			textsGridControl.MainView = textsGridView;
			textsGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
			textsGridControl.Name = "textsGridControl";
			myNormalTablePanel1.SetRow(textsGridControl, 0);
			textsGridControl.Size = new System.Drawing.Size(330, 286);
			textsGridControl.TabIndex = 0;
			textsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { textsGridView });
			// 
			// textsGridView
			// 
			textsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
			textsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { categoryGridColumn, nameGridColumn, valueGridColumn, gridColumnFilterSearchString });
			textsGridView.EmptyText = "Keine Elemente";
			textsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			textsGridView.ForbidGroupRowSelection = true;
			textsGridView.GridControl = textsGridControl;
			textsGridView.GroupCount = 1;
			textsGridView.GroupFormat = "[#image]{1} {2}";
			textsGridView.Name = "textsGridView";
			textsGridView.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
			textsGridView.OptionsBehavior.AutoExpandAllGroups = true;
			textsGridView.OptionsBehavior.Editable = false;
			textsGridView.OptionsCustomization.AllowColumnMoving = false;
			textsGridView.OptionsCustomization.AllowFilter = false;
			textsGridView.OptionsCustomization.AllowGroup = false;
			textsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			textsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			textsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
			textsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
			textsGridView.OptionsSelection.MultiSelect = true;
			textsGridView.OptionsSelection.UseIndicatorForSelection = false;
			textsGridView.OptionsView.EnableAppearanceEvenRow = true;
			textsGridView.OptionsView.EnableAppearanceOddRow = true;
			textsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			textsGridView.OptionsView.ShowGroupPanel = false;
			textsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			textsGridView.OptionsView.ShowIndicator = false;
			textsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			textsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
			textsGridView.WantHotTrack = true;
			textsGridView.NeedShowHoverMenu += textsGridView_NeedShowHoverMenu;
			textsGridView.SingleClick += textsGridView_SingleClick;
			textsGridView.RowCellStyle += textsGridView_RowCellStyle;
			textsGridView.PopupMenuShowing += textsGridView_PopupMenuShowing;
			textsGridView.SelectionChanged += textsGridView_SelectionChanged;
			textsGridView.FocusedRowChanged += textsGridView_FocusedRowChanged;
			// 
			// categoryGridColumn
			// 
			categoryGridColumn.Caption = "Kategorie";
			categoryGridColumn.FieldName = "Category";
			categoryGridColumn.Name = "categoryGridColumn";
			categoryGridColumn.Visible = true;
			categoryGridColumn.VisibleIndex = 0;
			// 
			// nameGridColumn
			// 
			nameGridColumn.Caption = "Name";
			nameGridColumn.FieldName = "Name";
			nameGridColumn.Name = "nameGridColumn";
			nameGridColumn.Visible = true;
			nameGridColumn.VisibleIndex = 0;
			nameGridColumn.Width = 70;
			// 
			// valueGridColumn
			// 
			valueGridColumn.Caption = "Wert";
			valueGridColumn.FieldName = "ValueExcerpt";
			valueGridColumn.MinWidth = 10;
			valueGridColumn.Name = "valueGridColumn";
			valueGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			valueGridColumn.Visible = true;
			valueGridColumn.VisibleIndex = 1;
			valueGridColumn.Width = 100;
			// 
			// gridColumnFilterSearchString
			// 
			gridColumnFilterSearchString.Caption = "FilterSearchString";
			gridColumnFilterSearchString.FieldName = "FilterSearchString";
			gridColumnFilterSearchString.Name = "gridColumnFilterSearchString";
			// 
			// buttonEdit
			// 
			buttonEdit.Caption = "Bearbeiten";
			buttonEdit.Id = 18;
			buttonEdit.Name = "buttonEdit";
			buttonEdit.ItemClick += buttonEdit_ItemClick;
			// 
			// barManager
			// 
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonEdit });
			barManager.MaxItemId = 19;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new System.Drawing.Size(330, 0);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 323);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new System.Drawing.Size(330, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new System.Drawing.Size(0, 323);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(330, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new System.Drawing.Size(0, 323);
			// 
			// contextPopupMenu
			// 
			contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonEdit) });
			contextPopupMenu.Manager = barManager;
			contextPopupMenu.Name = "contextPopupMenu";
			// 
			// filterTimer
			// 
			filterTimer.Tick += filterTimer_Tick;
			// 
			// filterTextBox
			// 
			myNormalTablePanel1.SetColumn(filterTextBox, 0);
			filterTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			filterTextBox.Location = new System.Drawing.Point(0, 293);
			filterTextBox.Margin = new System.Windows.Forms.Padding(0);
			filterTextBox.Name = "filterTextBox";
			filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			filterTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			filterTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			filterTextBox.Properties.Appearance.Options.UseFont = true;
			filterTextBox.Properties.Appearance.Options.UseForeColor = true;
			filterTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			filterTextBox.Properties.AutoHeight = false;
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
			filterTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
			filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			filterTextBox.Properties.NullValuePrompt = "Filter";
			filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			filterTextBox.Properties.ButtonClick += filterTextBox_Properties_ButtonClick;
			myNormalTablePanel1.SetRow(filterTextBox, 1);
			filterTextBox.Size = new System.Drawing.Size(330, 30);
			filterTextBox.TabIndex = 1;
			filterTextBox.EditValueChanged += filterTextBox_EditValueChanged;
			// 
			// myNormalTablePanel1
			// 
			myNormalTablePanel1.AutoSize = false;
			myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
			myNormalTablePanel1.Controls.Add(filterTextBox);
			myNormalTablePanel1.Controls.Add(textsGridControl);
			myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			myNormalTablePanel1.Name = "myNormalTablePanel1";
			myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
			myNormalTablePanel1.Size = new System.Drawing.Size(330, 323);
			myNormalTablePanel1.TabIndex = 12;
			// 
			// MainShopTextsControl
			// 
			Appearance.BackColor = System.Drawing.Color.Transparent;
			Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(myNormalTablePanel1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "MainShopTextsControl";
			Size = new System.Drawing.Size(330, 323);
			Load += MainShopTextsControl_Load;
			((System.ComponentModel.ISupportInitialize)textsGridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textsGridView).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager).EndInit();
			((System.ComponentModel.ISupportInitialize)contextPopupMenu).EndInit();
			((System.ComponentModel.ISupportInitialize)filterTextBox.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)filterTextBox).EndInit();
			((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
			myNormalTablePanel1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion

		private MyGridControl textsGridControl;
		private MyGridView textsGridView;
		private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn valueGridColumn;
		private MyBarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private MyPopupMenu contextPopupMenu;
		private System.Windows.Forms.Timer filterTimer;
		private DevExpress.XtraBars.BarButtonItem buttonEdit;
		private DevExpress.XtraGrid.Columns.GridColumn categoryGridColumn;
		private MyButtonEdit filterTextBox;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFilterSearchString;
		private MyNormalTablePanel myNormalTablePanel1;
	}
}
