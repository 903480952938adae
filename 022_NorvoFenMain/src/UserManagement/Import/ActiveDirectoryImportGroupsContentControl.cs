/*
 * Hosts the Active Directory import page where the user chooses how groups are imported (all,
 * include listed, exclude listed) and which groups are checked. The owning edit form is handed in
 * through Initialize and then supplies both the directory connection and the configuration object
 * being edited. FillGroupList loads the groups, FillItemToControls copies the stored mode and
 * group GUIDs into the controls, and FillControlsToItem writes them back. FillGroupList must run
 * before FillItemToControls, because it clears the list and checks every new item. Each radio,
 * button and check event calls PerformUpdateUI, which ends in DoUpdateUI setting which controls
 * are enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.Main.UserManagement.Import
{
    public class ActiveDirectoryImportGroupsContentControl : DevExpressXtraUserControlBase
    {
        #region Construction

        public ActiveDirectoryImportGroupsContentControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Stays null until Initialize runs, and the fill methods and FillGroupList dereference it
        /// without a check.
        /// </summary>
        private ActiveDirectoryImportConfigurationEditForm _owner;

        #endregion

        #region Initialization

        public void Initialize(ActiveDirectoryImportConfigurationEditForm owner)
        {
            _owner = owner;
        }

        #endregion

        #region UpdateUI

        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            // If the controller refuses the update, enabled states are left exactly as they were.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // In All mode the checked items are kept but cannot be edited, so
                // FillControlsToItem still saves them.
                if (radioButtonAllGroups.Checked)
                {
                    // all groups are selected
                    groupsListBox.Enabled =
                    buttonCheckAllGroups.Enabled =
                    buttonCheckNoneGroups.Enabled = false;
                }
                else
                {
                    groupsListBox.Enabled = true;
                    // Example: with 5 items and 3 checked, both buttons are enabled. With 5
                    // checked, only KEINE is enabled. With 0 items, both are disabled.
                    buttonCheckAllGroups.Enabled =
                        groupsListBox.Items.Count > 0 && groupsListBox.CheckedItems.Count < groupsListBox.Items.Count;
                    buttonCheckNoneGroups.Enabled = groupsListBox.Items.Count > 0 && groupsListBox.CheckedItems.Count > 0;
                }
            }
        }

        #endregion

        #region Fill

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // Any mode value outside the three handled cases throws, with the value formatted into
            // the resource message.
            ActiveDirectoryImportMode mode = _owner.SelectedObject.ImportGroupMode;
            switch (mode)
            {
                case ActiveDirectoryImportMode.All:
                    radioButtonAllGroups.Checked = true;
                    break;

                case ActiveDirectoryImportMode.Exclude:
                    radioButtonExcludeGroups.Checked = true;
                    break;

                case ActiveDirectoryImportMode.Include:
                    radioButtonIncludeGroups.Checked = true;
                    break;

                default:
                    throw new ZpMainException(string.Format(Resources.InvalidAdImportGroupMode, _owner.SelectedObject.ImportGroupMode));
            }

            // An item is checked only if its group Guid appears in SelectedGroupIDs. A stored ID
            // with no matching item has no effect here.
            for (int i = 0; i < groupsListBox.Items.Count; i++)
            {
                RuntimeBase.DirectoryServices.ADGroupInfo group = (RuntimeBase.DirectoryServices.ADGroupInfo)groupsListBox.Items[i].Value;
                int index = _owner.SelectedObject.SelectedGroupIDs.FindIndex(guid => group.Guid == guid);
                groupsListBox.SetItemChecked(i, index >= 0);
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // The three check edits share RadioGroupIndex 1, so at most one is checked. If none is
            // checked, the exception below carries no message.
            if (radioButtonAllGroups.Checked)
            {
                _owner.SelectedObject.ImportGroupMode = ActiveDirectoryImportMode.All;
            }
            else if (radioButtonExcludeGroups.Checked)
            {
                _owner.SelectedObject.ImportGroupMode = ActiveDirectoryImportMode.Exclude;
            }
            else if (radioButtonIncludeGroups.Checked)
            {
                _owner.SelectedObject.ImportGroupMode = ActiveDirectoryImportMode.Include;
            }
            else
            {
                throw new ZpMainException();
            }

            // The list is rebuilt from the checked items only, so any stored ID whose group is not
            // in the list is dropped on save.
            _owner.SelectedObject.SelectedGroupIDs.Clear();
            foreach (CheckedListBoxItem item in groupsListBox.CheckedItems)
            {
                RuntimeBase.DirectoryServices.ADGroupInfo groupInfo = (RuntimeBase.DirectoryServices.ADGroupInfo)item.Value;
                _owner.SelectedObject.SelectedGroupIDs.Add(groupInfo.Guid);
            }
        }

        #endregion

        #region Eventhandler

        private void buttonCheckAllGroups_Click(object sender, EventArgs e)
        {
            groupsListBox.CheckAll();
            // The UI is refreshed so the button states match the new check counts.
            PerformUpdateUI();
        }

        private void buttonCheckNoneGroups_Click(object sender, EventArgs e)
        {
            groupsListBox.UnCheckAll();
            PerformUpdateUI();
        }

        private void radioButtonAllGroups_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Wired to radioButtonIncludeGroups, despite its name.
        /// </summary>
        private void radioButtonDiscreteGroups_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void radioButtonExcludeGroups_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void groupsListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            PerformUpdateUI();
        }

        public void FillGroupList()
        {
            // The list is emptied first and stays empty when the LDAP settings are invalid or
            // GetGroupInfos returns null.
            groupsListBox.Items.Clear();

            if (_owner.AreLdapSettingsValid)
            {
                RuntimeBase.DirectoryServices.ADGroupInfo[] groups = _owner.AD.GetGroupInfos();
                if (groups != null)
                {
                    foreach (RuntimeBase.DirectoryServices.ADGroupInfo group in groups)
                    {
                        // Every loaded group starts checked. Calling this after FillItemToControls
                        // therefore replaces the restored checks with all-checked.
                        CheckedListBoxItem item = new CheckedListBoxItem(group, true);
                        groupsListBox.Items.Add(item);
                    }
                }
            }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container may be null, so it is disposed only when present.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// The table has five rows: three radio rows of 26, the list filling the relative row, and
        /// a 26-high button row. Its three columns are relative, 70 and 65, so the buttons sit in
        /// the last two columns under the list.
        /// </summary>
        private void InitializeComponent()
        {
            groupsListBox = new MyCheckedListBoxControl();
            radioButtonExcludeGroups = new MyCheckEdit();
            radioButtonAllGroups = new MyCheckEdit();
            buttonCheckAllGroups = new MySimpleButton();
            radioButtonIncludeGroups = new MyCheckEdit();
            buttonCheckNoneGroups = new MySimpleButton();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)groupsListBox).BeginInit();
            ((ISupportInitialize)radioButtonExcludeGroups.Properties).BeginInit();
            ((ISupportInitialize)radioButtonAllGroups.Properties).BeginInit();
            ((ISupportInitialize)radioButtonIncludeGroups.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupsListBox
            // 
            groupsListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            groupsListBox.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(groupsListBox, 0);
            myNormalTablePanel1.SetColumnSpan(groupsListBox, 3);
            groupsListBox.Dock = DockStyle.Fill;
            groupsListBox.Location = new System.Drawing.Point(24, 72);
            groupsListBox.Margin = new Padding(24, 0, 0, 7);
            groupsListBox.Name = "groupsListBox";
            myNormalTablePanel1.SetRow(groupsListBox, 3);
            groupsListBox.ShowFocusRect = false;
            groupsListBox.Size = new System.Drawing.Size(424, 308);
            groupsListBox.TabIndex = 69;
            groupsListBox.ItemCheck += groupsListBox_ItemCheck;
            // 
            // radioButtonExcludeGroups
            // 
            myNormalTablePanel1.SetColumn(radioButtonExcludeGroups, 0);
            myNormalTablePanel1.SetColumnSpan(radioButtonExcludeGroups, 3);
            radioButtonExcludeGroups.Dock = DockStyle.Fill;
            radioButtonExcludeGroups.ImeMode = ImeMode.NoControl;
            radioButtonExcludeGroups.Location = new System.Drawing.Point(0, 48);
            radioButtonExcludeGroups.Name = "radioButtonExcludeGroups";
            radioButtonExcludeGroups.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            radioButtonExcludeGroups.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            radioButtonExcludeGroups.Properties.Appearance.Options.UseFont = true;
            radioButtonExcludeGroups.Properties.Appearance.Options.UseForeColor = true;
            radioButtonExcludeGroups.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            radioButtonExcludeGroups.Properties.AppearanceDisabled.Options.UseForeColor = true;
            radioButtonExcludeGroups.Properties.AutoWidth = true;
            radioButtonExcludeGroups.Properties.Caption = "Folgende Gruppen ausschließen";
            radioButtonExcludeGroups.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inherited;
            radioButtonExcludeGroups.Properties.RadioGroupIndex = 1;
            myNormalTablePanel1.SetRow(radioButtonExcludeGroups, 2);
            radioButtonExcludeGroups.Size = new System.Drawing.Size(448, 17);
            radioButtonExcludeGroups.TabIndex = 66;
            radioButtonExcludeGroups.TabStop = false;
            radioButtonExcludeGroups.CheckedChanged += radioButtonExcludeGroups_CheckedChanged;
            // 
            // radioButtonAllGroups
            // 
            myNormalTablePanel1.SetColumn(radioButtonAllGroups, 0);
            myNormalTablePanel1.SetColumnSpan(radioButtonAllGroups, 3);
            radioButtonAllGroups.Dock = DockStyle.Fill;
            radioButtonAllGroups.Location = new System.Drawing.Point(0, 0);
            radioButtonAllGroups.Name = "radioButtonAllGroups";
            radioButtonAllGroups.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            radioButtonAllGroups.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            radioButtonAllGroups.Properties.Appearance.Options.UseFont = true;
            radioButtonAllGroups.Properties.Appearance.Options.UseForeColor = true;
            radioButtonAllGroups.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            radioButtonAllGroups.Properties.AppearanceDisabled.Options.UseForeColor = true;
            radioButtonAllGroups.Properties.AutoWidth = true;
            radioButtonAllGroups.Properties.Caption = "Alle Gruppen";
            radioButtonAllGroups.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inherited;
            radioButtonAllGroups.Properties.RadioGroupIndex = 1;
            myNormalTablePanel1.SetRow(radioButtonAllGroups, 0);
            radioButtonAllGroups.Size = new System.Drawing.Size(448, 17);
            radioButtonAllGroups.TabIndex = 64;
            radioButtonAllGroups.TabStop = false;
            radioButtonAllGroups.CheckedChanged += radioButtonAllGroups_CheckedChanged;
            // 
            // buttonCheckAllGroups
            // 
            buttonCheckAllGroups.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCheckAllGroups.Appearance.Options.UseFont = true;
            buttonCheckAllGroups.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCheckAllGroups.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonCheckAllGroups, 1);
            buttonCheckAllGroups.Dock = DockStyle.Fill;
            buttonCheckAllGroups.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCheckAllGroups.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCheckAllGroups.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCheckAllGroups.Location = new System.Drawing.Point(313, 387);
            buttonCheckAllGroups.Margin = new Padding(0, 0, 5, 0);
            buttonCheckAllGroups.Name = "buttonCheckAllGroups";
            myNormalTablePanel1.SetRow(buttonCheckAllGroups, 4);
            buttonCheckAllGroups.Size = new System.Drawing.Size(65, 26);
            buttonCheckAllGroups.TabIndex = 67;
            buttonCheckAllGroups.Text = "ALLE";
            buttonCheckAllGroups.WantDrawFocusRectangle = true;
            buttonCheckAllGroups.Click += buttonCheckAllGroups_Click;
            // 
            // radioButtonIncludeGroups
            // 
            myNormalTablePanel1.SetColumn(radioButtonIncludeGroups, 0);
            myNormalTablePanel1.SetColumnSpan(radioButtonIncludeGroups, 3);
            radioButtonIncludeGroups.Dock = DockStyle.Fill;
            radioButtonIncludeGroups.ImeMode = ImeMode.NoControl;
            radioButtonIncludeGroups.Location = new System.Drawing.Point(0, 24);
            radioButtonIncludeGroups.Name = "radioButtonIncludeGroups";
            radioButtonIncludeGroups.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            radioButtonIncludeGroups.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            radioButtonIncludeGroups.Properties.Appearance.Options.UseFont = true;
            radioButtonIncludeGroups.Properties.Appearance.Options.UseForeColor = true;
            radioButtonIncludeGroups.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            radioButtonIncludeGroups.Properties.AppearanceDisabled.Options.UseForeColor = true;
            radioButtonIncludeGroups.Properties.AutoWidth = true;
            radioButtonIncludeGroups.Properties.Caption = "Folgende Gruppen einschließen";
            radioButtonIncludeGroups.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Inherited;
            radioButtonIncludeGroups.Properties.RadioGroupIndex = 1;
            myNormalTablePanel1.SetRow(radioButtonIncludeGroups, 1);
            radioButtonIncludeGroups.Size = new System.Drawing.Size(448, 17);
            radioButtonIncludeGroups.TabIndex = 65;
            radioButtonIncludeGroups.TabStop = false;
            radioButtonIncludeGroups.CheckedChanged += radioButtonDiscreteGroups_CheckedChanged;
            // 
            // buttonCheckNoneGroups
            // 
            buttonCheckNoneGroups.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCheckNoneGroups.Appearance.Options.UseFont = true;
            buttonCheckNoneGroups.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCheckNoneGroups.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonCheckNoneGroups, 2);
            buttonCheckNoneGroups.Dock = DockStyle.Fill;
            buttonCheckNoneGroups.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCheckNoneGroups.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCheckNoneGroups.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCheckNoneGroups.Location = new System.Drawing.Point(383, 387);
            buttonCheckNoneGroups.Margin = new Padding(0);
            buttonCheckNoneGroups.Name = "buttonCheckNoneGroups";
            myNormalTablePanel1.SetRow(buttonCheckNoneGroups, 4);
            buttonCheckNoneGroups.Size = new System.Drawing.Size(65, 26);
            buttonCheckNoneGroups.TabIndex = 68;
            buttonCheckNoneGroups.Text = "KEINE";
            buttonCheckNoneGroups.WantDrawFocusRectangle = true;
            buttonCheckNoneGroups.Click += buttonCheckNoneGroups_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = true;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 70F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 65F) });
            myNormalTablePanel1.Controls.Add(buttonCheckAllGroups);
            myNormalTablePanel1.Controls.Add(radioButtonExcludeGroups);
            myNormalTablePanel1.Controls.Add(groupsListBox);
            myNormalTablePanel1.Controls.Add(radioButtonIncludeGroups);
            myNormalTablePanel1.Controls.Add(radioButtonAllGroups);
            myNormalTablePanel1.Controls.Add(buttonCheckNoneGroups);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(448, 413);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // ActiveDirectoryImportGroupsContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "ActiveDirectoryImportGroupsContentControl";
            Size = new System.Drawing.Size(448, 413);
            ((ISupportInitialize)groupsListBox).EndInit();
            ((ISupportInitialize)radioButtonExcludeGroups.Properties).EndInit();
            ((ISupportInitialize)radioButtonAllGroups.Properties).EndInit();
            ((ISupportInitialize)radioButtonIncludeGroups.Properties).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion

        #region Fields

        private IContainer components;

        #endregion

        /// <summary>
        /// Each item's Value must be an ADGroupInfo, because both fill methods cast it without
        /// checking.
        /// </summary>
        private MyCheckedListBoxControl groupsListBox;

        private MyCheckEdit radioButtonExcludeGroups;
        private MyCheckEdit radioButtonAllGroups;
        private MySimpleButton buttonCheckAllGroups;
        private MyCheckEdit radioButtonIncludeGroups;
        private MySimpleButton buttonCheckNoneGroups;
        private MyNormalTablePanel myNormalTablePanel1;
    }
}
