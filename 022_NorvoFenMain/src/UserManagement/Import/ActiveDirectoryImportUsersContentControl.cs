/*
 * Lets the user choose which directory users an import takes: all users, only the checked users,
 * or all but the checked users. The owning edit form is passed in through Initialize and supplies
 * the settings object being edited and the directory access. FillUserList loads the directory
 * users into the checklist, FillItemToControls copies the stored mode and user GUIDs onto the
 * radio buttons and check marks, and FillControlsToItem writes them back. Each event handler calls
 * PerformUpdateUI so that DoUpdateUI can recompute which controls are enabled.
 */
namespace NorvoFen.Main.UserManagement.Import
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Forms;

    using Zeta.VoyagerLibrary.Core.Common;
    using NorvoFen.ExtendedControls.Core;
    using NorvoFen.ExtendedControls.Core.General.UIUpdating;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
    using NorvoFen.Main.App;
    using NorvoFen.Main.Properties;
    using NorvoFen.Main.Tools; 
    using NorvoFen.RuntimeBase;
    using NorvoFen.RuntimeBase.DirectoryServices;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

    public class ActiveDirectoryImportUsersContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Stays null until Initialize runs; FillUserList and FillControlsToItem dereference it
        /// directly.
        /// </summary>
        ActiveDirectoryImportConfigurationEditForm _owner;

        public ActiveDirectoryImportUsersContentControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called before any fill method.
        /// </summary>
        public void Initialize(ActiveDirectoryImportConfigurationEditForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                // In all-users mode the checklist and both buttons are locked, but their check
                // states are kept and FillControlsToItem still saves them.
                if (radioButtonAllUsers.Checked)
                {
                    usersListBox.Enabled = buttonCheckAllUsers.Enabled = buttonCheckNoneUsers.Enabled = false;
                }
                else
                {
                    usersListBox.Enabled = true;
                    // For example, with 5 items and 3 checked, both buttons are enabled; with all
                    // 5 checked, only the none button is enabled; an empty list disables both.
                    buttonCheckAllUsers.Enabled = usersListBox.Items.Count > 0 && usersListBox.CheckedItems.Count < usersListBox.Items.Count;
                    buttonCheckNoneUsers.Enabled = usersListBox.Items.Count > 0 && usersListBox.CheckedItems.Count > 0;
                }
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // A null owner makes the switch value null, which matches no case and reaches the
            // default throw.
            switch (_owner?.SelectedObject.ImportUserMode)
            {
                case ActiveDirectoryImportMode.AllUsers:
                    radioButtonAllUsers.Checked = true;
                    break;

                case ActiveDirectoryImportMode.ExcludedUsers:
                    radioButtonExcludeUsers.Checked = true;
                    break;

                case ActiveDirectoryImportMode.IncludedUsers:
                    radioButtonIncludeUsers.Checked = true;
                    break;

                default:
                    throw new ZpMainException(string.Format(Resources.InvalidADImportUserMode, _owner?.SelectedObject.ImportUserMode));
            }

            // Only items already in the list are touched, so FillUserList has to run first for
            // stored selections to show.
            for (int index = 0; index < usersListBox.Items.Count; index++)
            {
                DevExpress.XtraEditors.Controls.CheckedListBoxItem item = usersListBox.Items[index];
                ADUserInfo user = (ADUserInfo)item.Value;

                // This is a linear search per item. A user is checked only if its Guid is in the
                // stored list, which overrides the checked default from FillUserList. Stored GUIDs
                // with no matching list item are ignored.
                int guidIndex = _owner.SelectedObject.SelectedUserIDs.FindIndex(guid => user.Guid == guid);
                usersListBox.SetItemChecked(index, guidIndex >= 0);
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (radioButtonAllUsers.Checked)
            {
                _owner.SelectedObject.ImportUserMode = ActiveDirectoryImportMode.AllUsers;
            }
            else if (radioButtonExcludeUsers.Checked)
            {
                _owner.SelectedObject.ImportUserMode = ActiveDirectoryImportMode.ExcludedUsers;
            }
            else if (radioButtonIncludeUsers.Checked)
            {
                _owner.SelectedObject.ImportUserMode = ActiveDirectoryImportMode.IncludedUsers;
            }
            else
            {
                // This throws before the ID list is cleared, so the stored selection is left
                // unchanged.
                throw new ZpMainException();
            }

            // The ID list is rebuilt from the checked items alone and is saved in every mode.
            // Stored GUIDs of users missing from the current list are dropped.
            _owner.SelectedObject.SelectedUserIDs.Clear();
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in usersListBox.CheckedItems)
            {
                ADUserInfo user = (ADUserInfo)item.Value;
                _owner.SelectedObject.SelectedUserIDs.Add(user.Guid);
            }
        }

        private void buttonCheckAllUsers_Click(object sender, EventArgs e)
        {
            usersListBox.CheckAll();
            // The UI is refreshed so the two buttons match the new check state.
            this.PerformUpdateUI();
        }

        private void buttonCheckNoneUsers_Click(object sender, EventArgs e)
        {
            usersListBox.UnCheckAll();
            this.PerformUpdateUI();
        }

        private void radioButtonAllUsers_CheckedChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        /// <summary>
        /// This handler is wired to the include radio button.
        /// </summary>
        private void radioButtonDiscreteUsers_CheckedChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        private void radioButtonExcludeUsers_CheckedChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Runs on every check toggle so the button states follow the number of checked items.
        /// </summary>
        private void usersListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            this.PerformUpdateUI();
        }

        public void FillUserList()
        {
            // The list is cleared first, so invalid LDAP settings or a null result from
            // GetUserInfos leave it empty rather than stale.
            usersListBox.Items.Clear();

            if (_owner.AreLdapSettingsValid)
            {
                ADUserInfo[] users = _owner.AD.GetUserInfos();
                if (users != null)
                {
                    foreach (ADUserInfo user in users)
                    {
                        // Every loaded user starts checked; FillItemToControls later resets each
                        // item from the stored GUIDs.
                        DevExpress.XtraEditors.Controls.CheckedListBoxItem item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem(user, true);
                        usersListBox.Items.Add(item);
                    }
                }
            }
        }

        #region Auto-generated

        private System.ComponentModel.IContainer components;
        private ExtendedControls.Core.Skinning.CustomListBox.Checked.MyCheckedListBoxControl usersListBox;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit radioButtonAllUsers;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCheckNoneUsers;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit radioButtonExcludeUsers;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit radioButtonIncludeUsers;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCheckAllUsers;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a five-row table. The all, include and exclude radio buttons sit in rows 0 to 2
        /// and share RadioGroupIndex 2, so checking one unchecks the others. The checklist fills
        /// the stretching row 3, and the two buttons share row 4 in the fixed-width columns.
        /// </summary>
        [MemberNotNull(nameof(usersListBox))]
        [MemberNotNull(nameof(radioButtonAllUsers))]
        [MemberNotNull(nameof(buttonCheckNoneUsers))]
        [MemberNotNull(nameof(radioButtonExcludeUsers))]
        [MemberNotNull(nameof(radioButtonIncludeUsers))]
        [MemberNotNull(nameof(buttonCheckAllUsers))]
        [MemberNotNull(nameof(myNormalTablePanel1))]
        private void InitializeComponent()
        {
            this.usersListBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked.MyCheckedListBoxControl();
            this.radioButtonAllUsers = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.buttonCheckNoneUsers = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.radioButtonExcludeUsers = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.radioButtonIncludeUsers = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.buttonCheckAllUsers = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.usersListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAllUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonExcludeUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonIncludeUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // usersListBox
            // 
            this.usersListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.usersListBox.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.usersListBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.usersListBox, 3);
            this.usersListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usersListBox.Location = new System.Drawing.Point(24, 72);
            this.usersListBox.Margin = new System.Windows.Forms.Padding(24, 0, 0, 7);
            this.usersListBox.Name = "usersListBox";
            this.myNormalTablePanel1.SetRow(this.usersListBox, 3);
            this.usersListBox.Size = new System.Drawing.Size(379, 252);
            this.usersListBox.TabIndex = 68;
            this.usersListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.usersListBox_ItemCheck);
            // 
            // radioButtonAllUsers
            // 
            this.myNormalTablePanel1.SetColumn(this.radioButtonAllUsers, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.radioButtonAllUsers, 3);
            this.radioButtonAllUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonAllUsers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonAllUsers.Location = new System.Drawing.Point(0, 0);
            this.radioButtonAllUsers.Name = "radioButtonAllUsers";
            this.radioButtonAllUsers.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.radioButtonAllUsers.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.radioButtonAllUsers.Properties.Appearance.Options.UseFont = true;
            this.radioButtonAllUsers.Properties.Appearance.Options.UseForeColor = true;
            this.radioButtonAllUsers.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.radioButtonAllUsers.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.radioButtonAllUsers.Properties.AutoWidth = true;
            this.radioButtonAllUsers.Properties.Caption = "Alle Benutzer";
            this.radioButtonAllUsers.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.radioButtonAllUsers.Properties.RadioGroupIndex = 2;
            this.myNormalTablePanel1.SetRow(this.radioButtonAllUsers, 0);
            this.radioButtonAllUsers.Size = new System.Drawing.Size(403, 17);
            this.radioButtonAllUsers.TabIndex = 63;
            this.radioButtonAllUsers.TabStop = false;
            this.radioButtonAllUsers.CheckedChanged += new System.EventHandler(this.radioButtonAllUsers_CheckedChanged);
            // 
            // buttonCheckNoneUsers
            // 
            this.buttonCheckNoneUsers.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCheckNoneUsers.Appearance.Options.UseFont = true;
            this.buttonCheckNoneUsers.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCheckNoneUsers.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonCheckNoneUsers, 2);
            this.buttonCheckNoneUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCheckNoneUsers.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCheckNoneUsers.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCheckNoneUsers.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCheckNoneUsers.Location = new System.Drawing.Point(338, 331);
            this.buttonCheckNoneUsers.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCheckNoneUsers.Name = "buttonCheckNoneUsers";
            this.myNormalTablePanel1.SetRow(this.buttonCheckNoneUsers, 4);
            this.buttonCheckNoneUsers.Size = new System.Drawing.Size(65, 26);
            this.buttonCheckNoneUsers.TabIndex = 67;
            this.buttonCheckNoneUsers.Text = "KEINE";
            this.buttonCheckNoneUsers.WantDrawFocusRectangle = true;
            this.buttonCheckNoneUsers.Click += new System.EventHandler(this.buttonCheckNoneUsers_Click);
            // 
            // radioButtonExcludeUsers
            // 
            this.myNormalTablePanel1.SetColumn(this.radioButtonExcludeUsers, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.radioButtonExcludeUsers, 3);
            this.radioButtonExcludeUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonExcludeUsers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonExcludeUsers.Location = new System.Drawing.Point(0, 48);
            this.radioButtonExcludeUsers.Name = "radioButtonExcludeUsers";
            this.radioButtonExcludeUsers.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.radioButtonExcludeUsers.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.radioButtonExcludeUsers.Properties.Appearance.Options.UseFont = true;
            this.radioButtonExcludeUsers.Properties.Appearance.Options.UseForeColor = true;
            this.radioButtonExcludeUsers.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.radioButtonExcludeUsers.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.radioButtonExcludeUsers.Properties.AutoWidth = true;
            this.radioButtonExcludeUsers.Properties.Caption = "Folgende Benutzer ausschließen";
            this.radioButtonExcludeUsers.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.radioButtonExcludeUsers.Properties.RadioGroupIndex = 2;
            this.myNormalTablePanel1.SetRow(this.radioButtonExcludeUsers, 2);
            this.radioButtonExcludeUsers.Size = new System.Drawing.Size(403, 17);
            this.radioButtonExcludeUsers.TabIndex = 65;
            this.radioButtonExcludeUsers.TabStop = false;
            this.radioButtonExcludeUsers.CheckedChanged += new System.EventHandler(this.radioButtonExcludeUsers_CheckedChanged);
            // 
            // radioButtonIncludeUsers
            // 
            this.myNormalTablePanel1.SetColumn(this.radioButtonIncludeUsers, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.radioButtonIncludeUsers, 3);
            this.radioButtonIncludeUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonIncludeUsers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonIncludeUsers.Location = new System.Drawing.Point(0, 24);
            this.radioButtonIncludeUsers.Name = "radioButtonIncludeUsers";
            this.radioButtonIncludeUsers.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.radioButtonIncludeUsers.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.radioButtonIncludeUsers.Properties.Appearance.Options.UseFont = true;
            this.radioButtonIncludeUsers.Properties.Appearance.Options.UseForeColor = true;
            this.radioButtonIncludeUsers.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.radioButtonIncludeUsers.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.radioButtonIncludeUsers.Properties.AutoWidth = true;
            this.radioButtonIncludeUsers.Properties.Caption = "Folgende Benutzer einschließen";
            this.radioButtonIncludeUsers.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.radioButtonIncludeUsers.Properties.RadioGroupIndex = 2;
            this.myNormalTablePanel1.SetRow(this.radioButtonIncludeUsers, 1);
            this.radioButtonIncludeUsers.Size = new System.Drawing.Size(403, 17);
            this.radioButtonIncludeUsers.TabIndex = 64;
            this.radioButtonIncludeUsers.TabStop = false;
            this.radioButtonIncludeUsers.CheckedChanged += new System.EventHandler(this.radioButtonDiscreteUsers_CheckedChanged);
            // 
            // buttonCheckAllUsers
            // 
            this.buttonCheckAllUsers.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCheckAllUsers.Appearance.Options.UseFont = true;
            this.buttonCheckAllUsers.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCheckAllUsers.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonCheckAllUsers, 1);
            this.buttonCheckAllUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCheckAllUsers.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCheckAllUsers.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCheckAllUsers.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCheckAllUsers.Location = new System.Drawing.Point(268, 331);
            this.buttonCheckAllUsers.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonCheckAllUsers.Name = "buttonCheckAllUsers";
            this.myNormalTablePanel1.SetRow(this.buttonCheckAllUsers, 4);
            this.buttonCheckAllUsers.Size = new System.Drawing.Size(65, 26);
            this.buttonCheckAllUsers.TabIndex = 66;
            this.buttonCheckAllUsers.Text = "ALLE";
            this.buttonCheckAllUsers.WantDrawFocusRectangle = true;
            this.buttonCheckAllUsers.Click += new System.EventHandler(this.buttonCheckAllUsers_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = true;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 70F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 65F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonCheckAllUsers);
            this.myNormalTablePanel1.Controls.Add(this.radioButtonExcludeUsers);
            this.myNormalTablePanel1.Controls.Add(this.radioButtonAllUsers);
            this.myNormalTablePanel1.Controls.Add(this.radioButtonIncludeUsers);
            this.myNormalTablePanel1.Controls.Add(this.usersListBox);
            this.myNormalTablePanel1.Controls.Add(this.buttonCheckNoneUsers);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(403, 357);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ActiveDirectoryImportUsersContentControl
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
            this.Name = "ActiveDirectoryImportUsersContentControl";
            this.Size = new System.Drawing.Size(403, 357);
            ((System.ComponentModel.ISupportInitialize)(this.usersListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAllUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonExcludeUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonIncludeUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Auto-generated
    }
}
