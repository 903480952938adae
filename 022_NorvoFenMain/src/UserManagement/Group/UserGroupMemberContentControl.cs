/*
 * Shows the members of a user group in a read-only grid, and lets the user add existing users
 * through a selection dialog or remove the selected rows after a confirmation. The owning edit
 * form supplies the group, so Initialize must run before InitiallyFillLists, DoUpdateUI or the
 * button handlers, because all of them go through that owner. Each change rebuilds the grid from
 * the group's Users list as UserWrapper rows. Selection and focus changes call PerformUpdateUI,
 * which recomputes which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.Main.UserManagement.User;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.UserManagement.Group
{
    public class UserGroupMemberContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Null until Initialize runs; its UserGroup is both the data source and the object that
        /// add and remove change.
        /// </summary>
        private UserGroupEditForm _owner;

        private IContainer components;
        private MyGridControl usersGridControl;
        private MyGridView usersGridView;
        private GridColumn categoryGridColumn;
        private GridColumn nameGridColumn;
        private GridColumn loginNameGridColumn;
        private GridColumn emailGridColumn;
        private MySimpleButton buttonAddExistingUser;
        private MySimpleButton buttonRemoveUser;
        private MyNormalTablePanel myNormalTablePanel1;

        public UserGroupMemberContentControl()
        {
            InitializeComponent();

            // In the designer the constructor stops here, so the configuration read below is
            // skipped.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }


            // Whether table grid lines are shown comes from a shared configuration helper, not
            // from the designer setting.
            myNormalTablePanel1.ShowGrid =
                NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
        }

        public void Initialize(UserGroupEditForm owner)
        {
            _owner = owner;
            usersGridView.Init();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Remove is enabled only while at least one row is selected.
                buttonRemoveUser.Enabled = usersGridView.SelectedRowsCount > 0;
                // Add is enabled only when EmptyHelper judges the owner's group to be neither null
                // nor empty.
                buttonAddExistingUser.Enabled = !EmptyHelper.IsNullOrEmpty(_owner.UserGroup);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            fillUserList();
        }


        private void buttonRemoveUser_Click(object sender, EventArgs e)
        {
            // The default button is Button2 (No), so pressing Enter in the dialog cancels instead
            // of removing.
            DialogResult result = AppHost.MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = Properties.Resources.Str_UIUserManagement_ConfirmRemoveUsersFromGroup2,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }
                .SetButtonText(DialogResult.Yes, Properties.Resources.SR_RemoveUsers)
                .SetButtonText(DialogResult.No, Properties.Resources.CancelButton));
            if (result == DialogResult.Yes)
            {
                using (new WaitCursor(this))
                {
                    // The grid is grouped by Category, so selected handles can belong to group
                    // rows; those don't yield a UserWrapper and are skipped by the null check
                    // below.
                    foreach (int rowHandle in usersGridView.GetSelectedRows())
                    {
                        var user = usersGridView.GetRow(rowHandle) as UserWrapper;
                        if (user == null)
                        {
                            continue;
                        }

                        _owner.UserGroup.RemoveUser(user.User);
                    }

                    // The grid is rebuilt once, after the loop, because replacing the data source
                    // while iterating would invalidate the remaining row handles.
                    fillUserList();
                }

                // The selection is gone after the rebuild, so the button states are recomputed.
                PerformUpdateUI();
            }
        }

        private void fillUserList()
        {
            var userWrapperList = new List<UserWrapper>();

            // If the group has no Users list (null), the grid gets an empty array rather than
            // throwing.
            List<WebUser> list = _owner.UserGroup.Users;
            if (list != null)
            {
                userWrapperList.AddRange(list.Select(user => new UserWrapper(user)));
            }

            usersGridControl.DataSource = userWrapperList.ToArray();
        }

        private void buttonAddExistingUser_Click(object sender, EventArgs e)
        {
            using (var form = new UserSelectionForm())
            {
                form.Initialize(_owner.UserGroup);
                var result = form.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The selection is copied before the loop so that the dialog's collection is
                    // enumerated only once.
                    var users = form.SelectedUsers.ToArray();
                    if (users.Any())
                    {
                        foreach (var user in users)
                        {
                            // Membership is added from the user side, while removal goes through
                            // the group.
                            user.AddToGroup(_owner.UserGroup);
                        }

                        fillUserList();
                    }

                    Update();
                }
            }
        }

        private void usersGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void usersGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void usersGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var user = (UserWrapper)usersGridView.GetRow(e.RowHandle);
            // Inactive users are drawn in red; Color.Empty leaves active rows with the skin's
            // default colour.
            e.Appearance.ForeColor = user.User.IsActive ? Color.Empty : Color.Red;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the grid, spanning all three columns. Row 1 is 26 px high and holds the two
        /// buttons in 98 px columns. The grid groups by the hidden Category column, sorted
        /// ascending, shows only the group value ("{1}"), expands groups automatically and allows
        /// multi-select.
        /// </summary>
        private void InitializeComponent()
        {
            usersGridControl = new MyGridControl();
            usersGridView = new MyGridView();
            categoryGridColumn = new GridColumn();
            nameGridColumn = new GridColumn();
            loginNameGridColumn = new GridColumn();
            emailGridColumn = new GridColumn();
            buttonAddExistingUser = new MySimpleButton();
            buttonRemoveUser = new MySimpleButton();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)usersGridControl).BeginInit();
            ((ISupportInitialize)usersGridView).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // usersGridControl
            // 
            myNormalTablePanel1.SetColumn(usersGridControl, 0);
            myNormalTablePanel1.SetColumnSpan(usersGridControl, 3);
            usersGridControl.Dock = DockStyle.Fill;
            usersGridControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridControl.Location = new Point(0, 0);
            usersGridControl.MainView = usersGridView;
            usersGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            usersGridControl.Name = "usersGridControl";
            myNormalTablePanel1.SetRow(usersGridControl, 0);
            usersGridControl.Size = new Size(323, 260);
            usersGridControl.TabIndex = 3;
            usersGridControl.ViewCollection.AddRange(new BaseView[] { usersGridView });
            // 
            // usersGridView
            // 
            usersGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.Row.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            usersGridView.BorderStyle = BorderStyles.Simple;
            usersGridView.Columns.AddRange(new GridColumn[]
            {
                categoryGridColumn,
                nameGridColumn,
                loginNameGridColumn,
                emailGridColumn
            });
            usersGridView.EmptyText = "Keine Elemente";
            usersGridView.FocusRectStyle = DrawFocusRectStyle.None;
            usersGridView.GridControl = usersGridControl;
            usersGridView.GroupCount = 1;
            usersGridView.GroupFormat = "{1}";
            usersGridView.Name = "usersGridView";
            usersGridView.OptionsBehavior.AutoExpandAllGroups = true;
            usersGridView.OptionsBehavior.Editable = false;
            usersGridView.OptionsCustomization.AllowColumnMoving = false;
            usersGridView.OptionsCustomization.AllowFilter = false;
            usersGridView.OptionsCustomization.AllowGroup = false;
            usersGridView.OptionsCustomization.AllowQuickHideColumns = false;
            usersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            usersGridView.OptionsSelection.MultiSelect = true;
            usersGridView.OptionsSelection.UseIndicatorForSelection = false;
            usersGridView.OptionsView.EnableAppearanceEvenRow = true;
            usersGridView.OptionsView.EnableAppearanceOddRow = true;
            usersGridView.OptionsView.ShowGroupPanel = false;
            usersGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            usersGridView.OptionsView.ShowIndicator = false;
            usersGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            usersGridView.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(categoryGridColumn, ColumnSortOrder.Ascending)
            });
            usersGridView.RowCellStyle += usersGridView_RowCellStyle;
            usersGridView.SelectionChanged += usersGridView_SelectionChanged;
            usersGridView.FocusedRowChanged += usersGridView_FocusedRowChanged;
            // 
            // categoryGridColumn
            // 
            categoryGridColumn.Caption = "Kategorie";
            categoryGridColumn.FieldName = "Category";
            categoryGridColumn.Name = "categoryGridColumn";
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Name";
            nameGridColumn.FieldName = "Name";
            nameGridColumn.Name = "nameGridColumn";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 0;
            nameGridColumn.Width = 50;
            // 
            // loginNameGridColumn
            // 
            loginNameGridColumn.Caption = "Anmeldename";
            loginNameGridColumn.FieldName = "LoginName";
            loginNameGridColumn.Name = "loginNameGridColumn";
            loginNameGridColumn.Visible = true;
            loginNameGridColumn.VisibleIndex = 1;
            loginNameGridColumn.Width = 50;
            // 
            // emailGridColumn
            // 
            emailGridColumn.Caption = "E-Mail";
            emailGridColumn.FieldName = "EMail";
            emailGridColumn.Name = "emailGridColumn";
            emailGridColumn.Visible = true;
            emailGridColumn.VisibleIndex = 2;
            emailGridColumn.Width = 50;
            // 
            // buttonAddExistingUser
            // 
            buttonAddExistingUser.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonAddExistingUser.Appearance.Options.UseFont = true;
            buttonAddExistingUser.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonAddExistingUser.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonAddExistingUser, 0);
            buttonAddExistingUser.Dock = DockStyle.Fill;
            buttonAddExistingUser.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonAddExistingUser.InternalCaptionOffset = new Point(0, 0);
            buttonAddExistingUser.InternalImageOffset = new Point(0, 0);
            buttonAddExistingUser.Location = new Point(0, 265);
            buttonAddExistingUser.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonAddExistingUser.Name = "buttonAddExistingUser";
            myNormalTablePanel1.SetRow(buttonAddExistingUser, 1);
            buttonAddExistingUser.Size = new Size(93, 26);
            buttonAddExistingUser.TabIndex = 4;
            buttonAddExistingUser.Text = "&HINZUFÜGEN";
            buttonAddExistingUser.WantDrawFocusRectangle = true;
            buttonAddExistingUser.Click += buttonAddExistingUser_Click;
            // 
            // buttonRemoveUser
            // 
            buttonRemoveUser.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonRemoveUser.Appearance.Options.UseFont = true;
            buttonRemoveUser.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonRemoveUser.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonRemoveUser, 1);
            buttonRemoveUser.Dock = DockStyle.Fill;
            buttonRemoveUser.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonRemoveUser.InternalCaptionOffset = new Point(0, 0);
            buttonRemoveUser.InternalImageOffset = new Point(0, 0);
            buttonRemoveUser.Location = new Point(98, 265);
            buttonRemoveUser.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonRemoveUser.Name = "buttonRemoveUser";
            myNormalTablePanel1.SetRow(buttonRemoveUser, 1);
            buttonRemoveUser.Size = new Size(93, 26);
            buttonRemoveUser.TabIndex = 5;
            buttonRemoveUser.Text = "&ENTFERNEN";
            buttonRemoveUser.WantDrawFocusRectangle = true;
            buttonRemoveUser.Click += buttonRemoveUser_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Controls.Add(buttonAddExistingUser);
            myNormalTablePanel1.Controls.Add(usersGridControl);
            myNormalTablePanel1.Controls.Add(buttonRemoveUser);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F)
            });
            myNormalTablePanel1.Size = new Size(323, 291);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // UserGroupMemberContentControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "UserGroupMemberContentControl";
            Size = new Size(323, 291);
            ((ISupportInitialize)usersGridControl).EndInit();
            ((ISupportInitialize)usersGridView).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
