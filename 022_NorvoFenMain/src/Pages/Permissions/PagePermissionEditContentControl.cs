/*
 * Edits one page permission: which user group it applies to, whether it extends to child pages,
 * and five rights flags. Initialize stores the permission, the force-entail flag and the group
 * names already used by other permissions on the same page. InitiallyFillLists fills the group
 * combo without those names. FillItemToControls copies the permission into the controls, and
 * FillControlsToItem writes them back and validates. Initialize must run before the fill methods,
 * because they read _permission without a null check.
 */
namespace NorvoFen.Main.Pages.Permissions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.Utils.Layout;
    using DevExpress.XtraEditors.Controls;
    using ExtendedControls.Core.Skinning.CustomCheckEdit;
    using ExtendedControls.Core.Skinning.CustomComboBoxEdit;
    using ExtendedControls.Core.Skinning.CustomLabelEdit;
    using ExtendedControls.Core.Skinning.CustomListBox.Checked;
    using ExtendedControls.Core.Skinning.CustomPanel;
    using ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
    using NorvoFen.Main.AppHost;
    using Properties;
    using RuntimeBase.Model;
    using RuntimeBusinessLogic.Webbing.Pages;
    using RuntimeBusinessLogic.Webbing.UserManagement;
    using ZetaShortPaths;
    using Base = ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase;
    using System.Linq;

    public class PagePermissionEditContentControl : Base
    {
        bool _forceEntailOnNew;
        List<string> _ignoreNames;
        WebPagePermission _permission;

        System.ComponentModel.IContainer components;
        MyCheckedListBoxControl permissionsListBox;
        MyComboBoxEdit userGroupComboBox;
        MyCheckEdit entailCheckBox;
        MyTextEdit pageTextBox;
        MyLabelControl label1;
        MyLabelControl label2;
        MyLabelControl labelControl1;
        MyNormalTablePanel myNormalTablePanel1;

        public PagePermissionEditContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the names to hide from the permissions on the same page, dropping entries whose
        /// group matches this one via EqualsNoCase. Example: the page has permissions for groups A,
        /// B and C and B is being edited, so A and C are hidden and B stays selectable.
        /// </summary>
        public void Initialize(WebPagePermission myPermission, bool forceEntailOnNew)
        {
            var webPage = myPermission.Page;
            var permissions = webPage.Permissions;
            initialize(
                myPermission,
                forceEntailOnNew,
                permissions.Where(helpPermission => !myPermission.UserGroupName.EqualsNoCase(helpPermission.UserGroupName)).Select(helpPermission => helpPermission.UserGroupName).ToArray()
                );
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            userGroupComboBox.Properties.Items.Clear();
            var groups = MainHost.Instance.Project.UserManager.GetAllUserGroups();
            if (groups != null)
            {
                foreach (WebUserGroup group in groups)
                {
                    // List.Contains compares names exactly, so a hidden name must match the group
                    // name's case.
                    var skip = _ignoreNames != null && _ignoreNames.Contains(group.Name);
                    if (!skip)
                    {
                        userGroupComboBox.Properties.Items.Add(@group);
                    }
                }
            }
            // Only an empty permission may pick its group; an existing one keeps the group it was
            // saved with.
            userGroupComboBox.Enabled = _permission.IsEmpty;
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            foreach (WebUserGroup item in userGroupComboBox.Properties.Items)
            {
                var isSame = item.ID == _permission.UserGroupID;
                if (isSame)
                {
                    userGroupComboBox.SelectedItem = item;
                    break;
                }
            }
            // If no group's ID matches, as for a new permission, the first listed group is
            // selected so CanOK can pass.
            if (userGroupComboBox.SelectedItem == null && userGroupComboBox.Properties.Items.Count > 0)
            {
                userGroupComboBox.SelectedIndex = 0;
            }
            WebPage page = _permission.Page;
            // A missing page shows the page-not-found text instead of throwing on Name.
            pageTextBox.Text = page.IsNullOrEmpty() ? Resources.Str_UIPages_PageNotFound : page.Name;
            entailCheckBox.Checked = _permission.Entail;
            permissionsListBox.Items.Clear();
            // The order of these five items sets the indices 0 to 4 that FillControlsToItem reads
            // back.
            add(Resources.Str_UIPages_CanEditPages, _permission.CanEditPage);
            add(Resources.Str_UIPages_CanEditContent, _permission.CanEditPageItems);
            add(Resources.Str_UIPages_CanRead, _permission.CanRead);
            add(Resources.Str_UIPages_IsAudience, _permission.IsAudience);
            add(Resources.Str_UIPages_CanAddSubPages, _permission.CanAddSubPages);
            // This runs after Entail is loaded, so it overrides the stored value. The box is then
            // disabled, so FillControlsToItem always writes true back.
            if (_forceEntailOnNew)
            {
                entailCheckBox.Checked = true;
                entailCheckBox.Enabled = false;
            }
        }

        void add(string title, bool check)
        {
            permissionsListBox.Items.Add(title, check);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // The as cast gives null when nothing is selected; CanOK reports that case.
            _permission.UserGroup = userGroupComboBox.SelectedItem as WebUserGroup;
            _permission.Entail = entailCheckBox.Checked;
            // Index 0 is the first item added by FillItemToControls, so reordering those add calls
            // changes which flag each box sets.
            _permission.CanEditPage = isChecked(0);
            _permission.CanEditPageItems = isChecked(1);
            _permission.CanRead = isChecked(2);
            _permission.IsAudience = isChecked(3);
            _permission.CanAddSubPages = isChecked(4);
            _permission.Validate(true);
        }

        void initialize(WebPagePermission myPermission, bool myForceEntailOnNew, IEnumerable<string> myIgnoreNames)
        {
            _permission = myPermission;
            _forceEntailOnNew = myForceEntailOnNew;
            // A null list leaves _ignoreNames as it was, and InitiallyFillLists accepts null and
            // then hides nothing.
            if (myIgnoreNames != null)
            {
                _ignoreNames = myIgnoreNames.ToList();
            }
        }

        /// <summary>
        /// Only the Checked state counts as true; Unchecked and Indeterminate both give false.
        /// </summary>
        bool isChecked(int index) => permissionsListBox.GetItemCheckState(index) == System.Windows.Forms.CheckState.Checked;

        public bool CanOK() => userGroupComboBox.SelectedItem != null;

        void permissionsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.PerformUpdateUI(null);
        }

        void userGroupComboBox_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The cast throws if the combo ever holds a non-group value; a null value keeps the
            // default display text.
            var userGroup = (WebUserGroup)e.Value;
            if (userGroup != null)
            {
                e.DisplayText = userGroup.Name;
            }
        }

        void userGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.PerformUpdateUI(null);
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
        /// Lays out a two-column table: page, entail box and group in three auto-sized rows, then
        /// the rights list in a fourth row that takes the remaining height.
        /// </summary>
        void InitializeComponent()
        {
            this.permissionsListBox = new MyCheckedListBoxControl();
            this.userGroupComboBox = new MyComboBoxEdit();
            this.entailCheckBox = new MyCheckEdit();
            this.pageTextBox = new MyTextEdit();
            this.label1 = new MyLabelControl();
            this.label2 = new MyLabelControl();
            this.labelControl1 = new MyLabelControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.permissionsListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGroupComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entailCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // permissionsListBox
            // 
            this.permissionsListBox.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.permissionsListBox.Appearance.Options.UseFont = true;
            this.permissionsListBox.CheckOnClick = true;
            this.myNormalTablePanel1.SetColumn(this.permissionsListBox, 1);
            this.permissionsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.permissionsListBox.Location = new Point(104, 105);
            this.permissionsListBox.Margin = new System.Windows.Forms.Padding(0);
            this.permissionsListBox.Name = "permissionsListBox";
            this.myNormalTablePanel1.SetRow(this.permissionsListBox, 3);
            this.permissionsListBox.ShowFocusRect = false;
            this.permissionsListBox.Size = new Size(285, 203);
            this.permissionsListBox.TabIndex = 13;
            this.permissionsListBox.SelectedIndexChanged += new EventHandler(this.permissionsListView_SelectedIndexChanged);
            // 
            // userGroupComboBox
            // 
            this.userGroupComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.userGroupComboBox, 1);
            this.userGroupComboBox.DisplayMember = null;
            this.userGroupComboBox.Location = new Point(104, 68);
            this.userGroupComboBox.Name = "userGroupComboBox";
            this.userGroupComboBox.Properties.AllowFocused = false;
            this.userGroupComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.userGroupComboBox.Properties.Appearance.Options.UseFont = true;
            this.userGroupComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.userGroupComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.userGroupComboBox.Properties.AutoHeight = false;
            this.userGroupComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.userGroupComboBox.Properties.DropDownRows = 20;
            this.userGroupComboBox.Properties.NullValuePrompt = null;
            this.userGroupComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.userGroupComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.userGroupComboBox, 2);
            this.userGroupComboBox.Size = new Size(285, 30);
            this.userGroupComboBox.TabIndex = 11;
            this.userGroupComboBox.SelectedIndexChanged += new EventHandler(this.userGroupComboBox_SelectedIndexChanged);
            this.userGroupComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(this.userGroupComboBox_CustomDisplayText);
            // 
            // entailCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.entailCheckBox, 1);
            this.entailCheckBox.Location = new Point(104, 37);
            this.entailCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.entailCheckBox.Name = "entailCheckBox";
            this.entailCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.entailCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.entailCheckBox.Properties.Appearance.Options.UseFont = true;
            this.entailCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.entailCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.entailCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.entailCheckBox.Properties.AutoWidth = true;
            this.entailCheckBox.Properties.Caption = "Inklusive aller untergeordneten Seiten";
            this.myNormalTablePanel1.SetRow(this.entailCheckBox, 1);
            this.entailCheckBox.Size = new Size(242, 17);
            this.entailCheckBox.TabIndex = 9;
            // 
            // pageTextBox
            // 
            this.pageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.pageTextBox, 1);
            this.pageTextBox.Location = new Point(104, 0);
            this.pageTextBox.Name = "pageTextBox";
            this.pageTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.pageTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.pageTextBox.Properties.Appearance.Options.UseFont = true;
            this.pageTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.pageTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.pageTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.pageTextBox.Properties.AutoHeight = false;
            this.pageTextBox.Properties.NullValuePrompt = null;
            this.pageTextBox.Properties.ReadOnly = true;
            this.pageTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.myNormalTablePanel1.SetRow(this.pageTextBox, 0);
            this.pageTextBox.Size = new Size(285, 30);
            this.pageTextBox.TabIndex = 8;
            this.pageTextBox.TabStop = false;
            // 
            // label1
            // 
            this.label1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.IsGrayed = false;
            this.label1.Location = new Point(0, 74);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 2);
            this.label1.Size = new Size(96, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "&Benutzergruppe:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.label2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 0);
            this.label2.IsGrayed = false;
            this.label2.Location = new Point(0, 6);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 0);
            this.label2.Size = new Size(31, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "Seite:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.labelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new Point(0, 108);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 3);
            this.labelControl1.Size = new Size(96, 17);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "B&erechtigungen:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.permissionsListBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.pageTextBox);
            this.myNormalTablePanel1.Controls.Add(this.entailCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Controls.Add(this.userGroupComboBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(389, 308);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // PagePermissionEditContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "PagePermissionEditContentControl";
            this.Size = new Size(389, 308);
            ((System.ComponentModel.ISupportInitialize)(this.permissionsListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGroupComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entailCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
