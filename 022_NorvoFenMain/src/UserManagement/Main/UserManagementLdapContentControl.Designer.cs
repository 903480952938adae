using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.UserManagement.Main;

public partial class UserManagementLdapContentControl
{
    private System.ComponentModel.IContainer components;
    private MyListBoxControl ldapConfigurationListBox;
    private MySimpleButton buttonNewConfiguration;
    private MyLabelControl label5;
    private MyLabelControl label4;
    private MySimpleButton buttonImport;
    private MyTextEdit ldapBaseDNTextBox;
    private MyLabelControl label1;
    private MySimpleButton buttonCloneConfiguration;
    private MyLabelControl label3;
    private MyTextEdit ldapServerTextBox;
    private MySimpleButton buttonEditConfiguration;
    private MySimpleButton buttonDeleteConfiguration;
    private MyNormalTablePanel myNormalTablePanel1;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ldapConfigurationListBox = new MyListBoxControl();
        buttonNewConfiguration = new MySimpleButton();
        label5 = new MyLabelControl();
        label4 = new MyLabelControl();
        buttonImport = new MySimpleButton();
        ldapBaseDNTextBox = new MyTextEdit();
        label1 = new MyLabelControl();
        buttonCloneConfiguration = new MySimpleButton();
        label3 = new MyLabelControl();
        ldapServerTextBox = new MyTextEdit();
        buttonEditConfiguration = new MySimpleButton();
        buttonDeleteConfiguration = new MySimpleButton();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)ldapConfigurationListBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ldapBaseDNTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ldapServerTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
        ((XtraLayoutPanelBase) myNormalTablePanel1).SuspendLayout();
        SuspendLayout();
        // 
        // ldapConfigurationListBox
        // 
        ldapConfigurationListBox.Appearance.Font = new Font("Segoe UI", 10F);
        ldapConfigurationListBox.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        ldapConfigurationListBox.Appearance.Options.UseFont = true;
        ldapConfigurationListBox.Appearance.Options.UseForeColor = true;
        ldapConfigurationListBox.AppearanceHighlight.BackColor = Color.FromArgb(220, 233, 242);
        ldapConfigurationListBox.AppearanceHighlight.ForeColor = Color.FromArgb(79, 79, 79);
        ldapConfigurationListBox.AppearanceHighlight.Options.UseBackColor = true;
        ldapConfigurationListBox.AppearanceHighlight.Options.UseForeColor = true;
        ldapConfigurationListBox.AppearanceSelected.BackColor = Color.FromArgb(220, 233, 242);
        ldapConfigurationListBox.AppearanceSelected.Options.UseBackColor = true;
        myNormalTablePanel1.SetColumn(ldapConfigurationListBox, 0);
        myNormalTablePanel1.SetColumnSpan(ldapConfigurationListBox, 3);
        ldapConfigurationListBox.Dock = DockStyle.Fill;
        ldapConfigurationListBox.Location = new Point(0, 126);
        ldapConfigurationListBox.Margin = new Padding(0, 0, 4, 0);
        ldapConfigurationListBox.Name = "ldapConfigurationListBox";
        myNormalTablePanel1.SetRow(ldapConfigurationListBox, 4);
        myNormalTablePanel1.SetRowSpan(ldapConfigurationListBox, 6);
        ldapConfigurationListBox.Size = new Size(406, 217);
        ldapConfigurationListBox.TabIndex = 18;
        ldapConfigurationListBox.WantDisabledBorder = false;
        ldapConfigurationListBox.SelectedIndexChanged += ldapConfigurationListBox_SelectedIndexChanged;
        ldapConfigurationListBox.DoubleClick += configurationsListView_DoubleClick;
        // 
        // buttonNewConfiguration
        // 
        buttonNewConfiguration.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonNewConfiguration.Appearance.Options.UseFont = true;
        buttonNewConfiguration.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonNewConfiguration.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonNewConfiguration, 3);
        buttonNewConfiguration.Dock = DockStyle.Fill;
        buttonNewConfiguration.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonNewConfiguration.ImeMode = ImeMode.NoControl;
        buttonNewConfiguration.InternalCaptionOffset = new Point(0, 0);
        buttonNewConfiguration.InternalImageOffset = new Point(0, 0);
        buttonNewConfiguration.Location = new Point(410, 126);
        buttonNewConfiguration.Margin = new Padding(0, 0, 0, 4);
        buttonNewConfiguration.Name = "buttonNewConfiguration";
        myNormalTablePanel1.SetRow(buttonNewConfiguration, 4);
        buttonNewConfiguration.Size = new Size(103, 26);
        buttonNewConfiguration.TabIndex = 19;
        buttonNewConfiguration.Text = "&NEU";
        buttonNewConfiguration.WantDrawFocusRectangle = true;
        buttonNewConfiguration.Click += buttonNewConfiguration_Click;
        // 
        // label5
        // 
        label5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        label5.Appearance.Font = new Font("Segoe UI", 10F);
        label5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label5.Appearance.Options.UseFont = true;
        label5.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label5, 0);
        myNormalTablePanel1.SetColumnSpan(label5, 4);
        label5.ImeMode = ImeMode.NoControl;
        label5.IsGrayed = false;
        label5.Location = new Point(0, 0);
        label5.Margin = new Padding(0, 0, 7, 3);
        label5.Name = "label5";
        myNormalTablePanel1.SetRow(label5, 0);
        label5.Size = new Size(198, 17);
        label5.TabIndex = 12;
        label5.Text = "Authentifizieren von Benutzern via:";
        // 
        // label4
        // 
        label4.Appearance.Font = new Font("Segoe UI", 10F);
        label4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label4.Appearance.Options.UseFont = true;
        label4.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label4, 0);
        label4.Dock = DockStyle.Fill;
        label4.ImeMode = ImeMode.NoControl;
        label4.IsGrayed = false;
        label4.Location = new Point(0, 20);
        label4.Margin = new Padding(0, 0, 7, 7);
        label4.Name = "label4";
        myNormalTablePanel1.SetRow(label4, 1);
        label4.Size = new Size(91, 30);
        label4.TabIndex = 13;
        label4.Text = "LDAP-&Server:";
        // 
        // buttonImport
        // 
        buttonImport.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonImport.Appearance.Options.UseFont = true;
        buttonImport.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonImport.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonImport, 3);
        buttonImport.Dock = DockStyle.Fill;
        buttonImport.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonImport.InternalCaptionOffset = new Point(0, 0);
        buttonImport.InternalImageOffset = new Point(0, 0);
        buttonImport.Location = new Point(410, 317);
        buttonImport.Margin = new Padding(0);
        buttonImport.Name = "buttonImport";
        myNormalTablePanel1.SetRow(buttonImport, 9);
        buttonImport.Size = new Size(103, 26);
        buttonImport.TabIndex = 23;
        buttonImport.Text = "&IMPORTIEREN";
        buttonImport.WantDrawFocusRectangle = true;
        buttonImport.Click += buttonImport_Click;
        // 
        // ldapBaseDNTextBox
        // 
        ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameDisabled = "RalvenorTextBorderDisabled";
        ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameFocused = "RalvenorTextBorderFocused";
        ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameHover = "RalvenorTextBorderHover";
        ldapBaseDNTextBox.BorderSkinInfo.SkinElementNameNormal = "RalvenorTextBorder";
        myNormalTablePanel1.SetColumn(ldapBaseDNTextBox, 1);
        myNormalTablePanel1.SetColumnSpan(ldapBaseDNTextBox, 3);
        ldapBaseDNTextBox.Dock = DockStyle.Fill;
        ldapBaseDNTextBox.Location = new Point(98, 57);
        ldapBaseDNTextBox.Name = "ldapBaseDNTextBox";
        myNormalTablePanel1.SetRow(ldapBaseDNTextBox, 2);
        ldapBaseDNTextBox.Size = new Size(415, 30);
        ldapBaseDNTextBox.TabIndex = 16;
        // 
        // label1
        // 
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        label1.Appearance.Font = new Font("Segoe UI", 10F);
        label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label1.Appearance.Options.UseFont = true;
        label1.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label1, 0);
        myNormalTablePanel1.SetColumnSpan(label1, 4);
        label1.IsGrayed = false;
        label1.Location = new Point(0, 106);
        label1.Margin = new Padding(0, 12, 7, 3);
        label1.Name = "label1";
        myNormalTablePanel1.SetRow(label1, 3);
        label1.Size = new Size(140, 17);
        label1.TabIndex = 17;
        label1.Text = "Import-&Konfigurationen:";
        // 
        // buttonCloneConfiguration
        // 
        buttonCloneConfiguration.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonCloneConfiguration.Appearance.Options.UseFont = true;
        buttonCloneConfiguration.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonCloneConfiguration.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonCloneConfiguration, 3);
        buttonCloneConfiguration.Dock = DockStyle.Fill;
        buttonCloneConfiguration.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonCloneConfiguration.ImeMode = ImeMode.NoControl;
        buttonCloneConfiguration.InternalCaptionOffset = new Point(0, 0);
        buttonCloneConfiguration.InternalImageOffset = new Point(0, 0);
        buttonCloneConfiguration.Location = new Point(410, 216);
        buttonCloneConfiguration.Margin = new Padding(0, 0, 0, 4);
        buttonCloneConfiguration.Name = "buttonCloneConfiguration";
        myNormalTablePanel1.SetRow(buttonCloneConfiguration, 7);
        buttonCloneConfiguration.Size = new Size(103, 26);
        buttonCloneConfiguration.TabIndex = 22;
        buttonCloneConfiguration.Text = "&KOPIEREN";
        buttonCloneConfiguration.WantDrawFocusRectangle = true;
        buttonCloneConfiguration.Click += buttonCloneConfiguration_Click;
        // 
        // label3
        // 
        label3.Appearance.Font = new Font("Segoe UI", 10F);
        label3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        label3.Appearance.Options.UseFont = true;
        label3.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(label3, 0);
        label3.Dock = DockStyle.Fill;
        label3.ImeMode = ImeMode.NoControl;
        label3.IsGrayed = false;
        label3.Location = new Point(0, 57);
        label3.Margin = new Padding(0, 0, 7, 7);
        label3.Name = "label3";
        myNormalTablePanel1.SetRow(label3, 2);
        label3.Size = new Size(91, 30);
        label3.TabIndex = 15;
        label3.Text = "LDAP-&Basis-DN:";
        // 
        // ldapServerTextBox
        // 
        ldapServerTextBox.BorderSkinInfo.SkinElementNameDisabled = "RalvenorTextBorderDisabled";
        ldapServerTextBox.BorderSkinInfo.SkinElementNameFocused = "RalvenorTextBorderFocused";
        ldapServerTextBox.BorderSkinInfo.SkinElementNameHover = "RalvenorTextBorderHover";
        ldapServerTextBox.BorderSkinInfo.SkinElementNameNormal = "RalvenorTextBorder";
        myNormalTablePanel1.SetColumn(ldapServerTextBox, 1);
        ldapServerTextBox.Dock = DockStyle.Fill;
        ldapServerTextBox.Location = new Point(98, 20);
        ldapServerTextBox.Name = "ldapServerTextBox";
        myNormalTablePanel1.SetRow(ldapServerTextBox, 1);
        ldapServerTextBox.Size = new Size(200, 30);
        ldapServerTextBox.TabIndex = 14;
        // 
        // buttonEditConfiguration
        // 
        buttonEditConfiguration.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonEditConfiguration.Appearance.Options.UseFont = true;
        buttonEditConfiguration.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonEditConfiguration.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonEditConfiguration, 3);
        buttonEditConfiguration.Dock = DockStyle.Fill;
        buttonEditConfiguration.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonEditConfiguration.ImeMode = ImeMode.NoControl;
        buttonEditConfiguration.InternalCaptionOffset = new Point(0, 0);
        buttonEditConfiguration.InternalImageOffset = new Point(0, 0);
        buttonEditConfiguration.Location = new Point(410, 156);
        buttonEditConfiguration.Margin = new Padding(0, 0, 0, 4);
        buttonEditConfiguration.Name = "buttonEditConfiguration";
        myNormalTablePanel1.SetRow(buttonEditConfiguration, 5);
        buttonEditConfiguration.Size = new Size(103, 26);
        buttonEditConfiguration.TabIndex = 20;
        buttonEditConfiguration.Text = "&BEARBEITEN";
        buttonEditConfiguration.WantDrawFocusRectangle = true;
        buttonEditConfiguration.Click += buttonEditConfiguration_Click;
        // 
        // buttonDeleteConfiguration
        // 
        buttonDeleteConfiguration.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonDeleteConfiguration.Appearance.Options.UseFont = true;
        buttonDeleteConfiguration.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonDeleteConfiguration.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(buttonDeleteConfiguration, 3);
        buttonDeleteConfiguration.Dock = DockStyle.Fill;
        buttonDeleteConfiguration.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonDeleteConfiguration.ImeMode = ImeMode.NoControl;
        buttonDeleteConfiguration.InternalCaptionOffset = new Point(0, 0);
        buttonDeleteConfiguration.InternalImageOffset = new Point(0, 0);
        buttonDeleteConfiguration.Location = new Point(410, 186);
        buttonDeleteConfiguration.Margin = new Padding(0, 0, 0, 4);
        buttonDeleteConfiguration.Name = "buttonDeleteConfiguration";
        myNormalTablePanel1.SetRow(buttonDeleteConfiguration, 6);
        buttonDeleteConfiguration.Size = new Size(103, 26);
        buttonDeleteConfiguration.TabIndex = 21;
        buttonDeleteConfiguration.Text = "&LÖSCHEN";
        buttonDeleteConfiguration.WantDrawFocusRectangle = true;
        buttonDeleteConfiguration.Click += buttonDeleteConfiguration_Click;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.Columns.AddRange(new[] {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 200F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 100F)});
        myNormalTablePanel1.Controls.Add(label5);
        myNormalTablePanel1.Controls.Add(label4);
        myNormalTablePanel1.Controls.Add(ldapServerTextBox);
        myNormalTablePanel1.Controls.Add(buttonCloneConfiguration);
        myNormalTablePanel1.Controls.Add(buttonNewConfiguration);
        myNormalTablePanel1.Controls.Add(buttonDeleteConfiguration);
        myNormalTablePanel1.Controls.Add(buttonEditConfiguration);
        myNormalTablePanel1.Controls.Add(ldapConfigurationListBox);
        myNormalTablePanel1.Controls.Add(buttonImport);
        myNormalTablePanel1.Controls.Add(ldapBaseDNTextBox);
        myNormalTablePanel1.Controls.Add(label3);
        myNormalTablePanel1.Controls.Add(label1);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new[] {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F)});
        myNormalTablePanel1.Size = new Size(513, 343);
        myNormalTablePanel1.TabIndex = 0;
        // 
        // UserManagementLdapContentControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Name = "UserManagementLdapContentControl";
        Size = new Size(513, 343);
        ((System.ComponentModel.ISupportInitialize)ldapConfigurationListBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)ldapBaseDNTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)ldapServerTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
        ((XtraLayoutPanelBase) myNormalTablePanel1).ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
    }
}
