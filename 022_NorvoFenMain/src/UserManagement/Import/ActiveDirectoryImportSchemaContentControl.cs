/*
 * Edits the LDAP connection settings of an Active Directory import configuration held by an owning
 * edit form. Initialize must set the owner before FillItemToControls or FillControlsToItem runs,
 * because both read and write the owner's SelectedObject. FillItemToControls copies the stored
 * values into five text boxes, and FillControlsToItem writes them back trimmed. Every text change
 * triggers a UI update, and DoUpdateUI then enables the list-filling button only while IsValid
 * holds. That button asks the owner to fill its user and group lists, and GetAd builds a directory
 * object from the current text.
 */
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.DirectoryServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.UserManagement.Import
{
    public class ActiveDirectoryImportSchemaContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Stays null until Initialize runs. The fill methods and the list button handler use it
        /// without a check, so Initialize has to come first.
        /// </summary>
        private ActiveDirectoryImportConfigurationEditForm _owner;

        private IContainer components;
        private MyTextEdit ldapServerTextBox;
        private MyLabelControl label6;
        private MySimpleButton buttonFillTree;
        private MyLabelControl label3;
        private MyLabelControl label2;
        private MyLabelControl label4;
        private MyLabelControl label1;
        private MyTextEdit loginDomainNameTextBox;
        private MyTextEdit ldapPasswordTextBox;
        private MyTextEdit ldapBaseDNTextBox;
        private MyTextEdit ldapUserNameTextBox;
        private MySimpleButton buttonInsertExampleValues;
        private MyNormalTablePanel myNormalTablePanel1;

        public ActiveDirectoryImportSchemaContentControl()
            : base()
        {
            this.InitializeComponent();
        }

        public void Initialize(ActiveDirectoryImportConfigurationEditForm owner)
        {
            this._owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // When the controller refuses the update, both the base handling and the button state
            // are left as they were.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // For example, server "  dc1 " with a base DN of "" gives false, so the button
                // stays disabled until the base DN contains a non-blank character.
                this.buttonFillTree.Enabled = this.IsValid();
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            this.ldapServerTextBox.Text = this._owner.SelectedObject.LdapServer;
            this.ldapBaseDNTextBox.Text = this._owner.SelectedObject.LdapBaseDn;
            this.ldapUserNameTextBox.Text = this._owner.SelectedObject.LdapUserName;
            this.ldapPasswordTextBox.Text = this._owner.SelectedObject.LdapPassword;
            this.loginDomainNameTextBox.Text = this._owner.SelectedObject.LoginDomainName;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // Values are trimmed on the way back, so "  x  " is stored as "x", and the next
            // FillItemToControls shows the trimmed form.
            this._owner.SelectedObject.LdapServer = this.ldapServerTextBox.Text.Trim();
            this._owner.SelectedObject.LdapBaseDn = this.ldapBaseDNTextBox.Text.Trim();
            this._owner.SelectedObject.LdapUserName = this.ldapUserNameTextBox.Text.Trim();
            this._owner.SelectedObject.LdapPassword = this.ldapPasswordTextBox.Text.Trim();
            this._owner.SelectedObject.LoginDomainName = this.loginDomainNameTextBox.Text.Trim();
        }

        public bool IsValid()
        {
            // Only the server and the base DN are required; the user name, password and login
            // domain may be blank.
            return this.ldapServerTextBox.Text.Trim().Length > 0 &&
                   this.ldapBaseDNTextBox.Text.Trim().Length > 0;
        }

        public ActiveDirectory GetAd()
        {
            // Built from the live text rather than from SelectedObject, so unsaved edits are used;
            // the login domain box is not copied into the configuration.
            ActiveDirectoryConfiguration conf = new ActiveDirectoryConfiguration();
            conf.LdapServer = this.ldapServerTextBox.Text.Trim();
            conf.LdapBaseDN = this.ldapBaseDNTextBox.Text.Trim();
            conf.LdapUserName = this.ldapUserNameTextBox.Text.Trim();
            conf.LdapPassword = this.ldapPasswordTextBox.Text.Trim();

            ActiveDirectory result = new ActiveDirectory(conf);

            return result;
        }

        #region Methoden

        private void buttonFillTree_Click(object sender, System.EventArgs e)
        {
            // The wait cursor lasts for the owner's list filling and ends with the using block,
            // even if that call throws.
            using (new WaitCursor(this))
            {
                this._owner.FillUserListsAndGroupLists();
            }
        }

        private void ldapServerTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Requests a UI update so the list button's enabled state follows the new text.
            this.PerformUpdateUI(null);

        }

        private void ldapBaseDNTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);

        }

        private void ldapUserNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);

        }

        private void ldapPasswordTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);

        }

        private void loginDomainNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);

        }

        private void buttonInsertExampleValues_Click(object sender, System.EventArgs e)
        {
            // The password box is left unchanged. Each of these assignments raises its box's
            // change handler, which refreshes the button state.
            this.ldapServerTextBox.Text = Properties.Resources.MyServerNameOrIP;
            this.ldapBaseDNTextBox.Text = Properties.Resources.MyDN;
            this.ldapUserNameTextBox.Text = Properties.Resources.MyDomainUser;
            this.loginDomainNameTextBox.Text = Properties.Resources.MyDomain;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Components are freed only on explicit disposal; the finalizer path goes straight to
            // the base class.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a seven-row grid. Rows 0 to 4 pair a label in column 0 with a text box spanning
        /// columns 1 to 3, row 5 takes the remaining height, and row 6 holds the two buttons in
        /// columns 2 and 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.ldapServerTextBox = new MyTextEdit();
            this.label6 = new MyLabelControl();
            this.buttonFillTree = new MySimpleButton();
            this.label3 = new MyLabelControl();
            this.label2 = new MyLabelControl();
            this.label4 = new MyLabelControl();
            this.label1 = new MyLabelControl();
            this.loginDomainNameTextBox = new MyTextEdit();
            this.ldapPasswordTextBox = new MyTextEdit();
            this.ldapBaseDNTextBox = new MyTextEdit();
            this.ldapUserNameTextBox = new MyTextEdit();
            this.buttonInsertExampleValues = new MySimpleButton();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)(this.ldapServerTextBox)).BeginInit();
            ((ISupportInitialize)(this.loginDomainNameTextBox)).BeginInit();
            ((ISupportInitialize)(this.ldapPasswordTextBox)).BeginInit();
            ((ISupportInitialize)(this.ldapBaseDNTextBox)).BeginInit();
            ((ISupportInitialize)(this.ldapUserNameTextBox)).BeginInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ldapServerTextBox
            // 
            this.ldapServerTextBox.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
            this.ldapServerTextBox.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
            this.ldapServerTextBox.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
            this.ldapServerTextBox.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
            this.myNormalTablePanel1.SetColumn(this.ldapServerTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.ldapServerTextBox, 3);
            this.ldapServerTextBox.Dock = DockStyle.Fill;
            this.ldapServerTextBox.Location = new Point(127, 0);
            this.ldapServerTextBox.Name = "ldapServerTextBox";
            this.myNormalTablePanel1.SetRow(this.ldapServerTextBox, 0);
            this.ldapServerTextBox.Size = new Size(316, 30);
            this.ldapServerTextBox.TabIndex = 13;
            this.ldapServerTextBox.EditValueChanged += new System.EventHandler(this.ldapServerTextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.Appearance.Font = new Font("Segoe UI", 10F);
            this.label6.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label6.Appearance.Options.UseFont = true;
            this.label6.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label6, 0);
            this.label6.IsGrayed = false;
            this.label6.Location = new Point(0, 155);
            this.label6.Margin = new Padding(0, 7, 7, 7);
            this.label6.Name = "label6";
            this.myNormalTablePanel1.SetRow(this.label6, 4);
            this.label6.Size = new Size(102, 16);
            this.label6.TabIndex = 20;
            this.label6.Text = "Anmeldedomäne:";
            // 
            // buttonFillTree
            // 
            this.buttonFillTree.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonFillTree.Appearance.Options.UseFont = true;
            this.buttonFillTree.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonFillTree.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonFillTree, 3);
            this.buttonFillTree.Dock = DockStyle.Fill;
            this.buttonFillTree.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonFillTree.InternalCaptionOffset = new Point(0, 0);
            this.buttonFillTree.InternalImageOffset = new Point(0, 0);
            this.buttonFillTree.Location = new Point(337, 223);
            this.buttonFillTree.Margin = new Padding(0);
            this.buttonFillTree.Name = "buttonFillTree";
            this.myNormalTablePanel1.SetRow(this.buttonFillTree, 6);
            this.buttonFillTree.Size = new Size(106, 26);
            this.buttonFillTree.TabIndex = 22;
            this.buttonFillTree.Text = "&LISTEN FÜLLEN";
            this.buttonFillTree.WantDrawFocusRectangle = true;
            this.buttonFillTree.Click += new System.EventHandler(this.buttonFillTree_Click);
            // 
            // label3
            // 
            this.label3.Appearance.Font = new Font("Segoe UI", 10F);
            this.label3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label3, 0);
            this.label3.IsGrayed = false;
            this.label3.Location = new Point(0, 81);
            this.label3.Margin = new Padding(0, 7, 7, 7);
            this.label3.Name = "label3";
            this.myNormalTablePanel1.SetRow(this.label3, 2);
            this.label3.Size = new Size(120, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "LDAP-B&enutzername:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new Font("Segoe UI", 10F);
            this.label2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label2, 0);
            this.label2.IsGrayed = false;
            this.label2.Location = new Point(0, 44);
            this.label2.Margin = new Padding(0, 7, 7, 7);
            this.label2.Name = "label2";
            this.myNormalTablePanel1.SetRow(this.label2, 1);
            this.label2.Size = new Size(91, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "LDAP-&Basis-DN:";
            // 
            // label4
            // 
            this.label4.Appearance.Font = new Font("Segoe UI", 10F);
            this.label4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label4, 0);
            this.label4.IsGrayed = false;
            this.label4.Location = new Point(0, 118);
            this.label4.Margin = new Padding(0, 7, 7, 7);
            this.label4.Name = "label4";
            this.myNormalTablePanel1.SetRow(this.label4, 3);
            this.label4.Size = new Size(93, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "LDAP-&Kennwort:";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new Font("Segoe UI", 10F);
            this.label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.IsGrayed = false;
            this.label1.Location = new Point(0, 7);
            this.label1.Margin = new Padding(0, 7, 7, 7);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new Size(75, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "LDAP-&Server:";
            // 
            // loginDomainNameTextBox
            // 
            this.loginDomainNameTextBox.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
            this.loginDomainNameTextBox.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
            this.loginDomainNameTextBox.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
            this.loginDomainNameTextBox.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
            this.myNormalTablePanel1.SetColumn(this.loginDomainNameTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.loginDomainNameTextBox, 3);
            this.loginDomainNameTextBox.Dock = DockStyle.Fill;
            this.loginDomainNameTextBox.Location = new Point(127, 148);
            this.loginDomainNameTextBox.Name = "loginDomainNameTextBox";
            this.myNormalTablePanel1.SetRow(this.loginDomainNameTextBox, 4);
            this.loginDomainNameTextBox.Size = new Size(316, 30);
            this.loginDomainNameTextBox.TabIndex = 21;
            this.loginDomainNameTextBox.EditValueChanged += new System.EventHandler(this.loginDomainNameTextBox_TextChanged);
            // 
            // ldapPasswordTextBox
            // 
            this.ldapPasswordTextBox.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
            this.ldapPasswordTextBox.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
            this.ldapPasswordTextBox.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
            this.ldapPasswordTextBox.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
            this.myNormalTablePanel1.SetColumn(this.ldapPasswordTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.ldapPasswordTextBox, 3);
            this.ldapPasswordTextBox.Dock = DockStyle.Fill;
            this.ldapPasswordTextBox.Location = new Point(127, 111);
            this.ldapPasswordTextBox.Name = "ldapPasswordTextBox";
            this.ldapPasswordTextBox.Properties.UseSystemPasswordChar = true;
            this.myNormalTablePanel1.SetRow(this.ldapPasswordTextBox, 3);
            this.ldapPasswordTextBox.Size = new Size(316, 30);
            this.ldapPasswordTextBox.TabIndex = 19;
            this.ldapPasswordTextBox.EditValueChanged += new System.EventHandler(this.ldapPasswordTextBox_TextChanged);
            // 
            // ldapBaseDNTextBox
            // 
            this.ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
            this.ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
            this.ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
            this.ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
            this.myNormalTablePanel1.SetColumn(this.ldapBaseDNTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.ldapBaseDNTextBox, 3);
            this.ldapBaseDNTextBox.Dock = DockStyle.Fill;
            this.ldapBaseDNTextBox.Location = new Point(127, 37);
            this.ldapBaseDNTextBox.Name = "ldapBaseDNTextBox";
            this.myNormalTablePanel1.SetRow(this.ldapBaseDNTextBox, 1);
            this.ldapBaseDNTextBox.Size = new Size(316, 30);
            this.ldapBaseDNTextBox.TabIndex = 15;
            this.ldapBaseDNTextBox.EditValueChanged += new System.EventHandler(this.ldapBaseDNTextBox_TextChanged);
            // 
            // ldapUserNameTextBox
            // 
            this.ldapUserNameTextBox.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
            this.ldapUserNameTextBox.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
            this.ldapUserNameTextBox.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
            this.ldapUserNameTextBox.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
            this.myNormalTablePanel1.SetColumn(this.ldapUserNameTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.ldapUserNameTextBox, 3);
            this.ldapUserNameTextBox.Dock = DockStyle.Fill;
            this.ldapUserNameTextBox.Location = new Point(127, 74);
            this.ldapUserNameTextBox.Name = "ldapUserNameTextBox";
            this.myNormalTablePanel1.SetRow(this.ldapUserNameTextBox, 2);
            this.ldapUserNameTextBox.Size = new Size(316, 30);
            this.ldapUserNameTextBox.TabIndex = 17;
            this.ldapUserNameTextBox.EditValueChanged += new System.EventHandler(this.ldapUserNameTextBox_TextChanged);
            // 
            // buttonInsertExampleValues
            // 
            this.buttonInsertExampleValues.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonInsertExampleValues.Appearance.Options.UseFont = true;
            this.buttonInsertExampleValues.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonInsertExampleValues.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonInsertExampleValues, 2);
            this.buttonInsertExampleValues.Dock = DockStyle.Fill;
            this.buttonInsertExampleValues.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonInsertExampleValues.ImeMode = ImeMode.NoControl;
            this.buttonInsertExampleValues.InternalCaptionOffset = new Point(0, 0);
            this.buttonInsertExampleValues.InternalImageOffset = new Point(0, 0);
            this.buttonInsertExampleValues.Location = new Point(182, 223);
            this.buttonInsertExampleValues.Margin = new Padding(0, 0, 5, 0);
            this.buttonInsertExampleValues.Name = "buttonInsertExampleValues";
            this.myNormalTablePanel1.SetRow(this.buttonInsertExampleValues, 6);
            this.buttonInsertExampleValues.Size = new Size(150, 26);
            this.buttonInsertExampleValues.TabIndex = 23;
            this.buttonInsertExampleValues.Text = "&BEISPIELWERTE SETZEN";
            this.buttonInsertExampleValues.WantDrawFocusRectangle = true;
            this.buttonInsertExampleValues.Click += new System.EventHandler(this.buttonInsertExampleValues_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = true;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonFillTree);
            this.myNormalTablePanel1.Controls.Add(this.label6);
            this.myNormalTablePanel1.Controls.Add(this.ldapServerTextBox);
            this.myNormalTablePanel1.Controls.Add(this.label4);
            this.myNormalTablePanel1.Controls.Add(this.label3);
            this.myNormalTablePanel1.Controls.Add(this.buttonInsertExampleValues);
            this.myNormalTablePanel1.Controls.Add(this.label2);
            this.myNormalTablePanel1.Controls.Add(this.ldapBaseDNTextBox);
            this.myNormalTablePanel1.Controls.Add(this.ldapUserNameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.ldapPasswordTextBox);
            this.myNormalTablePanel1.Controls.Add(this.loginDomainNameTextBox);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new Size(443, 249);
            this.myNormalTablePanel1.TabIndex = 24;
            // 
            // ActiveDirectoryImportSchemaContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ActiveDirectoryImportSchemaContentControl";
            this.Size = new Size(443, 249);
            ((ISupportInitialize)(this.ldapServerTextBox)).EndInit();
            ((ISupportInitialize)(this.loginDomainNameTextBox)).EndInit();
            ((ISupportInitialize)(this.ldapPasswordTextBox)).EndInit();
            ((ISupportInitialize)(this.ldapBaseDNTextBox)).EndInit();
            ((ISupportInitialize)(this.ldapUserNameTextBox)).EndInit();
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
