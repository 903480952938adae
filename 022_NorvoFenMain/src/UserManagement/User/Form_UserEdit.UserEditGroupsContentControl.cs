/*
 * Lists every user group from the project's user manager in a grid with a check-mark column,
 * grouped and sorted by category, so the edited user's group memberships can be ticked and written
 * back. Initialize must first receive the owning form, because the fill methods read its User.
 * InitiallyFillLists attaches the check marks and loads the rows, and FillItemToControls then
 * ticks the groups the user already belongs to. FillControlsToItem turns each row's tick into an
 * add or a remove on the user. Rows whose group is inactive are drawn in red.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

using NorvoFen.Main.UserManagement.Group;
using static NorvoFen.Main.Tools.UpdateUIInformationExtensions;
using NorvoFen.RuntimeGui.ExtendedGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

namespace NorvoFen.Main.UserManagement.User
{
    public class UserEditGroupsContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set on the first InitiallyFillLists call, so the check-mark selection is attached to the
        /// view once even if lists are refilled.
        /// </summary>
        private bool _everAttachedChecks;

        /// <summary>
        /// Null until Initialize runs; FillItemToControls and FillControlsToItem dereference it.
        /// </summary>
        private UserEditForm _owner;
        /// <summary>
        /// Membership is read and written through this object's row check state, via SelectRow and
        /// IsRowSelected.
        /// </summary>
        private readonly GridCheckMarksSelection _selection = new GridCheckMarksSelection();
        #region Designer

        private MyGridControl groupsGridControl;
        private MyGridView groupsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn categoryGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn roleGridColumn;
        private IContainer components;
        #endregion

        public UserEditGroupsContentControl()
        {
            InitializeComponent();

            // The view is initialised only at runtime, not in the designer.
            if (!(ExtendedControls.Core.DesignModeHelper.IsDesignMode))
            {
                this.groupsGridView.Init();
            }
        }

        public void Initialize(UserEditForm owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Forwards to the base update only when CanDoUpdateUI permits it for this control's
        /// controller.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            if (!(_everAttachedChecks))
            {
                _everAttachedChecks = true;

                _selection.Attach(this.groupsGridView);
                // Moves the attached check-mark column to the first visible position, ahead of the
                // name column, which the designer also put at 0.
                _selection.CheckMarkColumn.VisibleIndex = 0;
            }

            //fill groups
            var listOfGroups = new System.Collections.Generic.List<GroupWrapper>();

            var userGroups = NorvoFen.Main.AppHost.MainHost.Instance.Project.UserManager.GetAllUserGroups();
            // A null result leaves the list empty, so the grid shows its empty text.
            if (userGroups != null)
            {
                listOfGroups.AddRange(userGroups.Select((NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement.WebUserGroup userGroup) =>
                {
                    return new GroupWrapper(userGroup);
                }));
            }
            this.groupsGridControl.DataSource = listOfGroups.ToArray();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // groups

            var groups = _owner.User.Groups;
            // Only ticks rows and never clears them; with no groups or a null collection, nothing
            // is ticked.
            if ((groups != null) && (groups.Count > 0))
            {
                for (int rowHandle = 0; rowHandle < this.groupsGridView.RowCount; rowHandle++)
                {
                    var groupWrapper = (NorvoFen.Main.UserManagement.Group.GroupWrapper)this.groupsGridView.GetRow(rowHandle);

                    // The null check skips row handles that have no GroupWrapper behind them.
                    if (groupWrapper != null)
                    {
                        // A row is ticked when the user's group collection contains that wrapper's
                        // Group object.
                        if (groups.Contains(groupWrapper.Group))
                        {
                            _selection.SelectRow(rowHandle, true, this.groupsGridView);
                        }
                    }
                }
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // An empty user has Store(null) called on it before any memberships are written.
            if (_owner.User.IsEmpty)
            {
                _owner.User.Store(null);
            }

            //always copy from the UI to the model
            for (int rowHandle = 0; rowHandle < this.groupsGridView.RowCount; rowHandle++)
            {
                var groupWrapper = (NorvoFen.Main.UserManagement.Group.GroupWrapper)this.groupsGridView.GetRow(rowHandle);

                if (groupWrapper != null)
                {
                    if (_selection.IsRowSelected(rowHandle, this.groupsGridView))
                    {
                        _owner.User.AddToGroup(groupWrapper.Group);
                    }
                    else
                    {
                        _owner.User.RemoveFromGroup(groupWrapper.Group);
                    }
                }
            }
        }

        /// <summary>
        /// Focus and selection changes both trigger a UI refresh so that dependent state is
        /// recomputed.
        /// </summary>
        private void groupsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            base.PerformUpdateUI();
        }

        private void groupsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            base.PerformUpdateUI();
        }

        private void groupsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Colours each cell by its row's group: Color.Empty keeps the default colour for
            // active groups, and inactive groups are shown in red.
            var groupWrapper = (NorvoFen.Main.UserManagement.Group.GroupWrapper)this.groupsGridView.GetRow(e.RowHandle);
            e.Appearance.ForeColor = groupWrapper.Group.IsActive ? Color.Empty : Color.Red;
        }

        #region Designer-Part

        //generated/modified by designer
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //generated/modified by designer
        private void InitializeComponent()
        {
            this.groupsGridControl = new MyGridControl();
            this.groupsGridView = new MyGridView();
            this.categoryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.roleGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize) groupsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize) groupsGridView).BeginInit();
            this.SuspendLayout();
            // 
            // groupsGridControl
            // 
            this.groupsGridControl.Dock = DockStyle.Fill;
            this.groupsGridControl.Font = new Font("Segoe UI", 10F);
            this.groupsGridControl.Location = new System.Drawing.Point(0, 0);
            this.groupsGridControl.MainView = this.groupsGridView;
            this.groupsGridControl.Name = "groupsGridControl";
            this.groupsGridControl.Size = new System.Drawing.Size(407, 359);
            this.groupsGridControl.TabIndex = 5;
            this.groupsGridControl.ViewCollection.AddRange(new BaseView[] { this.groupsGridView });
            // 
            // groupsGridView
            // 
            this.groupsGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.Row.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F);
            this.groupsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.categoryGridColumn,
            this.nameGridColumn,
            this.roleGridColumn});
            this.groupsGridView.EmptyText = "Keine Elemente";
            this.groupsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.groupsGridView.GridControl = this.groupsGridControl;
            this.groupsGridView.GroupCount = 1;
            this.groupsGridView.GroupFormat = "{1}";
            this.groupsGridView.Name = "groupsGridView";
            this.groupsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.groupsGridView.OptionsBehavior.Editable = false;
            this.groupsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.groupsGridView.OptionsCustomization.AllowFilter = false;
            this.groupsGridView.OptionsCustomization.AllowGroup = false;
            this.groupsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.groupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.groupsGridView.OptionsSelection.MultiSelect = true;
            this.groupsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.groupsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.groupsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.groupsGridView.OptionsView.ShowGroupPanel = false;
            this.groupsGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.groupsGridView.OptionsView.ShowIndicator = false;
            this.groupsGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.groupsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.groupsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.groupsGridView_RowCellStyle);
            this.groupsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.groupsGridView_SelectionChanged);
            this.groupsGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.groupsGridView_FocusedRowChanged);
            // 
            // categoryGridColumn
            // 
            this.categoryGridColumn.Caption = "Kategorie";
            this.categoryGridColumn.FieldName = "Category";
            this.categoryGridColumn.Name = "categoryGridColumn";
            this.categoryGridColumn.Visible = true;
            this.categoryGridColumn.VisibleIndex = 2;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            this.nameGridColumn.OptionsColumn.AllowSize = false;
            this.nameGridColumn.Width = 41;
            // 
            // roleGridColumn
            // 
            this.roleGridColumn.Caption = "Rolle";
            this.roleGridColumn.FieldName = "Role";
            this.roleGridColumn.Name = "roleGridColumn";
            this.roleGridColumn.Visible = true;
            this.roleGridColumn.VisibleIndex = 1;
            this.roleGridColumn.Width = 180;
            this.roleGridColumn.OptionsColumn.FixedWidth = true;
            // 
            // UserEditGroupsContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupsGridControl);
            this.Name = "UserEditGroupsContentControl";
            this.Size = new System.Drawing.Size(407, 359);
            ((System.ComponentModel.ISupportInitialize)(this.groupsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
