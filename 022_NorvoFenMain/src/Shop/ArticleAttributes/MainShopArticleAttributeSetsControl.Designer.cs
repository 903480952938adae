using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace NorvoFen.Main.Shop.ArticleAttributes
{
    partial class MainShopArticleAttributeSetsControl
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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            buttonNew2 = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            filterTextBox = new ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            attributeSetsGridControl = new ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            attributeSetsGridView = new ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            barManager = new ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            buttonEdit = new DevExpress.XtraBars.BarButtonItem();
            buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            contextPopupMenu = new ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            filterTimer = new System.Windows.Forms.Timer(components);
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)filterTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filterTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)attributeSetsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)attributeSetsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextPopupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonNew2
            // 
            buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonNew2.Appearance.Options.UseFont = true;
            buttonNew2.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonNew2, 0);
            buttonNew2.Dock = DockStyle.Fill;
            buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNew2.ImeMode = ImeMode.NoControl;
            buttonNew2.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonNew2.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonNew2.Location = new System.Drawing.Point(0, 0);
            buttonNew2.Margin = new Padding(0);
            buttonNew2.Name = "buttonNew2";
            myNormalTablePanel1.SetRow(buttonNew2, 0);
            buttonNew2.Size = new System.Drawing.Size(152, 22);
            buttonNew2.TabIndex = 0;
            buttonNew2.Text = "NEUER ATTRIBUTSATZ";
            buttonNew2.WantDrawFocusRectangle = true;
            buttonNew2.Click += buttonNew_Click;
            // 
            // filterTextBox
            // 
            myNormalTablePanel1.SetColumn(filterTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(filterTextBox, 2);
            filterTextBox.Dock = DockStyle.Top;
            filterTextBox.Location = new System.Drawing.Point(0, 307);
            filterTextBox.Margin = new Padding(0);
            filterTextBox.Name = "filterTextBox";
            filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            filterTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            filterTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            filterTextBox.Properties.Appearance.Options.UseFont = true;
            filterTextBox.Properties.Appearance.Options.UseForeColor = true;
            filterTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            filterTextBox.Properties.AutoHeight = false;
            serializableAppearanceObject.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject.Options.UseForeColor = true;
            serializableAppearanceObject.Options.UseTextOptions = true;
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            filterTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, true, false, editorButtonImageOptions, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject, serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            filterTextBox.Properties.NullValuePrompt = "Filter";
            filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            filterTextBox.Properties.ButtonClick += filterTextBox_Properties_ButtonClick;
            myNormalTablePanel1.SetRow(filterTextBox, 2);
            filterTextBox.Size = new System.Drawing.Size(377, 30);
            filterTextBox.TabIndex = 2;
            filterTextBox.EditValueChanged += filterTextBox_EditValueChanged;
            // 
            // attributeSetsGridControl
            // 
            attributeSetsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myNormalTablePanel1.SetColumn(attributeSetsGridControl, 0);
            myNormalTablePanel1.SetColumnSpan(attributeSetsGridControl, 2);
            attributeSetsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridControl.Location = new System.Drawing.Point(0, 34);
            attributeSetsGridControl.MainView = attributeSetsGridView;
            attributeSetsGridControl.Margin = new Padding(0, 12, 0, 6);
            attributeSetsGridControl.Name = "attributeSetsGridControl";
            myNormalTablePanel1.SetRow(attributeSetsGridControl, 1);
            attributeSetsGridControl.Size = new System.Drawing.Size(377, 266);
            attributeSetsGridControl.TabIndex = 1;
            attributeSetsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { attributeSetsGridView });
            // 
            // attributeSetsGridView
            // 
            attributeSetsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributeSetsGridView.Columns.AddRange(new GridColumn[] { nameGridColumn });
            attributeSetsGridView.DetailHeight = 297;
            attributeSetsGridView.EmptyText = "Keine Elemente";
            attributeSetsGridView.FocusRectStyle = DrawFocusRectStyle.None;
            attributeSetsGridView.ForbidGroupRowSelection = true;
            attributeSetsGridView.GridControl = attributeSetsGridControl;
            attributeSetsGridView.GroupFormat = "[#image]{1} {2}";
            attributeSetsGridView.Name = "attributeSetsGridView";
            attributeSetsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            attributeSetsGridView.OptionsBehavior.Editable = false;
            attributeSetsGridView.OptionsCustomization.AllowColumnMoving = false;
            attributeSetsGridView.OptionsCustomization.AllowFilter = false;
            attributeSetsGridView.OptionsCustomization.AllowGroup = false;
            attributeSetsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            attributeSetsGridView.OptionsEditForm.PopupEditFormWidth = 700;
            attributeSetsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            attributeSetsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            attributeSetsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            attributeSetsGridView.OptionsSelection.MultiSelect = true;
            attributeSetsGridView.OptionsSelection.UseIndicatorForSelection = false;
            attributeSetsGridView.OptionsView.EnableAppearanceEvenRow = true;
            attributeSetsGridView.OptionsView.EnableAppearanceOddRow = true;
            attributeSetsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            attributeSetsGridView.OptionsView.ShowGroupPanel = false;
            attributeSetsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            attributeSetsGridView.OptionsView.ShowIndicator = false;
            attributeSetsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            attributeSetsGridView.WantHotTrack = true;
            attributeSetsGridView.WantHoverMenuIcon = true;
            attributeSetsGridView.NeedShowHoverMenu += attributeSetsGridView_NeedShowHoverMenu;
            attributeSetsGridView.SingleClick += attributeSetsGridView_SingleClick;
            attributeSetsGridView.PopupMenuShowing += attributeSetsGridView_PopupMenuShowing;
            attributeSetsGridView.SelectionChanged += attributeSetsGridView_SelectionChanged;
            attributeSetsGridView.FocusedRowChanged += attributeSetsGridView_FocusedRowChanged;
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Name";
            nameGridColumn.FieldName = "Name";
            nameGridColumn.MinWidth = 17;
            nameGridColumn.Name = "nameGridColumn";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 0;
            nameGridColumn.Width = 133;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonEdit, buttonDelete });
            barManager.MaxItemId = 18;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(377, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 337);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(377, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 337);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(377, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 337);
            // 
            // buttonEdit
            // 
            buttonEdit.Caption = "Bearbeiten";
            buttonEdit.Id = 15;
            buttonEdit.Name = "buttonEdit";
            buttonEdit.ItemClick += buttonEdit_ItemClick;
            // 
            // buttonDelete
            // 
            buttonDelete.Caption = "Löschen";
            buttonDelete.Id = 16;
            buttonDelete.Name = "buttonDelete";
            buttonDelete.ItemClick += buttonDelete_ItemClick;
            // 
            // contextPopupMenu
            // 
            contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonEdit), new DevExpress.XtraBars.LinkPersistInfo(buttonDelete) });
            contextPopupMenu.Manager = barManager;
            contextPopupMenu.Name = "contextPopupMenu";
            // 
            // filterTimer
            // 
            filterTimer.Tick += filterTimer_Tick;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 140F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(filterTextBox);
            myNormalTablePanel1.Controls.Add(buttonNew2);
            myNormalTablePanel1.Controls.Add(attributeSetsGridControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(377, 337);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // MainShopArticleAttributeSetsControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "MainShopArticleAttributeSetsControl";
            Size = new System.Drawing.Size(377, 337);
            Load += MainShopArticleAttributeSetsControl_Load;
            ((System.ComponentModel.ISupportInitialize)filterTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)filterTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)attributeSetsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)attributeSetsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextPopupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
        private ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit filterTextBox;
        private ExtendedControls.Core.Skinning.CustomGrid.MyGridControl attributeSetsGridControl;
        private ExtendedControls.Core.Skinning.CustomGrid.MyGridView attributeSetsGridView;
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
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
