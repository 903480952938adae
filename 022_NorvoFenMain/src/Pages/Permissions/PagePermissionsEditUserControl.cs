/*
 * Lists the effective permissions of the page in ElementToEdit per user group in a grid grouped by
 * category, and shows in a second grid the rights granted by the single selected row. The first
 * time the control becomes visible it reads the project's user group count and fills the groups
 * grid. Selection and focus changes refill the granted grid and call PerformUpdateUI, whose
 * DoUpdateUI override enables the New, Edit and Delete menu items. Rows whose PageID differs from
 * the edited page's ID are drawn in the disabled text color and are never deleted, and editing one
 * stores a new permission on the edited page.
 */
using System.Linq;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

using DevExpress.XtraBars;

using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

using NorvoFen.ExtendedControls.Core;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Layout;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;

namespace NorvoFen.Main.Pages.Permissions
{
    public class PagePermissionsEditUserControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Row object for the groups grid. Category, UserGroup and Entail are bound through the
        /// columns' FieldName strings, so renaming a property empties its column without a compile
        /// error. Entail shows Str_Yes or an empty cell.
        /// </summary>
        private sealed class PagePermissionWrapper
        {
            public PagePermissionWrapper(WebPagePermission permission)
            {
                Permission = permission;
            }

            public WebPagePermission Permission { get; }
            public string Category => Permission.UserGroup.CategoryName;
            public string UserGroup => Permission.UserGroupName;
            public string Entail => Permission.Entail ? Resources.Str_Yes : string.Empty;
        }

        /// <summary>
        /// Row object for the granted grid, where only Text is bound, through permissionGridColumn.
        /// Rows are created only by addOne, which passes true for Can.
        /// </summary>
        private sealed class GrantedPermissionWrapper
        {
            public GrantedPermissionWrapper(WebPagePermission permission, bool can, string text)
            {
                Permission = permission;
                Can = can;
                Text = text;
            }

            public WebPagePermission Permission { get; }
            public bool Can { get; }
            public string Text { get; }
        }

        /// <summary>
        /// Set on the first visible change so the load in VisibleChanged runs once, even if the
        /// control is hidden and shown again.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Read once on first visibility and used by DoUpdateUI as the upper limit for enabling
        /// New.
        /// </summary>
        private int _totalUserGroupCount;

        private IContainer? components;
        private MyBarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private MyDropDownButton dropDownButton1;
        private MyPopupMenu popupMenu1;
        private BarButtonItem buttonNew;
        private BarButtonItem buttonEdit;
        private BarButtonItem buttonDelete;
        private MyGridControl permissionGroupsGridControl;
        private MyGridView permissionGroupsGridView;
        private GridColumn categoryGridColumn;
        private GridColumn userGroupGridColumn;
        private GridColumn entailedGridColumn;
        private MyGridControl grantedPermissionsGridControl;
        private MyGridView grantedPermissionsGridView;
        private GridColumn permissionGridColumn;
        private MyNormalTablePanel myNormalTablePanel1;

        public PagePermissionsEditUserControl()
        {
            InitializeComponent();
            // The grid views are initialised only at runtime, not inside the designer.
            if (!DesignModeHelper.IsDesignMode)
            {
                grantedPermissionsGridView.Init();
                permissionGroupsGridView.Init();
            }
        }

        /// <summary>
        /// The getter is private. Set this before the control first becomes visible, because
        /// VisibleChanged reads it once. If it is null, the groups grid stays empty and New stays
        /// disabled.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPage? ElementToEdit { private get; set; }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Counts selected data rows only, so a selected category group row does not enable
                // Edit or Delete.
                int selectedDataRowCount = permissionGroupsGridView.GetSelectedDataRowCount();

                buttonEdit.Enabled = selectedDataRowCount == 1;
                buttonDelete.Enabled = selectedDataRowCount > 0;
                // New is offered only while fewer rows are listed than user groups exist in the
                // project, so with 5 groups and 5 listed rows it turns off. This compares against
                // the data row count of the grouped view, and _totalUserGroupCount stays 0 until the
                // control first becomes visible.
                buttonNew.Enabled = !ElementToEdit.IsNullOrEmpty() && permissionGroupsGridView.DataRowCount < _totalUserGroupCount;

                // Delete stays enabled only if at least one selected row belongs to the edited
                // page. For example, with one own row and one foreign row selected, Any is true
                // and Delete stays on, and the delete handler then removes only the own row.
                if (buttonEdit.Enabled || buttonDelete.Enabled)
                {
                    if (buttonDelete.Enabled)
                    {
                        var hasOwnPermissionsSelected = permissionGroupsGridView.GetSelectedRows().Select(item =>
                               (PagePermissionWrapper)permissionGroupsGridView.GetRow(item)).Any(permission => permission.Permission.PageID == ElementToEdit!.ID);

                        if (!hasOwnPermissionsSelected)
                        {
                            buttonDelete.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts by category and then by group name, both with ordinal case-insensitive comparison.
        /// The view also groups and sorts by Category, so this order mainly sets the order of rows
        /// inside each group. A null page or null permission set assigns an empty array, which
        /// clears the grid.
        /// </summary>
        private void fillPermissions()
        {
            var permissionWrapperList = new List<PagePermissionWrapper>();
            var permissions = ElementToEdit?.CumulatedEffectivePermissions;
            if (permissions is not null)
            {
                // Copies the permissions into a new list so that Sort does not reorder the page's
                // own collection.
                var sortedList = new List<WebPagePermission>(permissions.ToArray());
                sortedList.Sort((a, b) =>
                                {
                                    var result = string.Compare(a.UserGroup.CategoryName, b.UserGroup.CategoryName, StringComparison.OrdinalIgnoreCase);
                                    if (result != 0)
                                    {
                                        return result;
                                    }

                                    return string.Compare(a.UserGroupName, b.UserGroupName, StringComparison.OrdinalIgnoreCase);
                                });
                permissionWrapperList.AddRange(sortedList.Select(permission => new PagePermissionWrapper(permission)));
            }
            permissionGroupsGridControl.DataSource = permissionWrapperList.ToArray();
        }

        /// <summary>
        /// Adds only granted flags, so the granted grid lists only the rights that are switched on.
        /// </summary>
        private static void addOne(ICollection<GrantedPermissionWrapper> ds, WebPagePermission permission, bool can, string text)
        {
            if (can)
            {
                ds.Add(new GrantedPermissionWrapper(permission, true, text));
            }
        }

        private void fillGrantedPermissions()
        {
            var PagePermissionList = new List<GrantedPermissionWrapper>();
            // The granted grid is filled only when exactly one data row is selected; none or
            // several selected rows give an empty list.
            if (permissionGroupsGridView.GetSelectedDataRowCount() == 1)
            {
                var wrapper = (PagePermissionWrapper)permissionGroupsGridView.GetRow(permissionGroupsGridView.GetSelectedRows()[0]);
                var permission = wrapper.Permission;
                // The row order in the granted grid follows the order of these calls.
                addOne(PagePermissionList, permission, permission.CanEditPage, Resources.Str_UIPages_CanEditPage);
                addOne(PagePermissionList, permission, permission.CanEditPageItems, Resources.Str_UIPages_CanEditContent);
                addOne(PagePermissionList, permission, permission.CanRead, Resources.Str_UIPages_CanRead);
                addOne(PagePermissionList, permission, permission.IsAudience, Resources.Str_UIPages_IsAudience);
                addOne(PagePermissionList, permission, permission.CanAddSubPages, Resources.Str_UIPages_CanAddSubPages);
            }
            grantedPermissionsGridControl.DataSource = PagePermissionList.ToArray();
        }

        private void PagePermissionsEditUserControl_Load(object? sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                var form = FindForm();
                if (form is not null)
                {
                    // The attached Closing handler has no body.
                    form.Closing += PagePermissionsEditUserControl_Closing;
                }
                PerformUpdateUI();
            }
        }

        private void PagePermissionsEditUserControl_Closing(object? sender, CancelEventArgs e)
        {
        }

        private void buttonNewPermission_Click(object? sender, ItemClickEventArgs e)
        {
            // The new permission is stored only when the dialog returns OK; on Cancel it is
            // discarded. The second Initialize argument tells the dialog whether the edited
            // element is a WebProjectFolder.
            var permission = new WebPagePermission(ElementToEdit);
            using (var dlg = new PagePermissionEditForm())
            {
                dlg.Initialize(permission, ElementToEdit is WebProjectFolder);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    permission.Store();
                    fillPermissions();

                    PerformUpdateUI();
                }
            }
        }

        private void buttonEditPermission_Click(object? sender, ItemClickEventArgs e)
        {
            var wrapper = (PagePermissionWrapper)permissionGroupsGridView.GetRow(permissionGroupsGridView.GetSelectedRows()[0]);
            var permission = wrapper.Permission;
            // The dialog edits a clone, so Cancel leaves the listed permission unchanged.
            var newPermission = (WebPagePermission)permission.Clone(StoreInformation.All);
            var foreignPermission = permission.PageID != ElementToEdit!.ID;
            using (var dlg = new PagePermissionEditForm())
            {
                dlg.Initialize(newPermission, ElementToEdit is WebProjectFolder);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Storing happens only when Entail or Permissions changed, so OK without
                    // changes writes nothing.
                    if (newPermission.Entail != permission.Entail || newPermission.Permissions != permission.Permissions)
                    {
                        permission.CopyFrom(newPermission, StoreInformation.All);
                        // For a row from another page, the copied values get a reset ID and unique
                        // key and are pointed at the edited page. Store then saves a new
                        // permission on this page instead of changing the other page's permission.
                        if (foreignPermission)
                        {
                            permission.ResetID();
                            permission.ResetUnique();
                            permission.PageID = ElementToEdit.ID;
                        }

                        permission.Store();
                        fillPermissions();

                        PerformUpdateUI();
                    }
                }
            }
        }

        private void buttonDeletePermission_Click(object? sender, ItemClickEventArgs e)
        {
            // The Yes and No buttons get custom captions, and No is the default button.
            if (MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = Resources.Str_UIPages_DoYouReallyWantToDeleteTheSelectedPermission,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, Resources.SR_DeletePermission).SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes)
            {
                var hasDeleted = false;
                foreach (int idx in permissionGroupsGridView.GetSelectedRows())
                {
                    var wrapper = (PagePermissionWrapper)permissionGroupsGridView.GetRow(idx);
                    var permission = wrapper.Permission;
                    // Selected rows that belong to other pages are skipped without a message.
                    if (permission.PageID == ElementToEdit!.ID)
                    {
                        permission.Delete();
                        hasDeleted = true;
                    }
                }
                // The grid is reloaded only if something was deleted, but the buttons are
                // refreshed in every case.
                if (hasDeleted)
                {
                    fillPermissions();
                }

                PerformUpdateUI();
            }
        }

        private void permissionGroupsListView_DoubleClick(object? sender, EventArgs e)
        {
            // The IsDataRow check keeps a double-click on a category group row from starting an
            // edit.
            if (permissionGroupsGridView.SelectedRowsCount > 0 && permissionGroupsGridView.IsDataRow(permissionGroupsGridView.GetSelectedRows()[0]))
            {
                buttonEdit.PerformClick();
            }
        }

        private void PagePermissionsEditUserControl_VisibleChanged(object? sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // Runs only when the control first becomes visible. This is where the group count
                // and the initial rows are loaded, not in Load.
                if (!_initialized && Visible)
                {
                    _initialized = true;

                    _totalUserGroupCount = MainHost.Instance.Project.UserManager.GetAllUserGroupCount();

                    fillPermissions();
                    PerformUpdateUI();
                }
            }
        }

        private void grantedPermissionsListView_DoubleClick(object? sender, EventArgs e)
        {
            // A double-click in the granted grid runs the groups-grid handler, which edits the
            // permission selected there. That handler ignores its arguments, so null is passed.
            permissionGroupsListView_DoubleClick(null, null!);
        }

        private void permissionGroupsGridView_RowCellStyle(object? sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var wrapper = (PagePermissionWrapper)permissionGroupsGridView.GetRow(e.RowHandle);
            var permission = wrapper.Permission;
            // Rows of the edited page use the default color (Color.Empty). Rows of other pages use
            // the current skin's disabled text color.
            e.Appearance.ForeColor = (permission.PageID == ElementToEdit!.ID) ? Color.Empty : ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        }

        private void permissionGroupsGridView_FocusedRowChanged(object? sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Focus and selection changes both refill the granted grid, so it follows keyboard
            // navigation as well as mouse selection.
            fillGrantedPermissions();
            PerformUpdateUI();
        }

        private void permissionGroupsGridView_SelectionChanged(object? sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            fillGrantedPermissions();
            PerformUpdateUI();
        }

        private void grantedPermissionsGridView_FocusedRowChanged(object? sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Changes in the granted grid only refresh the button states; they do not change data.
            PerformUpdateUI();
        }

        private void grantedPermissionsGridView_SelectionChanged(object? sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the bar manager and the popup menu, which were created with it as
            // their container.
            if (disposing && components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A table panel splits its width 75:35 between the groups grid and the
        /// granted grid (about 68% and 32%), with a 26-pixel bottom row for the drop-down button.
        /// The button's popup menu holds New, Edit and Delete, with Delete starting a new group.
        /// The groups grid is grouped by Category (GroupCount 1, sorted ascending), and GroupFormat
        /// "{1}" shows only the group value.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(PagePermissionsEditUserControl));
            barManager1 = new MyBarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            buttonNew = new BarButtonItem();
            buttonEdit = new BarButtonItem();
            buttonDelete = new BarButtonItem();
            permissionGroupsGridControl = new MyGridControl();
            permissionGroupsGridView = new MyGridView();
            categoryGridColumn = new GridColumn();
            userGroupGridColumn = new GridColumn();
            entailedGridColumn = new GridColumn();
            dropDownButton1 = new MyDropDownButton();
            popupMenu1 = new MyPopupMenu(components);
            grantedPermissionsGridControl = new MyGridControl();
            grantedPermissionsGridView = new MyGridView();
            permissionGridColumn = new GridColumn();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)permissionGroupsGridControl).BeginInit();
            ((ISupportInitialize)permissionGroupsGridView).BeginInit();
            ((ISupportInitialize)popupMenu1).BeginInit();
            ((ISupportInitialize)grantedPermissionsGridControl).BeginInit();
            ((ISupportInitialize)grantedPermissionsGridView).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            //
            // barManager1
            //
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { buttonNew, buttonEdit, buttonDelete });
            barManager1.MaxItemId = 3;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(492, 0);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 328);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(492, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 328);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(492, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 328);
            //
            // buttonNew
            //
            buttonNew.Caption = "Neu";
            buttonNew.Id = 0;
            buttonNew.Name = "buttonNew";
            buttonNew.ItemClick += buttonNewPermission_Click;
            //
            // buttonEdit
            //
            buttonEdit.Caption = "Bearbeiten";
            buttonEdit.Id = 1;
            buttonEdit.Name = "buttonEdit";
            buttonEdit.ItemClick += buttonEditPermission_Click;
            //
            // buttonDelete
            //
            buttonDelete.Caption = "Löschen";
            buttonDelete.Id = 2;
            buttonDelete.Name = "buttonDelete";
            buttonDelete.ItemClick += buttonDeletePermission_Click;
            //
            // permissionGroupsGridControl
            //
            myNormalTablePanel1.SetColumn(permissionGroupsGridControl, 0);
            permissionGroupsGridControl.Dock = DockStyle.Fill;
            permissionGroupsGridControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridControl.Location = new Point(0, 0);
            permissionGroupsGridControl.MainView = permissionGroupsGridView;
            permissionGroupsGridControl.Name = "permissionGroupsGridControl";
            myNormalTablePanel1.SetRow(permissionGroupsGridControl, 0);
            permissionGroupsGridControl.Size = new Size(327, 295);
            permissionGroupsGridControl.TabIndex = 0;
            permissionGroupsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { permissionGroupsGridView });
            //
            // permissionGroupsGridView
            //
            permissionGroupsGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.Row.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            permissionGroupsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            permissionGroupsGridView.Columns.AddRange(new GridColumn[] { categoryGridColumn, userGroupGridColumn, entailedGridColumn });
            permissionGroupsGridView.EmptyText = "Keine Elemente";
            permissionGroupsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            permissionGroupsGridView.GridControl = permissionGroupsGridControl;
            permissionGroupsGridView.GroupCount = 1;
            permissionGroupsGridView.GroupFormat = "{1}";
            permissionGroupsGridView.Name = "permissionGroupsGridView";
            permissionGroupsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            permissionGroupsGridView.OptionsBehavior.Editable = false;
            permissionGroupsGridView.OptionsCustomization.AllowColumnMoving = false;
            permissionGroupsGridView.OptionsCustomization.AllowFilter = false;
            permissionGroupsGridView.OptionsCustomization.AllowGroup = false;
            permissionGroupsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            permissionGroupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            permissionGroupsGridView.OptionsSelection.UseIndicatorForSelection = false;
            permissionGroupsGridView.OptionsView.EnableAppearanceEvenRow = true;
            permissionGroupsGridView.OptionsView.EnableAppearanceOddRow = true;
            permissionGroupsGridView.OptionsView.ShowGroupPanel = false;
            permissionGroupsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            permissionGroupsGridView.OptionsView.ShowIndicator = false;
            permissionGroupsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            permissionGroupsGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(categoryGridColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            permissionGroupsGridView.RowCellStyle += permissionGroupsGridView_RowCellStyle;
            permissionGroupsGridView.SelectionChanged += permissionGroupsGridView_SelectionChanged;
            permissionGroupsGridView.FocusedRowChanged += permissionGroupsGridView_FocusedRowChanged;
            permissionGroupsGridView.DoubleClick += permissionGroupsListView_DoubleClick;
            //
            // categoryGridColumn
            //
            categoryGridColumn.Caption = "Kategorie";
            categoryGridColumn.FieldName = "Category";
            categoryGridColumn.Name = "categoryGridColumn";
            categoryGridColumn.Visible = true;
            categoryGridColumn.VisibleIndex = 2;
            //
            // userGroupGridColumn
            //
            userGroupGridColumn.Caption = "Gruppe";
            userGroupGridColumn.FieldName = "UserGroup";
            userGroupGridColumn.Name = "userGroupGridColumn";
            userGroupGridColumn.Visible = true;
            userGroupGridColumn.VisibleIndex = 0;
            userGroupGridColumn.Width = 118;
            //
            // entailedGridColumn
            //
            entailedGridColumn.Caption = "Vererben";
            entailedGridColumn.FieldName = "Entail";
            entailedGridColumn.Name = "entailedGridColumn";
            entailedGridColumn.OptionsColumn.FixedWidth = true;
            entailedGridColumn.Visible = true;
            entailedGridColumn.VisibleIndex = 1;
            entailedGridColumn.Width = 80;
            //
            // dropDownButton1
            //
            dropDownButton1.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            dropDownButton1.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(dropDownButton1, 0);
            dropDownButton1.Dock = DockStyle.Left;
            dropDownButton1.DropDownArrowStyle = DropDownArrowStyle.Show;
            dropDownButton1.DropDownControl = popupMenu1;
            dropDownButton1.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            dropDownButton1.ImageOptions.Location = ImageLocation.MiddleRight;
            dropDownButton1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("dropDownButton1.ImageOptions.SvgImage");
            dropDownButton1.Location = new Point(0, 302);
            dropDownButton1.Margin = new Padding(0);
            dropDownButton1.Name = "dropDownButton1";
            myNormalTablePanel1.SetRow(dropDownButton1, 1);
            dropDownButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            dropDownButton1.Size = new Size(123, 26);
            dropDownButton1.TabIndex = 1;
            dropDownButton1.Text = "BERECHTIGUNG";
            //
            // popupMenu1
            //
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(buttonNew),
                new LinkPersistInfo(buttonEdit),
                new LinkPersistInfo(buttonDelete, true)
            });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            //
            // grantedPermissionsGridControl
            //
            myNormalTablePanel1.SetColumn(grantedPermissionsGridControl, 1);
            grantedPermissionsGridControl.Dock = DockStyle.Fill;
            grantedPermissionsGridControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridControl.Location = new Point(335, 0);
            grantedPermissionsGridControl.MainView = grantedPermissionsGridView;
            grantedPermissionsGridControl.Margin = new Padding(0, 0, 0, 7);
            grantedPermissionsGridControl.Name = "grantedPermissionsGridControl";
            myNormalTablePanel1.SetRow(grantedPermissionsGridControl, 0);
            grantedPermissionsGridControl.Size = new Size(157, 295);
            grantedPermissionsGridControl.TabIndex = 0;
            grantedPermissionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grantedPermissionsGridView });
            //
            // grantedPermissionsGridView
            //
            grantedPermissionsGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.Row.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            grantedPermissionsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            grantedPermissionsGridView.Columns.AddRange(new GridColumn[] { permissionGridColumn });
            grantedPermissionsGridView.EmptyText = "Keine Elemente";
            grantedPermissionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            grantedPermissionsGridView.GridControl = grantedPermissionsGridControl;
            grantedPermissionsGridView.GroupFormat = "{1}";
            grantedPermissionsGridView.Name = "grantedPermissionsGridView";
            grantedPermissionsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            grantedPermissionsGridView.OptionsBehavior.Editable = false;
            grantedPermissionsGridView.OptionsCustomization.AllowColumnMoving = false;
            grantedPermissionsGridView.OptionsCustomization.AllowFilter = false;
            grantedPermissionsGridView.OptionsCustomization.AllowGroup = false;
            grantedPermissionsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            grantedPermissionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            grantedPermissionsGridView.OptionsSelection.UseIndicatorForSelection = false;
            grantedPermissionsGridView.OptionsView.EnableAppearanceEvenRow = true;
            grantedPermissionsGridView.OptionsView.EnableAppearanceOddRow = true;
            grantedPermissionsGridView.OptionsView.ShowGroupPanel = false;
            grantedPermissionsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            grantedPermissionsGridView.OptionsView.ShowIndicator = false;
            grantedPermissionsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            grantedPermissionsGridView.SelectionChanged += grantedPermissionsGridView_SelectionChanged;
            grantedPermissionsGridView.FocusedRowChanged += grantedPermissionsGridView_FocusedRowChanged;
            grantedPermissionsGridView.DoubleClick += grantedPermissionsListView_DoubleClick;
            //
            // permissionGridColumn
            //
            permissionGridColumn.Caption = "Berechtigung";
            permissionGridColumn.FieldName = "Text";
            permissionGridColumn.Name = "permissionGridColumn";
            permissionGridColumn.Visible = true;
            permissionGridColumn.VisibleIndex = 0;
            permissionGridColumn.Width = 41;
            //
            // myNormalTablePanel1
            //
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 75F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 35F)
            });
            myNormalTablePanel1.Controls.Add(grantedPermissionsGridControl);
            myNormalTablePanel1.Controls.Add(permissionGroupsGridControl);
            myNormalTablePanel1.Controls.Add(dropDownButton1);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F)
            });
            myNormalTablePanel1.Size = new Size(492, 328);
            myNormalTablePanel1.TabIndex = 0;
            //
            // PagePermissionsEditUserControl
            //
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "PagePermissionsEditUserControl";
            Size = new Size(492, 328);
            Load += PagePermissionsEditUserControl_Load;
            VisibleChanged += PagePermissionsEditUserControl_VisibleChanged;
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)permissionGroupsGridControl).EndInit();
            ((ISupportInitialize)permissionGroupsGridView).EndInit();
            ((ISupportInitialize)popupMenu1).EndInit();
            ((ISupportInitialize)grantedPermissionsGridControl).EndInit();
            ((ISupportInitialize)grantedPermissionsGridView).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
