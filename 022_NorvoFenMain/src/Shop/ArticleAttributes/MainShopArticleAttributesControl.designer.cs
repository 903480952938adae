namespace NorvoFen.Main.Shop.ArticleAttributes
{
	partial class MainShopArticleAttributesControl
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
            components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.filterTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.attributesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.attributesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.filterTimer = new System.Windows.Forms.Timer(this.components);
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.filterTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonNew2
            // 
            this.buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonNew2.Appearance.Options.UseFont = true;
            this.buttonNew2.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonNew2, 0);
            this.buttonNew2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNew2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew2.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNew2.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNew2.Location = new System.Drawing.Point(0, 0);
            this.buttonNew2.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNew2.Name = "buttonNew2";
            this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
            this.buttonNew2.Size = new System.Drawing.Size(115, 22);
            this.buttonNew2.TabIndex = 0;
            this.buttonNew2.Text = "NEUES ATTRIBUT";
            this.buttonNew2.WantDrawFocusRectangle = true;
            this.buttonNew2.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // filterTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.filterTextBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.filterTextBox, 2);
            this.filterTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterTextBox.Location = new System.Drawing.Point(0, 273);
            this.filterTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.filterTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filterTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.filterTextBox.Properties.Appearance.Options.UseFont = true;
            this.filterTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.filterTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.filterTextBox.Properties.AutoHeight = false;
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            serializableAppearanceObject4.Options.UseForeColor = true;
            serializableAppearanceObject4.Options.UseTextOptions = true;
            this.filterTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.filterTextBox.Properties.NullValuePrompt = "Filter";
            this.filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.Placeholder;
            this.filterTextBox.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.filterTextBox_Properties_ButtonClick);
            this.myNormalTablePanel1.SetRow(this.filterTextBox, 2);
            this.filterTextBox.Size = new System.Drawing.Size(358, 30);
            this.filterTextBox.TabIndex = 2;
            this.filterTextBox.EditValueChanged += new System.EventHandler(this.filterTextBox_EditValueChanged);
            // 
            // attributesGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.attributesGridControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.attributesGridControl, 2);
            this.attributesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridControl.Location = new System.Drawing.Point(0, 34);
            this.attributesGridControl.MainView = this.attributesGridView;
            this.attributesGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 6);
            this.attributesGridControl.Name = "attributesGridControl";
            this.myNormalTablePanel1.SetRow(this.attributesGridControl, 1);
            this.attributesGridControl.Size = new System.Drawing.Size(358, 233);
            this.attributesGridControl.TabIndex = 1;
            this.attributesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.attributesGridView});
            // 
            // attributesGridView
            // 
            this.attributesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.gridColumn1});
            this.attributesGridView.DetailHeight = 297;
            this.attributesGridView.EmptyText = "Keine Elemente";
            this.attributesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.attributesGridView.ForbidGroupRowSelection = true;
            this.attributesGridView.GridControl = this.attributesGridControl;
            this.attributesGridView.GroupFormat = "[#image]{1} {2}";
            this.attributesGridView.Name = "attributesGridView";
            this.attributesGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.attributesGridView.OptionsBehavior.Editable = false;
            this.attributesGridView.OptionsCustomization.AllowColumnMoving = false;
            this.attributesGridView.OptionsCustomization.AllowFilter = false;
            this.attributesGridView.OptionsCustomization.AllowGroup = false;
            this.attributesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.attributesGridView.OptionsEditForm.PopupEditFormWidth = 700;
            this.attributesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.attributesGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.attributesGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.attributesGridView.OptionsSelection.MultiSelect = true;
            this.attributesGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.attributesGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.attributesGridView.OptionsView.EnableAppearanceOddRow = true;
            this.attributesGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.attributesGridView.OptionsView.ShowGroupPanel = false;
            this.attributesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.attributesGridView.OptionsView.ShowIndicator = false;
            this.attributesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.attributesGridView.WantHotTrack = true;
            this.attributesGridView.WantHoverMenuIcon = true;
            this.attributesGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.attributesGridView_NeedShowHoverMenu);
            this.attributesGridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.attributesGridView_SingleClick);
            this.attributesGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.attributesGridView_PopupMenuShowing);
            this.attributesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.attributesGridView_SelectionChanged);
            this.attributesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.attributesGridView_FocusedRowChanged);
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.MinWidth = 17;
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            this.nameGridColumn.Width = 133;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Typ";
            this.gridColumn1.FieldName = "Type";
            this.gridColumn1.MinWidth = 17;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 66;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonEdit,
            this.buttonDelete});
            this.barManager.MaxItemId = 18;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(358, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 303);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(358, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 303);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(358, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 303);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Caption = "Bearbeiten";
            this.buttonEdit.Id = 15;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEdit_ItemClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Caption = "Löschen";
            this.buttonDelete.Id = 16;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_ItemClick);
            // 
            // contextPopupMenu
            // 
            this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete)});
            this.contextPopupMenu.Manager = this.barManager;
            this.contextPopupMenu.Name = "contextPopupMenu";
            // 
            // filterTimer
            // 
            this.filterTimer.Tick += new System.EventHandler(this.filterTimer_Tick);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 120F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.filterTextBox);
            this.myNormalTablePanel1.Controls.Add(this.attributesGridControl);
            this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(358, 303);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // MainShopArticleAttributesControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainShopArticleAttributesControl";
            this.Size = new System.Drawing.Size(358, 303);
            this.Load += new System.EventHandler(this.MainShopArticleAttributesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.filterTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
		private ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit filterTextBox;
		private ExtendedControls.Core.Skinning.CustomGrid.MyGridControl attributesGridControl;
		private ExtendedControls.Core.Skinning.CustomGrid.MyGridView attributesGridView;
		private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
		private ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem buttonEdit;
		private DevExpress.XtraBars.BarButtonItem buttonDelete;
		private ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
		private System.Windows.Forms.Timer filterTimer;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
