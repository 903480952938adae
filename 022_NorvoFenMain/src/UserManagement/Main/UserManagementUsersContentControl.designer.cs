namespace NorvoFen.Main.UserManagement.Main
{
    partial class UserManagementUsersContentControl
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
            this.usersGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.usersGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.categoryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.loginNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.emailGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonNewUser = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonEditUser = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonDeleteUser = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.usersGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usersGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // usersGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.usersGridControl, 0);
            this.usersGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usersGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridControl.Location = new System.Drawing.Point(0, 0);
            this.usersGridControl.MainView = this.usersGridView;
            this.usersGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.usersGridControl.Name = "usersGridControl";
            this.myNormalTablePanel1.SetRow(this.usersGridControl, 0);
            this.myNormalTablePanel1.SetRowSpan(this.usersGridControl, 4);
            this.usersGridControl.Size = new System.Drawing.Size(297, 296);
            this.usersGridControl.TabIndex = 8;
            this.usersGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.usersGridView});
            // 
            // usersGridView
            // 
            this.usersGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.usersGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.categoryGridColumn,
            this.nameGridColumn,
            this.loginNameGridColumn,
            this.emailGridColumn});
            this.usersGridView.DetailHeight = 297;
            this.usersGridView.EmptyText = "Keine Elemente";
            this.usersGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.usersGridView.GridControl = this.usersGridControl;
            this.usersGridView.GroupCount = 1;
            this.usersGridView.GroupFormat = "{1}";
            this.usersGridView.Name = "usersGridView";
            this.usersGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.usersGridView.OptionsBehavior.Editable = false;
            this.usersGridView.OptionsCustomization.AllowColumnMoving = false;
            this.usersGridView.OptionsCustomization.AllowFilter = false;
            this.usersGridView.OptionsCustomization.AllowGroup = false;
            this.usersGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.usersGridView.OptionsEditForm.PopupEditFormWidth = 700;
            this.usersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.usersGridView.OptionsSelection.MultiSelect = true;
            this.usersGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.usersGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.usersGridView.OptionsView.EnableAppearanceOddRow = true;
            this.usersGridView.OptionsView.ShowGroupPanel = false;
            this.usersGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.usersGridView.OptionsView.ShowIndicator = false;
            this.usersGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.usersGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.usersGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.usersGridView_RowCellStyle);
            this.usersGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.usersGridView_SelectionChanged);
            this.usersGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.usersGridView_FocusedRowChanged);
            this.usersGridView.DoubleClick += new System.EventHandler(this.usersListView_DoubleClick);
            // 
            // categoryGridColumn
            // 
            this.categoryGridColumn.Caption = "Category";
            this.categoryGridColumn.FieldName = "Category";
            this.categoryGridColumn.MinWidth = 17;
            this.categoryGridColumn.Name = "categoryGridColumn";
            this.categoryGridColumn.Width = 66;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.MinWidth = 17;
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            this.nameGridColumn.Width = 44;
            // 
            // loginNameGridColumn
            // 
            this.loginNameGridColumn.Caption = "Anmeldename";
            this.loginNameGridColumn.FieldName = "LoginName";
            this.loginNameGridColumn.MinWidth = 17;
            this.loginNameGridColumn.Name = "loginNameGridColumn";
            this.loginNameGridColumn.Visible = true;
            this.loginNameGridColumn.VisibleIndex = 1;
            this.loginNameGridColumn.Width = 44;
            // 
            // emailGridColumn
            // 
            this.emailGridColumn.Caption = "E-Mail";
            this.emailGridColumn.FieldName = "EMail";
            this.emailGridColumn.MinWidth = 17;
            this.emailGridColumn.Name = "emailGridColumn";
            this.emailGridColumn.Visible = true;
            this.emailGridColumn.VisibleIndex = 2;
            this.emailGridColumn.Width = 44;
            // 
            // buttonNewUser
            // 
            this.buttonNewUser.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonNewUser.Appearance.Options.UseFont = true;
            this.buttonNewUser.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonNewUser.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonNewUser, 1);
            this.buttonNewUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNewUser.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNewUser.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNewUser.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNewUser.Location = new System.Drawing.Point(301, 0);
            this.buttonNewUser.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonNewUser.Name = "buttonNewUser";
            this.myNormalTablePanel1.SetRow(this.buttonNewUser, 0);
            this.buttonNewUser.Size = new System.Drawing.Size(103, 26);
            this.buttonNewUser.TabIndex = 5;
            this.buttonNewUser.Text = "&NEU";
            this.buttonNewUser.WantDrawFocusRectangle = true;
            this.buttonNewUser.Click += new System.EventHandler(this.buttonNewUser_Click);
            // 
            // buttonEditUser
            // 
            this.buttonEditUser.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEditUser.Appearance.Options.UseFont = true;
            this.buttonEditUser.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonEditUser.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonEditUser, 1);
            this.buttonEditUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditUser.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEditUser.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonEditUser.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonEditUser.Location = new System.Drawing.Point(301, 30);
            this.buttonEditUser.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonEditUser.Name = "buttonEditUser";
            this.myNormalTablePanel1.SetRow(this.buttonEditUser, 1);
            this.buttonEditUser.Size = new System.Drawing.Size(103, 26);
            this.buttonEditUser.TabIndex = 6;
            this.buttonEditUser.Text = "&BEARBEITEN";
            this.buttonEditUser.WantDrawFocusRectangle = true;
            this.buttonEditUser.Click += new System.EventHandler(this.buttonEditUser_Click);
            // 
            // buttonDeleteUser
            // 
            this.buttonDeleteUser.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonDeleteUser.Appearance.Options.UseFont = true;
            this.buttonDeleteUser.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonDeleteUser.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonDeleteUser, 1);
            this.buttonDeleteUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDeleteUser.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDeleteUser.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDeleteUser.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDeleteUser.Location = new System.Drawing.Point(301, 60);
            this.buttonDeleteUser.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonDeleteUser.Name = "buttonDeleteUser";
            this.myNormalTablePanel1.SetRow(this.buttonDeleteUser, 2);
            this.buttonDeleteUser.Size = new System.Drawing.Size(103, 26);
            this.buttonDeleteUser.TabIndex = 7;
            this.buttonDeleteUser.Text = "&LÖSCHEN";
            this.buttonDeleteUser.WantDrawFocusRectangle = true;
            this.buttonDeleteUser.Click += new System.EventHandler(this.buttonDeleteUser_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonNewUser);
            this.myNormalTablePanel1.Controls.Add(this.usersGridControl);
            this.myNormalTablePanel1.Controls.Add(this.buttonEditUser);
            this.myNormalTablePanel1.Controls.Add(this.buttonDeleteUser);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(404, 296);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // UserManagementUsersContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "UserManagementUsersContentControl";
            this.Size = new System.Drawing.Size(404, 296);
            ((System.ComponentModel.ISupportInitialize)(this.usersGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usersGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl usersGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView usersGridView;
        private DevExpress.XtraGrid.Columns.GridColumn categoryGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn loginNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn emailGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNewUser;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonEditUser;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonDeleteUser;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
