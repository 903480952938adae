namespace NorvoFen.Main.Shop.PaymentMethods
{
    partial class MainShopPaymentMethodsControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainShopPaymentMethodsControl));
            this.paymentMethodsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.paymentMethodsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewPaymentMethodPayPal = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewPaymentMethodCreditCardStripe = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewPaymentMethodVorkasse = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewPaymentMethodInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewPaymentMethodNachnahme = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewPaymentMethodManuell = new DevExpress.XtraBars.BarButtonItem();
            this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.newPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // paymentMethodsGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.paymentMethodsGridControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.paymentMethodsGridControl, 2);
            this.paymentMethodsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentMethodsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridControl.Location = new System.Drawing.Point(0, 38);
            this.paymentMethodsGridControl.MainView = this.paymentMethodsGridView;
            this.paymentMethodsGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.paymentMethodsGridControl.Name = "paymentMethodsGridControl";
            this.myNormalTablePanel1.SetRow(this.paymentMethodsGridControl, 1);
            this.paymentMethodsGridControl.Size = new System.Drawing.Size(431, 407);
            this.paymentMethodsGridControl.TabIndex = 1;
            this.paymentMethodsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.paymentMethodsGridView});
            // 
            // paymentMethodsGridView
            // 
            this.paymentMethodsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.paymentMethodsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.gridColumn2,
            this.gridColumn3});
            this.paymentMethodsGridView.EmptyText = "Keine Elemente";
            this.paymentMethodsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.paymentMethodsGridView.ForbidGroupRowSelection = true;
            this.paymentMethodsGridView.GridControl = this.paymentMethodsGridControl;
            this.paymentMethodsGridView.GroupFormat = "[#image]{1} {2}";
            this.paymentMethodsGridView.Name = "paymentMethodsGridView";
            this.paymentMethodsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.paymentMethodsGridView.OptionsBehavior.Editable = false;
            this.paymentMethodsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.paymentMethodsGridView.OptionsCustomization.AllowFilter = false;
            this.paymentMethodsGridView.OptionsCustomization.AllowGroup = false;
            this.paymentMethodsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.paymentMethodsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.paymentMethodsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.paymentMethodsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.paymentMethodsGridView.OptionsSelection.MultiSelect = true;
            this.paymentMethodsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.paymentMethodsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.paymentMethodsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.paymentMethodsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.paymentMethodsGridView.OptionsView.ShowGroupPanel = false;
            this.paymentMethodsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.paymentMethodsGridView.OptionsView.ShowIndicator = false;
            this.paymentMethodsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.paymentMethodsGridView.WantHotTrack = true;
            this.paymentMethodsGridView.WantHoverMenuIcon = true;
            this.paymentMethodsGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.paymentMethodsGridView_NeedShowHoverMenu);
            this.paymentMethodsGridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.paymentMethodsGridView_SingleClick);
            this.paymentMethodsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.discountsGridView_RowCellStyle);
            this.paymentMethodsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.paymentMethodsGridView_PopupMenuShowing);
            this.paymentMethodsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.paymentMethodsGridView_SelectionChanged);
            this.paymentMethodsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.paymentMethodsGridView_FocusedRowChanged);
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            this.nameGridColumn.Width = 317;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn2.Caption = "Betrag";
            this.gridColumn2.FieldName = "Amount";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 100;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "Aktiv";
            this.gridColumn3.FieldName = "IsActive";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 80;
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
            this.buttonDelete,
            this.buttonSetActiveInactive,
            this.buttonNewPaymentMethodPayPal,
            this.buttonNewPaymentMethodCreditCardStripe,
            this.buttonNewPaymentMethodVorkasse,
            this.buttonNewPaymentMethodInvoice,
            this.buttonNewPaymentMethodNachnahme,
            this.buttonNewPaymentMethodManuell});
            this.barManager.MaxItemId = 25;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(431, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 445);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(431, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 445);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(431, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 445);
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
            // buttonSetActiveInactive
            // 
            this.buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
            this.buttonSetActiveInactive.Id = 18;
            this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
            this.buttonSetActiveInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
            // 
            // buttonNewPaymentMethodPayPal
            // 
            this.buttonNewPaymentMethodPayPal.Caption = "PayPal";
            this.buttonNewPaymentMethodPayPal.Id = 19;
            this.buttonNewPaymentMethodPayPal.Name = "buttonNewPaymentMethodPayPal";
            this.buttonNewPaymentMethodPayPal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewPaymentMethodPayPal_ItemClick);
            // 
            // buttonNewPaymentMethodCreditCardStripe
            // 
            this.buttonNewPaymentMethodCreditCardStripe.Caption = "Kreditkarte (Stripe.com)";
            this.buttonNewPaymentMethodCreditCardStripe.Id = 20;
            this.buttonNewPaymentMethodCreditCardStripe.Name = "buttonNewPaymentMethodCreditCardStripe";
            this.buttonNewPaymentMethodCreditCardStripe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewPaymentMethodCreditCardStripe_ItemClick);
            // 
            // buttonNewPaymentMethodVorkasse
            // 
            this.buttonNewPaymentMethodVorkasse.Caption = "Vorkasse";
            this.buttonNewPaymentMethodVorkasse.Id = 21;
            this.buttonNewPaymentMethodVorkasse.Name = "buttonNewPaymentMethodVorkasse";
            this.buttonNewPaymentMethodVorkasse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewPaymentMethodVorkasse_ItemClick);
            // 
            // buttonNewPaymentMethodInvoice
            // 
            this.buttonNewPaymentMethodInvoice.Caption = "Rechnung";
            this.buttonNewPaymentMethodInvoice.Id = 22;
            this.buttonNewPaymentMethodInvoice.Name = "buttonNewPaymentMethodInvoice";
            this.buttonNewPaymentMethodInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewPaymentMethodInvoice_ItemClick);
            // 
            // buttonNewPaymentMethodNachnahme
            // 
            this.buttonNewPaymentMethodNachnahme.Caption = "Nachnahme";
            this.buttonNewPaymentMethodNachnahme.Id = 23;
            this.buttonNewPaymentMethodNachnahme.Name = "buttonNewPaymentMethodNachnahme";
            this.buttonNewPaymentMethodNachnahme.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewPaymentMethodNachnahme_ItemClick);
            // 
            // buttonNewPaymentMethodManuell
            // 
            this.buttonNewPaymentMethodManuell.Caption = "Manuelle Zahlung";
            this.buttonNewPaymentMethodManuell.Id = 24;
            this.buttonNewPaymentMethodManuell.Name = "buttonNewPaymentMethodManuell";
            this.buttonNewPaymentMethodManuell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewPaymentMethodManuell_ItemClick);
            // 
            // contextPopupMenu
            // 
            this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSetActiveInactive, true)});
            this.contextPopupMenu.Manager = this.barManager;
            this.contextPopupMenu.Name = "contextPopupMenu";
            // 
            // newPopupMenu
            // 
            this.newPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNewPaymentMethodPayPal),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNewPaymentMethodCreditCardStripe),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNewPaymentMethodVorkasse),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNewPaymentMethodInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNewPaymentMethodNachnahme),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNewPaymentMethodManuell, true)});
            this.newPopupMenu.Manager = this.barManager;
            this.newPopupMenu.Name = "newPopupMenu";
            this.newPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.newPopupMenu_BeforePopup);
            // 
            // buttonNew2
            // 
            this.buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonNew2.Appearance.Options.UseFont = true;
            this.buttonNew2.Appearance.Options.UseTextOptions = true;
            this.buttonNew2.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.buttonNew2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.myNormalTablePanel1.SetColumn(this.buttonNew2, 0);
            this.buttonNew2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNew2.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.buttonNew2.DropDownControl = this.newPopupMenu;
            this.buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNew2.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonNew2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNew2.ImageOptions.SvgImage")));
            this.buttonNew2.Location = new System.Drawing.Point(0, 0);
            this.buttonNew2.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNew2.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonNew2.Name = "buttonNew2";
            this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
            this.buttonNew2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonNew2.Size = new System.Drawing.Size(160, 26);
            this.buttonNew2.TabIndex = 0;
            this.buttonNew2.Text = "NEUE ZAHLUNGSART";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 160F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.paymentMethodsGridControl);
            this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(431, 445);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // MainShopPaymentMethodsControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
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
            this.Name = "MainShopPaymentMethodsControl";
            this.Size = new System.Drawing.Size(431, 445);
            this.Load += new System.EventHandler(this.MainShopPaymentMethodsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentMethodsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl paymentMethodsGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView paymentMethodsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonEdit;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
        private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu newPopupMenu;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton buttonNew2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraBars.BarButtonItem buttonNewPaymentMethodPayPal;
        private DevExpress.XtraBars.BarButtonItem buttonNewPaymentMethodCreditCardStripe;
        private DevExpress.XtraBars.BarButtonItem buttonNewPaymentMethodVorkasse;
        private DevExpress.XtraBars.BarButtonItem buttonNewPaymentMethodInvoice;
        private DevExpress.XtraBars.BarButtonItem buttonNewPaymentMethodNachnahme;
        private DevExpress.XtraBars.BarButtonItem buttonNewPaymentMethodManuell;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
