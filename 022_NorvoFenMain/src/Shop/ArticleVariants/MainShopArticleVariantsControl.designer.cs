using DevExpress.XtraGrid.Columns;

namespace NorvoFen.Main.Shop.ArticleVariants;

public partial class MainShopArticleVariantsControl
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            buttonNew2 = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            articleVariantsGridControl = new ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            articleVariantsGridView = new ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            gridColumn3 = new GridColumn();
            gridColumn1 = new GridColumn();
            barManager = new ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            buttonEdit = new DevExpress.XtraBars.BarButtonItem();
            buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            contextPopupMenu = new ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            manageOptionsLink = new ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)articleVariantsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)articleVariantsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextPopupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)manageOptionsLink.Properties).BeginInit();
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
            buttonNew2.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNew2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonNew2.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonNew2.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonNew2.Location = new System.Drawing.Point(0, 0);
            buttonNew2.Margin = new System.Windows.Forms.Padding(0);
            buttonNew2.MinimumSize = new System.Drawing.Size(0, 26);
            buttonNew2.Name = "buttonNew2";
            myNormalTablePanel1.SetRow(buttonNew2, 0);
            buttonNew2.Size = new System.Drawing.Size(130, 26);
            buttonNew2.TabIndex = 6;
            buttonNew2.Text = "NEUE VARIANTE";
            buttonNew2.WantDrawFocusRectangle = true;
            buttonNew2.Click += buttonNew_Click;
            // 
            // articleVariantsGridControl
            // 
            myNormalTablePanel1.SetColumn(articleVariantsGridControl, 0);
            myNormalTablePanel1.SetColumnSpan(articleVariantsGridControl, 3);
            articleVariantsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            articleVariantsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridControl.Location = new System.Drawing.Point(0, 38);
            articleVariantsGridControl.MainView = articleVariantsGridView;
            articleVariantsGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            articleVariantsGridControl.Name = "articleVariantsGridControl";
            myNormalTablePanel1.SetRow(articleVariantsGridControl, 1);
            articleVariantsGridControl.Size = new System.Drawing.Size(423, 345);
            articleVariantsGridControl.TabIndex = 7;
            articleVariantsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { articleVariantsGridView });
            // 
            // articleVariantsGridView
            // 
            articleVariantsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleVariantsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn3, gridColumn1 });
            articleVariantsGridView.DetailHeight = 297;
            articleVariantsGridView.EmptyText = "Keine Elemente";
            articleVariantsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            articleVariantsGridView.ForbidGroupRowSelection = true;
            articleVariantsGridView.GridControl = articleVariantsGridControl;
            articleVariantsGridView.GroupFormat = "[#image]{1} {2}";
            articleVariantsGridView.Name = "articleVariantsGridView";
            articleVariantsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            articleVariantsGridView.OptionsBehavior.Editable = false;
            articleVariantsGridView.OptionsCustomization.AllowColumnMoving = false;
            articleVariantsGridView.OptionsCustomization.AllowFilter = false;
            articleVariantsGridView.OptionsCustomization.AllowGroup = false;
            articleVariantsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            articleVariantsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            articleVariantsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            articleVariantsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            articleVariantsGridView.OptionsSelection.MultiSelect = true;
            articleVariantsGridView.OptionsSelection.UseIndicatorForSelection = false;
            articleVariantsGridView.OptionsView.EnableAppearanceEvenRow = true;
            articleVariantsGridView.OptionsView.EnableAppearanceOddRow = true;
            articleVariantsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            articleVariantsGridView.OptionsView.ShowGroupPanel = false;
            articleVariantsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            articleVariantsGridView.OptionsView.ShowIndicator = false;
            articleVariantsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            articleVariantsGridView.WantHotTrack = true;
            articleVariantsGridView.WantHoverMenuIcon = true;
            articleVariantsGridView.NeedShowHoverMenu += articleVariantsGridView_NeedShowHoverMenu;
            articleVariantsGridView.SingleClick += articleVariantsGridView_SingleClick;
            articleVariantsGridView.PopupMenuShowing += articleVariantsGridView_PopupMenuShowing;
            articleVariantsGridView.SelectionChanged += articleVariantsGridView_SelectionChanged;
            articleVariantsGridView.FocusedRowChanged += articleVariantsGridView_FocusedRowChanged;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Optionen";
            gridColumn3.FieldName = "Options";
            gridColumn3.MinWidth = 17;
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 0;
            gridColumn3.Width = 66;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Preis";
            gridColumn1.FieldName = "Price";
            gridColumn1.MaxWidth = 105;
            gridColumn1.MinWidth = 105;
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.FixedWidth = true;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 1;
            gridColumn1.Width = 87;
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
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(423, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 383);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(423, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 383);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(423, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 383);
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
            // manageOptionsLink
            // 
            manageOptionsLink.AllowAutoWidth = true;
            manageOptionsLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            manageOptionsLink.CausesValidation = false;
            myNormalTablePanel1.SetColumn(manageOptionsLink, 2);
            manageOptionsLink.EditValue = "Optionen verwalten";
            manageOptionsLink.HoverColor = System.Drawing.Color.Empty;
            manageOptionsLink.Location = new System.Drawing.Point(290, 2);
            manageOptionsLink.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            manageOptionsLink.Name = "manageOptionsLink";
            manageOptionsLink.Properties.AllowFocused = false;
            manageOptionsLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            manageOptionsLink.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            manageOptionsLink.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            manageOptionsLink.Properties.Appearance.Options.UseBackColor = true;
            manageOptionsLink.Properties.Appearance.Options.UseFont = true;
            manageOptionsLink.Properties.Appearance.Options.UseForeColor = true;
            manageOptionsLink.Properties.Appearance.Options.UseTextOptions = true;
            manageOptionsLink.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            manageOptionsLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            manageOptionsLink.Properties.ReadOnly = true;
            myNormalTablePanel1.SetRow(manageOptionsLink, 0);
            manageOptionsLink.Size = new System.Drawing.Size(133, 22);
            manageOptionsLink.TabIndex = 12;
            manageOptionsLink.OpenLink += manageOptionsLink_OpenLink;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 130F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel1.Controls.Add(buttonNew2);
            myNormalTablePanel1.Controls.Add(articleVariantsGridControl);
            myNormalTablePanel1.Controls.Add(manageOptionsLink);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(423, 383);
            myNormalTablePanel1.TabIndex = 17;
            // 
            // MainShopArticleVariantsControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "MainShopArticleVariantsControl";
            Size = new System.Drawing.Size(423, 383);
            Load += MainShopArticleVariantsControl_Load;
            ((System.ComponentModel.ISupportInitialize)articleVariantsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)articleVariantsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextPopupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)manageOptionsLink.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
    private ExtendedControls.Core.Skinning.CustomGrid.MyGridControl articleVariantsGridControl;
    private ExtendedControls.Core.Skinning.CustomGrid.MyGridView articleVariantsGridView;
    private GridColumn gridColumn1;
    private GridColumn gridColumn3;
    private ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem buttonEdit;
    private DevExpress.XtraBars.BarButtonItem buttonDelete;
    private ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
    private ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit manageOptionsLink;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
