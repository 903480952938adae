/*
 * Lists the project's pages that still need a preview or output build in a grid, and lets the user
 * mark the selected pages, or all pages, as built. fillPagesListView reads every page from the
 * project's page manager, keeps the ones whose build state qualifies, wraps them and binds them to
 * the grid. Both remove buttons report pages as built to the dependency manager, then rebuild the
 * list from the current page states. Button enablement is recomputed through PerformUpdateUI after
 * each refill and after every focus or selection change in the grid. The owner form calls
 * Initialize, which stores the owner and initialises the grid view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools.ControlMessaging;
using DevExpress.XtraGrid.Views.Base;

namespace NorvoFen.Main.Project.Settings.InternalLists
{
    public class InternalListsAndQueuesPagesContentControl : DevExpressXtraUserControlBase
    {
        #region Constructors and Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public InternalListsAndQueuesPagesContentControl()
        {
            InitializeComponent();
        }

        #endregion // Constructors and Destructor

        #region Overrides

        /// <summary>
        /// Perform update UI.
        /// </summary>
        /// <param name="information"></param>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Nothing is refreshed unless the update information allows it for this control's
            // controller; the base update runs before the button states are set.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // The two buttons follow different rules: with 3 rows and none selected, Remove is
                // disabled but Remove All stays enabled.
                this.CmdRemovePage.Enabled = pagesGridView.SelectedRowsCount > 0;
                this.CmdRemoveAllPages.Enabled = pagesGridView.RowCount > 0;
            }
        }

        /// <summary>
        /// First filling of lists.
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // We do not need intializing controls, because this was done by the owner control.
            fillPagesListView();
        }

        #endregion // Overrides

        #region Implementation

        /// <summary>
        /// Fill page list with page previews.
        /// </summary>
        private void fillPagesListView()
        {
            // The list is built fresh on each call, so it reflects whatever build states the page
            // manager reports at that moment.
            IEnumerable<WebPage> pages = MainHost.Instance.Project.PageManager.GetAllPagesDeep();

            // A page is listed when either state is BuildNeeded. A page whose preview is built but
            // whose output still needs a build still shows up.
            var list = new List<PageWrapper>(from p in pages
                                             where p.PreviewBuildState == PageBuildState.BuildNeeded || p.OutputBuildState == PageBuildState.BuildNeeded
                                             select new PageWrapper(p));

            // Ausgabe anzeigen.
            this.pagesGridControl.DataSource = list.ToArray();
            // Row 0 is selected only when rows exist. An empty source leaves no selection, and the
            // view shows its empty text.
            if (this.pagesGridView.RowCount > 0)
            {
                // Die oberste Zeile selektieren.
                this.pagesGridView.SelectRow(0);
            }

            // Rebinding replaces the rows and the selection, so the button states are recomputed
            // here.
            PerformUpdateUI(null);

            // Columns are fitted after binding so the widths match the new contents.
            pagesGridView.BestFitColumns(true);
        }

        #endregion // Implementation

        #region Event Handlers

        /// <summary>
        /// Create display text.
        /// </summary>
        private void pagesGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the date column gets custom text. All other columns keep the grid's default
            // display.
            if (e.Column == pageDateColumn)
            {
                // The Date field is cast directly to DateTime and passed to ProducerStringHelper
                // for formatting.
                var date = (DateTime)e.Value;
                e.DisplayText = ProducerStringHelper.FormatDateAndTime(date);
            }
        }

        /// <summary>
        /// On focused row changed.
        /// </summary>
        private void pagesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI(null);
        }

        /// <summary>
        /// On selection changed.
        /// </summary>
        private void pagesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI(null);
        }

        /// <summary>
        /// On click to remove page.
        /// </summary>
        private void CmdRemovePage_Click(object sender, EventArgs e)
        {
            using (new WaitCursor(this))
            {
                // Seitenliste leeren.
                var selectedRows = pagesGridView.GetSelectedRows();

                foreach (var rowIndex in selectedRows)
                {
                    var pageWrapper = (PageWrapper)pagesGridView.GetRow(rowIndex);

                    // Each selected page is reported separately, as a one-element ID list with
                    // StoreInformation.All and a fixed reason text.
                    MainHost.Instance.Project.DependencyManager.SetPagesBuilt(new List<int>() { pageWrapper.Page.ID }, StoreInformation.All, "Benutzer hat explizit in Listen-Dialogfenster geklickt.");
                }

                // The list is rebuilt once, after all selected pages are reported.
                fillPagesListView();

                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// On click to remove all pages.
        /// </summary>
        private void CmdRemoveAllPages_Click(object sender, EventArgs e)
        {
            // The work is delegated to CoreRemoveAllPages so that other code in the namespace can
            // trigger the same action as this button.
            CoreRemoveAllPages();

            PerformUpdateUI(null);
        }

        #endregion // Event Handlers

        #region Services

        /// <summary>
        /// Namespace visibility only, used by code and event hanldler.
        /// </summary>
        internal void CoreRemoveAllPages()
        {
            // All pages are reported as built in one call, with a reason text, before the grid is
            // refilled.
            MainHost.Instance.Project.DependencyManager.SetAllPagesBuilt("Manuell durch Benutzer in Listen-Dialogfenster ausgelöst.");
            fillPagesListView();
        }

        #endregion // Services

        /// <summary>
        /// On load.
        /// </summary>
        private void InternalListsAndQueuesPagesContentControl_Load(object sender, EventArgs e)
        {
            // Columns are fitted once the control is loaded. fillPagesListView fits them again
            // after each refill.
            this.pagesGridView.BestFitColumns(true);
        }

        #region Initialize Component

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.myPanelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            this.pagesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.pagesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.pageIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageOutputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pagePathColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CmdRemovePage = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdRemoveAllPages = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.myPanelControl2)).BeginInit();
            this.myPanelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myPanelControl2
            // 
            this.myPanelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.myPanelControl2.Appearance.Options.UseBackColor = true;
            this.myPanelControl2.AutoSize = true;
            this.myPanelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.myNormalTablePanel1.SetColumn(this.myPanelControl2, 0);
            this.myPanelControl2.Controls.Add(this.pagesGridControl);
            this.myPanelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanelControl2.Location = new System.Drawing.Point(0, 0);
            this.myPanelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.myPanelControl2.Name = "myPanelControl2";
            this.myNormalTablePanel1.SetRow(this.myPanelControl2, 0);
            this.myNormalTablePanel1.SetRowSpan(this.myPanelControl2, 3);
            this.myPanelControl2.Size = new System.Drawing.Size(326, 402);
            this.myPanelControl2.TabIndex = 3;
            // 
            // pagesGridControl
            // 
            this.pagesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridControl.Location = new System.Drawing.Point(0, 0);
            this.pagesGridControl.MainView = this.pagesGridView;
            this.pagesGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.pagesGridControl.Name = "pagesGridControl";
            this.pagesGridControl.Size = new System.Drawing.Size(326, 402);
            this.pagesGridControl.TabIndex = 3;
            this.pagesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.pagesGridView});
            // 
            // pagesGridView
            // 
            this.pagesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.pagesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.pageIDColumn,
            this.pageDateColumn,
            this.pageOutputColumn,
            this.pageGridColumn,
            this.pagePathColumn});
            this.pagesGridView.DetailHeight = 297;
            this.pagesGridView.EmptyText = "Keine Elemente";
            this.pagesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.pagesGridView.GridControl = this.pagesGridControl;
            this.pagesGridView.Name = "pagesGridView";
            this.pagesGridView.OptionsBehavior.Editable = false;
            this.pagesGridView.OptionsCustomization.AllowColumnMoving = false;
            this.pagesGridView.OptionsCustomization.AllowFilter = false;
            this.pagesGridView.OptionsCustomization.AllowGroup = false;
            this.pagesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.pagesGridView.OptionsEditForm.PopupEditFormWidth = 700;
            this.pagesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.pagesGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.pagesGridView.OptionsView.ColumnAutoWidth = false;
            this.pagesGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.pagesGridView.OptionsView.EnableAppearanceOddRow = true;
            this.pagesGridView.OptionsView.ShowGroupPanel = false;
            this.pagesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.pagesGridView.OptionsView.ShowIndicator = false;
            this.pagesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.pagesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.pagesGridView_SelectionChanged);
            this.pagesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.pagesGridView_FocusedRowChanged);
            this.pagesGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.pagesGridView_CustomColumnDisplayText);
            // 
            // pageIDColumn
            // 
            this.pageIDColumn.Caption = "ID";
            this.pageIDColumn.FieldName = "ID";
            this.pageIDColumn.MinWidth = 17;
            this.pageIDColumn.Name = "pageIDColumn";
            this.pageIDColumn.OptionsColumn.AllowMove = false;
            this.pageIDColumn.OptionsColumn.AllowShowHide = false;
            this.pageIDColumn.OptionsColumn.AllowSize = false;
            this.pageIDColumn.OptionsColumn.FixedWidth = true;
            this.pageIDColumn.Visible = true;
            this.pageIDColumn.VisibleIndex = 0;
            this.pageIDColumn.Width = 70;
            // 
            // pageDateColumn
            // 
            this.pageDateColumn.Caption = "Datum";
            this.pageDateColumn.FieldName = "Date";
            this.pageDateColumn.MinWidth = 17;
            this.pageDateColumn.Name = "pageDateColumn";
            this.pageDateColumn.OptionsColumn.AllowMove = false;
            this.pageDateColumn.OptionsColumn.AllowShowHide = false;
            this.pageDateColumn.OptionsColumn.AllowSize = false;
            this.pageDateColumn.OptionsColumn.FixedWidth = true;
            this.pageDateColumn.Visible = true;
            this.pageDateColumn.VisibleIndex = 1;
            this.pageDateColumn.Width = 122;
            // 
            // pageOutputColumn
            // 
            this.pageOutputColumn.AppearanceCell.Options.UseTextOptions = true;
            this.pageOutputColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageOutputColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageOutputColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageOutputColumn.Caption = "Ausgabe";
            this.pageOutputColumn.FieldName = "Output";
            this.pageOutputColumn.MinWidth = 17;
            this.pageOutputColumn.Name = "pageOutputColumn";
            this.pageOutputColumn.OptionsColumn.AllowMove = false;
            this.pageOutputColumn.OptionsColumn.AllowShowHide = false;
            this.pageOutputColumn.OptionsColumn.AllowSize = false;
            this.pageOutputColumn.OptionsColumn.FixedWidth = true;
            this.pageOutputColumn.Visible = true;
            this.pageOutputColumn.VisibleIndex = 2;
            this.pageOutputColumn.Width = 61;
            // 
            // pageGridColumn
            // 
            this.pageGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.pageGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pageGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pageGridColumn.Caption = "Vorschau";
            this.pageGridColumn.FieldName = "Preview";
            this.pageGridColumn.MinWidth = 17;
            this.pageGridColumn.Name = "pageGridColumn";
            this.pageGridColumn.OptionsColumn.AllowMove = false;
            this.pageGridColumn.OptionsColumn.AllowShowHide = false;
            this.pageGridColumn.OptionsColumn.AllowSize = false;
            this.pageGridColumn.OptionsColumn.FixedWidth = true;
            this.pageGridColumn.Visible = true;
            this.pageGridColumn.VisibleIndex = 3;
            this.pageGridColumn.Width = 61;
            // 
            // pagePathColumn
            // 
            this.pagePathColumn.Caption = "Pfad";
            this.pagePathColumn.FieldName = "Path";
            this.pagePathColumn.MinWidth = 17;
            this.pagePathColumn.Name = "pagePathColumn";
            this.pagePathColumn.Visible = true;
            this.pagePathColumn.VisibleIndex = 4;
            this.pagePathColumn.Width = 17;
            // 
            // CmdRemovePage
            // 
            this.CmdRemovePage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdRemovePage.Appearance.Options.UseFont = true;
            this.CmdRemovePage.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdRemovePage.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.CmdRemovePage, 1);
            this.CmdRemovePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdRemovePage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdRemovePage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdRemovePage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdRemovePage.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdRemovePage.Location = new System.Drawing.Point(330, 0);
            this.CmdRemovePage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.CmdRemovePage.MinimumSize = new System.Drawing.Size(0, 26);
            this.CmdRemovePage.Name = "CmdRemovePage";
            this.myNormalTablePanel1.SetRow(this.CmdRemovePage, 0);
            this.CmdRemovePage.Size = new System.Drawing.Size(93, 26);
            this.CmdRemovePage.TabIndex = 4;
            this.CmdRemovePage.Text = "&ENTFERNEN";
            this.CmdRemovePage.WantDrawFocusRectangle = true;
            this.CmdRemovePage.Click += new System.EventHandler(this.CmdRemovePage_Click);
            // 
            // CmdRemoveAllPages
            // 
            this.CmdRemoveAllPages.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.CmdRemoveAllPages.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdRemoveAllPages.Appearance.Options.UseFont = true;
            this.CmdRemoveAllPages.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdRemoveAllPages.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.CmdRemoveAllPages, 1);
            this.CmdRemoveAllPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdRemoveAllPages.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdRemoveAllPages.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdRemoveAllPages.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdRemoveAllPages.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdRemoveAllPages.Location = new System.Drawing.Point(330, 30);
            this.CmdRemoveAllPages.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.CmdRemoveAllPages.MinimumSize = new System.Drawing.Size(0, 26);
            this.CmdRemoveAllPages.Name = "CmdRemoveAllPages";
            this.myNormalTablePanel1.SetRow(this.CmdRemoveAllPages, 1);
            this.CmdRemoveAllPages.Size = new System.Drawing.Size(93, 26);
            this.CmdRemoveAllPages.TabIndex = 5;
            this.CmdRemoveAllPages.Text = "&ALLE ENTF.";
            this.CmdRemoveAllPages.ToolTip = "Strg+A zum Leeren <i>aller</i> Listen";
            this.CmdRemoveAllPages.WantDrawFocusRectangle = true;
            this.CmdRemoveAllPages.Click += new System.EventHandler(this.CmdRemoveAllPages_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.myNormalTablePanel1.Controls.Add(this.CmdRemovePage);
            this.myNormalTablePanel1.Controls.Add(this.myPanelControl2);
            this.myNormalTablePanel1.Controls.Add(this.CmdRemoveAllPages);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(423, 402);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // InternalListsAndQueuesPagesContentControl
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
            this.Name = "InternalListsAndQueuesPagesContentControl";
            this.Size = new System.Drawing.Size(423, 402);
            this.Load += new System.EventHandler(this.InternalListsAndQueuesPagesContentControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.myPanelControl2)).EndInit();
            this.myPanelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pagesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Set by Initialize.
        /// </summary>
        private InternalListsAndQueuesForm _owner;
        private IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl pagesGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView pagesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn pageDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageOutputColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pagePathColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageIDColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemoveAllPages;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemovePage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl myPanelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        #endregion // Initialize Component

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Initialize(InternalListsAndQueuesForm owner)
        {
            // The owner is stored before the grid view is initialised. The content control does
            // not set up its grid on its own and relies on the owner calling this method.
            this._owner = owner;

            // Set grid properties
            this.pagesGridView.Init();
        }
    }
}
