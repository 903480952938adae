/*
 * A user control that lists the shop's legal entities in a DevExpress grid and lets the user
 * create, edit and delete them. On load, the grid is filled from ShopLegalEntityController, using
 * the shared MainHost.Instance.ShopContext, and each model is projected to a view model. Every
 * create, edit or delete reloads the grid and then calls PerformUpdateUI, which re-derives whether
 * the Edit and Delete menu items are enabled. Edit and Delete appear only in a context popup menu,
 * shown on right-click or on the grid's hover icon. ValidateItem rejects any setup where two
 * entities share a language code, compared case-insensitively.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLayout;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.LegalEntities
{
    /// <summary>
    /// Control displaying legal entities (tenants) of the shop.
    /// </summary>
    public class MainShopLegalEntitiesControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainShopLegalEntitiesControl"/> class.
        /// </summary>
        public MainShopLegalEntitiesControl()
        {
            // This must run first, because the popup menu and grid view used below are created in
            // InitializeComponent.
            InitializeComponent();

            // The design-mode guard keeps the designer from reaching MainHost or the database.
            if (!DesignModeHelper.IsDesignMode)
            {
                // The helper is constructed for the popup menu and is not kept in a field.
                new PopupMenuCloseHelper(contextPopupMenu);

                legalEntitiesGridView.Init();
            }
        }

        #region Events

        private void MainShopLegalEntitiesControl_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // The order matters: the grid is filled before the UI update, so the button states
                // reflect the loaded rows.
                InitiallyFillLists();
                FillItemToControls();
                PerformUpdateUI();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the UI
        /// </summary>
        /// <param name="information">Information about the update</param>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Delete needs at least one selected row and Edit exactly one. For example, with
                // three rows selected Delete is enabled and Edit is not; with none, both are
                // disabled.
                buttonDelete.Enabled = legalEntitiesGridView.SelectedRowsCount > 0;
                buttonEdit.Enabled = legalEntitiesGridView.SelectedRowsCount == 1;
            }
        }

        /// <summary>
        /// Initially fills the lists
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            fillGrid();
        }

        /// <summary>
        /// Fills the grid with legal entities from the database
        /// </summary>
        private void fillGrid()
        {
            // The preserver is scoped around the reload, so it is disposed only after the new data
            // source has been assigned.
            using (new GridViewSelectionPreserver(legalEntitiesGridView))
            {
                legalEntitiesGridView.UserCellPadding = this.UserCellPaddingWide();

                // Each call creates a fresh controller and a new list. The Name, LanguageCode and
                // CurrencyCode columns bind to properties of these view models.
                legalEntitiesGridControl.DataSource = new ShopLegalEntityController(MainHost.Instance.ShopContext).GetAll().Select(m => m.ToViewModel(MainHost.Instance.ShopContext)).ToList();
            }
        }

        #endregion

        #region Button click handlers

        private void buttonEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Index 0 is safe to use here, because Edit is enabled only when exactly one row is
            // selected.
            int rowHandle = legalEntitiesGridView.GetSelectedRows()[0];
            var row = (ShopLegalEntityViewModel)legalEntitiesGridView.GetRow(rowHandle);

            using (var form = new ShopLegalEntityEditForm())
            {
                // The form works directly on the model behind the row, and the model is stored
                // only when the dialog returns OK.
                form.Initialize(row.Model);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The store call is passed as a delegate to ShopStoreHelper.ProtectStore. The
                    // grid is then reloaded so the row shows the saved values.
                    ShopStoreHelper.ProtectStore(() => new ShopLegalEntityController(MainHost.Instance.ShopContext).Store(row.Model));
                    fillGrid();
                    PerformUpdateUI();
                }
            }
        }

        private void buttonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Button2 (No) is the default button, so pressing Enter dismisses the prompt without
            // deleting.
            DialogResult result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = "Möchten Sie den Mandant wirklich endgültig löschen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, "Mandant löschen").SetButtonText(DialogResult.No, Properties.Resources.CancelButton));

            if (result == DialogResult.Yes)
            {
                using (new WaitCursor(this))
                {
                    ShopLegalEntityController controller = new ShopLegalEntityController(MainHost.Instance.ShopContext);

                    // One controller deletes every selected row in turn, and the grid is refilled
                    // only once, after the loop.
                    foreach (int itemHandle in legalEntitiesGridView.GetSelectedRows())
                    {
                        var row = (ShopLegalEntityViewModel)legalEntitiesGridView.GetRow(itemHandle);

                        controller.Delete(row.Model);
                    }

                    fillGrid();
                }

                // This runs after the wait cursor's scope has ended, so the buttons are
                // re-evaluated against the reloaded, possibly empty, grid.
                PerformUpdateUI();
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            using (var form = new ShopLegalEntityEditForm())
            {
                // The new model is initialized with the shop context. If the dialog is cancelled,
                // it is discarded without being stored.
                var entity = new ShopLegalEntityModel().Initialize(MainHost.Instance.ShopContext);

                form.Initialize(entity);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ShopStoreHelper.ProtectStore(() => new ShopLegalEntityController(MainHost.Instance.ShopContext).Store(entity));
                    fillGrid();
                    PerformUpdateUI();
                }
            }
        }

        #endregion

        #region Grid view event handlers

        private void legalEntitiesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void legalEntitiesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void legalEntitiesGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.Point);

            // A right-click outside a row shows no menu. Inside a row, that row becomes the only
            // selection, which enables Edit before the menu opens.
            if (info.InRow)
            {
                view.SafeSelectSingleRow(info.RowHandle);
                contextPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        private void legalEntitiesGridView_SingleClick(object sender, SingleClickEventArgs e)
        {
            // The UI is updated first so buttonEdit.Enabled matches the current selection, meaning
            // a single click opens the editor only when one row is selected.
            PerformUpdateUI();

            if (buttonEdit.Enabled)
            {
                buttonEdit.PerformClick();
            }
        }

        private void legalEntitiesGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
        {
            contextPopupMenu.ShowPopup(e.ScreenPosition);
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Fills the control to the item. Overridden to maintain validation logic.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // The validation exception passes straight through to whoever called
            // FillControlsToItem.
            ValidateItem();
        }

        /// <summary>
        /// Validates the item by checking for duplicate language codes.
        /// </summary>
        /// <exception cref="ValidationException">Thrown when multiple tenants share the same language</exception>
        public override void ValidateItem()
        {
            base.ValidateItem();

            ShopLegalEntityModel[] entities = new ShopLegalEntityController(MainHost.Instance.ShopContext).GetAll();

            // Codes are grouped after lowercasing, and Distinct drops repeated entries that
            // compare equal. For example, entities with "DE" and "de" form the group "de" with a
            // count of 2, which triggers the exception.
            var duplicates = entities
                .GroupBy(p => p.LanguageCode.ToLower())
                .Select(p => new { p.Key, Count = p.Distinct().Count() })
                .Where(p => p.Count > 1)
                .ToArray();

            if (duplicates.Any())
            {
                // Only the first duplicated code is named in the message, even when several codes
                // are duplicated.
                throw new ValidationException("Es sind mehrere Mandanten mit der Sprache „" + duplicates.First().Key + "“ definiert. Jede Sprache darf nur einmal vergeben werden.");
            }
        }

        #endregion

        #region Designer

#pragma warning disable IDE0044 // Add readonly modifier
        private System.ComponentModel.IContainer components;
        private MySimpleButton buttonNew2;
        private MyGridControl legalEntitiesGridControl;
        private MyGridView legalEntitiesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// This item is reachable only through the context popup menu. Its Enabled state also
        /// serves as the single-selection check used by the single-click handler.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem buttonEdit;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        /// <summary>
        /// The menu links buttonEdit and buttonDelete. It is created with the components container,
        /// so it is disposed along with it.
        /// </summary>
        private MyPopupMenu contextPopupMenu;
        private DevExpress.XtraGrid.Columns.GridColumn languageGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn currencyGridColumn;
        private MyNormalTablePanel myNormalTablePanel1;
#pragma warning restore IDE0044 // Add readonly modifier

        /// <summary>
        /// Disposing the components container releases the bar manager and popup menu, which were
        /// both created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a two-row table panel: a fixed 26-pixel row holds the new-entity button,
        /// and the grid fills the rest. The grid is read-only, allows multi-select, and blocks
        /// grouping, filtering and column moving.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.legalEntitiesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.legalEntitiesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.languageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.currencyGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.legalEntitiesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legalEntitiesGridView)).BeginInit();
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
            this.buttonNew2.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonNew2.Name = "buttonNew2";
            this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
            this.buttonNew2.Size = new System.Drawing.Size(140, 26);
            this.buttonNew2.TabIndex = 0;
            this.buttonNew2.Text = "NEUER MANDANT";
            this.buttonNew2.WantDrawFocusRectangle = true;
            this.buttonNew2.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // legalEntitiesGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.legalEntitiesGridControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.legalEntitiesGridControl, 2);
            this.legalEntitiesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legalEntitiesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridControl.Location = new System.Drawing.Point(0, 38);
            this.legalEntitiesGridControl.MainView = this.legalEntitiesGridView;
            this.legalEntitiesGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.legalEntitiesGridControl.Name = "legalEntitiesGridControl";
            this.myNormalTablePanel1.SetRow(this.legalEntitiesGridControl, 1);
            this.legalEntitiesGridControl.Size = new System.Drawing.Size(457, 339);
            this.legalEntitiesGridControl.TabIndex = 1;
            this.legalEntitiesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.legalEntitiesGridView});
            // 
            // legalEntitiesGridView
            // 
            this.legalEntitiesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntitiesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.languageGridColumn,
            this.currencyGridColumn});
            this.legalEntitiesGridView.DetailHeight = 297;
            this.legalEntitiesGridView.EmptyText = "Keine Elemente";
            this.legalEntitiesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.legalEntitiesGridView.ForbidGroupRowSelection = true;
            this.legalEntitiesGridView.GridControl = this.legalEntitiesGridControl;
            this.legalEntitiesGridView.GroupFormat = "[#image]{1} {2}";
            this.legalEntitiesGridView.Name = "legalEntitiesGridView";
            this.legalEntitiesGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.legalEntitiesGridView.OptionsBehavior.Editable = false;
            this.legalEntitiesGridView.OptionsCustomization.AllowColumnMoving = false;
            this.legalEntitiesGridView.OptionsCustomization.AllowFilter = false;
            this.legalEntitiesGridView.OptionsCustomization.AllowGroup = false;
            this.legalEntitiesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.legalEntitiesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.legalEntitiesGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.legalEntitiesGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.legalEntitiesGridView.OptionsSelection.MultiSelect = true;
            this.legalEntitiesGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.legalEntitiesGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.legalEntitiesGridView.OptionsView.EnableAppearanceOddRow = true;
            this.legalEntitiesGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.legalEntitiesGridView.OptionsView.ShowGroupPanel = false;
            this.legalEntitiesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.legalEntitiesGridView.OptionsView.ShowIndicator = false;
            this.legalEntitiesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.legalEntitiesGridView.WantHotTrack = true;
            this.legalEntitiesGridView.WantHoverMenuIcon = true;
            this.legalEntitiesGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.legalEntitiesGridView_NeedShowHoverMenu);
            this.legalEntitiesGridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.legalEntitiesGridView_SingleClick);
            this.legalEntitiesGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.legalEntitiesGridView_PopupMenuShowing);
            this.legalEntitiesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.legalEntitiesGridView_SelectionChanged);
            this.legalEntitiesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.legalEntitiesGridView_FocusedRowChanged);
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
            // languageGridColumn
            // 
            this.languageGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.languageGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.languageGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.languageGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.languageGridColumn.Caption = "Sprache";
            this.languageGridColumn.FieldName = "LanguageCode";
            this.languageGridColumn.MinWidth = 17;
            this.languageGridColumn.Name = "languageGridColumn";
            this.languageGridColumn.Visible = true;
            this.languageGridColumn.VisibleIndex = 1;
            this.languageGridColumn.Width = 66;
            // 
            // currencyGridColumn
            // 
            this.currencyGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.currencyGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.currencyGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.currencyGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.currencyGridColumn.Caption = "Währung";
            this.currencyGridColumn.FieldName = "CurrencyCode";
            this.currencyGridColumn.MinWidth = 17;
            this.currencyGridColumn.Name = "currencyGridColumn";
            this.currencyGridColumn.Visible = true;
            this.currencyGridColumn.VisibleIndex = 2;
            this.currencyGridColumn.Width = 66;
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
            this.barDockControlTop.Size = new System.Drawing.Size(457, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 377);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(457, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 377);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(457, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 377);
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
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 140F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
            this.myNormalTablePanel1.Controls.Add(this.legalEntitiesGridControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(457, 377);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // MainShopLegalEntitiesControl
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
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MainShopLegalEntitiesControl";
            this.Size = new System.Drawing.Size(457, 377);
            this.Load += new System.EventHandler(this.MainShopLegalEntitiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.legalEntitiesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legalEntitiesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer
    }
}
