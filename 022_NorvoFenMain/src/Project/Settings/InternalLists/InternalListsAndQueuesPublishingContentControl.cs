/*
 * Shows the current project's pending ("dirty") publish jobs in a DevExpress grid and lets the
 * user delete the selected jobs or clear them all. Initialize stores the owning form and prepares
 * the grid view, and InitiallyFillLists then loads the jobs. Loading wraps each job in a
 * PublishWrapper and binds the results as an array. Deleting or clearing reloads the list. Every
 * reload, selection change and focus change goes through PerformUpdateUI, whose DoUpdateUI
 * override sets which buttons are enabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Project.Settings.InternalLists
{
    public class InternalListsAndQueuesPublishingContentControl : DevExpressXtraUserControlBase
    {

        #region Properties

        private InternalListsAndQueuesForm _owner;

        private System.ComponentModel.IContainer components = null;
        private MyPanelControl panelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl publishingGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView publishingGridView;
        private GridColumn publishingIDGridColumn;
        private GridColumn publishingTypeGridColumn;
        private GridColumn publishingDateGridColumn;
        private GridColumn publishingPathGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemovePublishItem;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemovePublishItemsAll;
        private MyNormalTablePanel myNormalTablePanel1;


        #endregion

        #region Constructor

        public InternalListsAndQueuesPublishingContentControl()
        {
            InitializeComponent();
        }

        #region "Initialize"

        public void Initialize(InternalListsAndQueuesForm owner)
        {
            _owner = owner;
            this.publishingGridView.Init();
        }

        #endregion

        #endregion

        #region DoUpdateUI

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Runs only when the controller allows an update. The single-remove button needs at
            // least one selected row, and the remove-all button needs at least one row.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                this.CmdRemovePublishItem.Enabled = this.publishingGridView.SelectedRowsCount > 0;
                this.CmdRemovePublishItemsAll.Enabled = this.publishingGridView.RowCount > 0;
            }
        }


        #endregion

        #region InitialFilllists

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            fillPublishQueueListView();
        }

        private void fillPublishQueueListView()
        {
            // The manager covers the project with StoreInformation.All and is disposed when the
            // block ends. Because the grid is bound to an array snapshot, later queue changes
            // appear only after the next refill.
            using (var publishManager = new PublishFileOperationManager(MainHost.Instance.Project, StoreInformation.All))
            {
                var dirtyJobs = publishManager.GetAllDirtyJobs();
                var publishWrappers = new System.Collections.Generic.List<PublishWrapper>();
                publishWrappers.AddRange(dirtyJobs.Select(publishItem => new PublishWrapper(publishItem)));
                // The designer columns bind to the wrapper's ID, Type, Date and Path fields. With
                // no jobs, the grid shows its "Keine Elemente" empty text.
                this.publishingGridControl.DataSource = publishWrappers.ToArray();

                // Selects the first row when any row exists, so the single-remove button is
                // enabled right after a reload.
                if (this.publishingGridView.RowCount > 0)
                {
                    this.publishingGridView.SelectRow(0);
                }
            }
            // Runs after the manager is disposed: refreshes the button states and fits the columns
            // to the new rows.
            this.PerformUpdateUI();
            this.publishingGridView.BestFitColumns(true);
        }

        #endregion

        #region Grid Events

        #region Reload

        private void CmdRemovePublishItem_Click(object sender, System.EventArgs e)
        {
            using (new WaitCursor(this))
            {
                // GetSelectedRows returns row handles, and each handle is mapped back to its
                // wrapper to delete the underlying job. If a delete throws, the reload is skipped,
                // but the using block still restores the cursor.
                var selRows = this.publishingGridView.GetSelectedRows();
                foreach (var selRow in selRows)
                {
                    var publishWrapper = (PublishWrapper)this.publishingGridView.GetRow(selRow);
                    publishWrapper.Job.Delete();
                }
                this.fillPublishQueueListView();
                this.PerformUpdateUI();
            }
        }

        private void CmdRemovePublishItemsAll_Click(object sender, EventArgs e)
        {
            CoreRemoveAllPublishItems();
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Clears the whole project's publish cache through the static ClearCacheAll, not job by
        /// job, and then rebuilds the grid from what remains.
        /// </summary>
        internal void CoreRemoveAllPublishItems()
        {
            PublishFileOperationManager.ClearCacheAll(MainHost.Instance.Project);
            this.fillPublishQueueListView();
        }

        #endregion

        #region DisplayText

        private void publishingGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == this.publishingDateGridColumn)
            {
                // Only the date column is reformatted, and its value is cast directly to DateTime.
                // A value of any other type would throw InvalidCastException here.
                e.DisplayText = ProducerStringHelper.FormatDateAndTime((System.DateTime)e.Value);
            }
        }

        #endregion

        #region Repaint

        /// <summary>
        /// Focus and selection changes alter SelectedRowsCount, so the button states are
        /// recomputed.
        /// </summary>
        private void publishingGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.PerformUpdateUI();
        }

        private void publishingGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.PerformUpdateUI();
        }

        #endregion

        #region "Load"

        private void InternalListsAndQueuesPublishingContentControl_Load(object sender, EventArgs e)
        {
            // Fits the columns once more when the control is first shown.
            this.publishingGridView.BestFitColumns(true);
        }

        #endregion

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds a table layout with the grid spanning all three rows of the relative-width
        /// column. The two buttons sit in rows 0 and 1 of the fixed 93-pixel column.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            this.publishingGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.publishingGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.publishingIDGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.publishingTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.publishingDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.publishingPathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CmdRemovePublishItem = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdRemovePublishItemsAll = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.publishingGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishingGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.AutoSize = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.myNormalTablePanel1.SetColumn(this.panelControl1, 0);
            this.panelControl1.Controls.Add(this.publishingGridControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.panelControl1.Name = "panelControl1";
            this.myNormalTablePanel1.SetRow(this.panelControl1, 0);
            this.myNormalTablePanel1.SetRowSpan(this.panelControl1, 3);
            this.panelControl1.Size = new System.Drawing.Size(354, 309);
            this.panelControl1.TabIndex = 3;
            // 
            // publishingGridControl
            // 
            this.publishingGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.publishingGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridControl.Location = new System.Drawing.Point(0, 0);
            this.publishingGridControl.MainView = this.publishingGridView;
            this.publishingGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.publishingGridControl.Name = "publishingGridControl";
            this.publishingGridControl.Size = new System.Drawing.Size(354, 309);
            this.publishingGridControl.TabIndex = 3;
            this.publishingGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.publishingGridView});
            // 
            // publishingGridView
            // 
            this.publishingGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.publishingGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.publishingIDGridColumn,
            this.publishingTypeGridColumn,
            this.publishingDateGridColumn,
            this.publishingPathGridColumn});
            this.publishingGridView.DetailHeight = 297;
            this.publishingGridView.EmptyText = "Keine Elemente";
            this.publishingGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.publishingGridView.GridControl = this.publishingGridControl;
            this.publishingGridView.Name = "publishingGridView";
            this.publishingGridView.OptionsBehavior.Editable = false;
            this.publishingGridView.OptionsCustomization.AllowColumnMoving = false;
            this.publishingGridView.OptionsCustomization.AllowFilter = false;
            this.publishingGridView.OptionsCustomization.AllowGroup = false;
            this.publishingGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.publishingGridView.OptionsEditForm.PopupEditFormWidth = 700;
            this.publishingGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.publishingGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.publishingGridView.OptionsView.ColumnAutoWidth = false;
            this.publishingGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.publishingGridView.OptionsView.EnableAppearanceOddRow = true;
            this.publishingGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ColumnFilterPopup;
            this.publishingGridView.OptionsView.ShowGroupPanel = false;
            this.publishingGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.publishingGridView.OptionsView.ShowIndicator = false;
            this.publishingGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.publishingGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.publishingGridView_SelectionChanged);
            this.publishingGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.publishingGridView_FocusedRowChanged);
            this.publishingGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.publishingGridView_CustomColumnDisplayText);
            // 
            // publishingIDGridColumn
            // 
            this.publishingIDGridColumn.Caption = "ID";
            this.publishingIDGridColumn.FieldName = "ID";
            this.publishingIDGridColumn.MinWidth = 17;
            this.publishingIDGridColumn.Name = "publishingIDGridColumn";
            this.publishingIDGridColumn.OptionsColumn.AllowMove = false;
            this.publishingIDGridColumn.OptionsColumn.AllowShowHide = false;
            this.publishingIDGridColumn.OptionsColumn.AllowSize = false;
            this.publishingIDGridColumn.OptionsColumn.FixedWidth = true;
            this.publishingIDGridColumn.Visible = true;
            this.publishingIDGridColumn.VisibleIndex = 0;
            this.publishingIDGridColumn.Width = 70;
            // 
            // publishingTypeGridColumn
            // 
            this.publishingTypeGridColumn.Caption = "Typ";
            this.publishingTypeGridColumn.FieldName = "Type";
            this.publishingTypeGridColumn.MinWidth = 17;
            this.publishingTypeGridColumn.Name = "publishingTypeGridColumn";
            this.publishingTypeGridColumn.OptionsColumn.AllowMove = false;
            this.publishingTypeGridColumn.OptionsColumn.AllowShowHide = false;
            this.publishingTypeGridColumn.OptionsColumn.AllowSize = false;
            this.publishingTypeGridColumn.OptionsColumn.FixedWidth = true;
            this.publishingTypeGridColumn.Visible = true;
            this.publishingTypeGridColumn.VisibleIndex = 1;
            this.publishingTypeGridColumn.Width = 70;
            // 
            // publishingDateGridColumn
            // 
            this.publishingDateGridColumn.Caption = "Datum";
            this.publishingDateGridColumn.FieldName = "Date";
            this.publishingDateGridColumn.MinWidth = 122;
            this.publishingDateGridColumn.Name = "publishingDateGridColumn";
            this.publishingDateGridColumn.OptionsColumn.AllowMove = false;
            this.publishingDateGridColumn.OptionsColumn.AllowShowHide = false;
            this.publishingDateGridColumn.OptionsColumn.AllowSize = false;
            this.publishingDateGridColumn.OptionsColumn.FixedWidth = true;
            this.publishingDateGridColumn.Visible = true;
            this.publishingDateGridColumn.VisibleIndex = 2;
            this.publishingDateGridColumn.Width = 122;
            // 
            // publishingPathGridColumn
            // 
            this.publishingPathGridColumn.Caption = "Pfad";
            this.publishingPathGridColumn.FieldName = "Path";
            this.publishingPathGridColumn.MinWidth = 17;
            this.publishingPathGridColumn.Name = "publishingPathGridColumn";
            this.publishingPathGridColumn.Visible = true;
            this.publishingPathGridColumn.VisibleIndex = 3;
            this.publishingPathGridColumn.Width = 17;
            // 
            // CmdRemovePublishItem
            // 
            this.CmdRemovePublishItem.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdRemovePublishItem.Appearance.Options.UseFont = true;
            this.CmdRemovePublishItem.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdRemovePublishItem.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.CmdRemovePublishItem, 1);
            this.CmdRemovePublishItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdRemovePublishItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.CmdRemovePublishItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdRemovePublishItem.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdRemovePublishItem.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdRemovePublishItem.Location = new System.Drawing.Point(358, 0);
            this.CmdRemovePublishItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.CmdRemovePublishItem.MinimumSize = new System.Drawing.Size(0, 26);
            this.CmdRemovePublishItem.Name = "CmdRemovePublishItem";
            this.myNormalTablePanel1.SetRow(this.CmdRemovePublishItem, 0);
            this.CmdRemovePublishItem.Size = new System.Drawing.Size(93, 26);
            this.CmdRemovePublishItem.TabIndex = 4;
            this.CmdRemovePublishItem.Text = "&ENTFERNEN";
            this.CmdRemovePublishItem.WantDrawFocusRectangle = true;
            this.CmdRemovePublishItem.Click += new System.EventHandler(this.CmdRemovePublishItem_Click);
            // 
            // CmdRemovePublishItemsAll
            // 
            this.CmdRemovePublishItemsAll.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.False;
            this.CmdRemovePublishItemsAll.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdRemovePublishItemsAll.Appearance.Options.UseFont = true;
            this.CmdRemovePublishItemsAll.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdRemovePublishItemsAll.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.CmdRemovePublishItemsAll, 1);
            this.CmdRemovePublishItemsAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdRemovePublishItemsAll.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.CmdRemovePublishItemsAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdRemovePublishItemsAll.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdRemovePublishItemsAll.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdRemovePublishItemsAll.Location = new System.Drawing.Point(358, 30);
            this.CmdRemovePublishItemsAll.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.CmdRemovePublishItemsAll.MinimumSize = new System.Drawing.Size(0, 26);
            this.CmdRemovePublishItemsAll.Name = "CmdRemovePublishItemsAll";
            this.myNormalTablePanel1.SetRow(this.CmdRemovePublishItemsAll, 1);
            this.CmdRemovePublishItemsAll.Size = new System.Drawing.Size(93, 26);
            this.CmdRemovePublishItemsAll.TabIndex = 5;
            this.CmdRemovePublishItemsAll.Text = "&ALLE ENTF.";
            this.CmdRemovePublishItemsAll.ToolTip = "Strg+A zum Leeren <i>aller</i> Listen";
            this.CmdRemovePublishItemsAll.WantDrawFocusRectangle = true;
            this.CmdRemovePublishItemsAll.Click += new System.EventHandler(this.CmdRemovePublishItemsAll_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.myNormalTablePanel1.Controls.Add(this.CmdRemovePublishItem);
            this.myNormalTablePanel1.Controls.Add(this.panelControl1);
            this.myNormalTablePanel1.Controls.Add(this.CmdRemovePublishItemsAll);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(451, 309);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // InternalListsAndQueuesPublishingContentControl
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
            this.Name = "InternalListsAndQueuesPublishingContentControl";
            this.Size = new System.Drawing.Size(451, 309);
            this.Load += new System.EventHandler(this.InternalListsAndQueuesPublishingContentControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.publishingGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishingGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
