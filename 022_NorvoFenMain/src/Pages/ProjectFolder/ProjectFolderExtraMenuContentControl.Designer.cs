using NorvoFen.Main.Project.Configuration;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    partial class ProjectFolderExtraMenuContentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            name6TextBox = new ExtraMenuLinkSelectButtonEdit();
            name5TextBox = new ExtraMenuLinkSelectButtonEdit();
            name3TextBox = new ExtraMenuLinkSelectButtonEdit();
            name4TextBox = new ExtraMenuLinkSelectButtonEdit();
            myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            name2TextBox = new ExtraMenuLinkSelectButtonEdit();
            myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            name1TextBox = new ExtraMenuLinkSelectButtonEdit();
            myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            labelControl20 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            labelControl18 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            labelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)name6TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name6TextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name5TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name5TextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name3TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name3TextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name4TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name4TextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name2TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name2TextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name1TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)name1TextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // name6TextBox
            // 
            myNormalTablePanel1.SetColumn(name6TextBox, 1);
            name6TextBox.Dock = System.Windows.Forms.DockStyle.Top;
            name6TextBox.Location = new System.Drawing.Point(44, 185);
            name6TextBox.Margin = new System.Windows.Forms.Padding(0);
            name6TextBox.Name = "name6TextBox";
            name6TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name6TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            name6TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            name6TextBox.Properties.Appearance.Options.UseFont = true;
            name6TextBox.Properties.Appearance.Options.UseForeColor = true;
            name6TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            name6TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            name6TextBox.Properties.AutoHeight = false;
            name6TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name6TextBox.Properties.NullValuePrompt = "Angezeigter Name";
            name6TextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(name6TextBox, 5);
            name6TextBox.Size = new System.Drawing.Size(432, 30);
            name6TextBox.TabIndex = 11;
            name6TextBox.Changed += name6TextBox_Changed;
            name6TextBox.EditValueChanged += name6TextBox_EditValueChanged;
            // 
            // name5TextBox
            // 
            myNormalTablePanel1.SetColumn(name5TextBox, 1);
            name5TextBox.Dock = System.Windows.Forms.DockStyle.Top;
            name5TextBox.Location = new System.Drawing.Point(44, 148);
            name5TextBox.Name = "name5TextBox";
            name5TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name5TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            name5TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            name5TextBox.Properties.Appearance.Options.UseFont = true;
            name5TextBox.Properties.Appearance.Options.UseForeColor = true;
            name5TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            name5TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            name5TextBox.Properties.AutoHeight = false;
            name5TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name5TextBox.Properties.NullValuePrompt = "Angezeigter Name";
            name5TextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(name5TextBox, 4);
            name5TextBox.Size = new System.Drawing.Size(432, 30);
            name5TextBox.TabIndex = 9;
            name5TextBox.Changed += name5TextBox_Changed;
            name5TextBox.EditValueChanged += name5TextBox_EditValueChanged;
            // 
            // name3TextBox
            // 
            myNormalTablePanel1.SetColumn(name3TextBox, 1);
            name3TextBox.Dock = System.Windows.Forms.DockStyle.Top;
            name3TextBox.Location = new System.Drawing.Point(44, 74);
            name3TextBox.Name = "name3TextBox";
            name3TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name3TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            name3TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            name3TextBox.Properties.Appearance.Options.UseFont = true;
            name3TextBox.Properties.Appearance.Options.UseForeColor = true;
            name3TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            name3TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            name3TextBox.Properties.AutoHeight = false;
            name3TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name3TextBox.Properties.NullValuePrompt = "Angezeigter Name";
            name3TextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(name3TextBox, 2);
            name3TextBox.Size = new System.Drawing.Size(432, 30);
            name3TextBox.TabIndex = 5;
            name3TextBox.Changed += buttonSelectLink3_Changed;
            name3TextBox.EditValueChanged += name3TextBox_EditValueChanged;
            // 
            // name4TextBox
            // 
            myNormalTablePanel1.SetColumn(name4TextBox, 1);
            name4TextBox.Dock = System.Windows.Forms.DockStyle.Top;
            name4TextBox.Location = new System.Drawing.Point(44, 111);
            name4TextBox.Name = "name4TextBox";
            name4TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name4TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            name4TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            name4TextBox.Properties.Appearance.Options.UseFont = true;
            name4TextBox.Properties.Appearance.Options.UseForeColor = true;
            name4TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            name4TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            name4TextBox.Properties.AutoHeight = false;
            name4TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name4TextBox.Properties.NullValuePrompt = "Angezeigter Name";
            name4TextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(name4TextBox, 3);
            name4TextBox.Size = new System.Drawing.Size(432, 30);
            name4TextBox.TabIndex = 7;
            name4TextBox.Changed += name4TextBox_Changed;
            name4TextBox.EditValueChanged += name4TextBox_EditValueChanged;
            // 
            // myLabelControl4
            // 
            myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl4.Appearance.Options.UseFont = true;
            myLabelControl4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl4, 0);
            myLabelControl4.IsGrayed = false;
            myLabelControl4.Location = new System.Drawing.Point(0, 191);
            myLabelControl4.Name = "myLabelControl4";
            myNormalTablePanel1.SetRow(myLabelControl4, 5);
            myLabelControl4.Size = new System.Drawing.Size(36, 17);
            myLabelControl4.TabIndex = 10;
            myLabelControl4.Text = "Link 6:";
            // 
            // name2TextBox
            // 
            myNormalTablePanel1.SetColumn(name2TextBox, 1);
            name2TextBox.Dock = System.Windows.Forms.DockStyle.Top;
            name2TextBox.Location = new System.Drawing.Point(44, 37);
            name2TextBox.Name = "name2TextBox";
            name2TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name2TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            name2TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            name2TextBox.Properties.Appearance.Options.UseFont = true;
            name2TextBox.Properties.Appearance.Options.UseForeColor = true;
            name2TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            name2TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            name2TextBox.Properties.AutoHeight = false;
            name2TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name2TextBox.Properties.NullValuePrompt = "Angezeigter Name";
            name2TextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(name2TextBox, 1);
            name2TextBox.Size = new System.Drawing.Size(432, 30);
            name2TextBox.TabIndex = 3;
            name2TextBox.Changed += buttonSelectLink2_Changed;
            name2TextBox.EditValueChanged += name2TextBox_EditValueChanged;
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new System.Drawing.Point(0, 154);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 4);
            myLabelControl3.Size = new System.Drawing.Size(36, 17);
            myLabelControl3.TabIndex = 8;
            myLabelControl3.Text = "Link 5:";
            // 
            // name1TextBox
            // 
            myNormalTablePanel1.SetColumn(name1TextBox, 1);
            name1TextBox.Dock = System.Windows.Forms.DockStyle.Top;
            name1TextBox.Location = new System.Drawing.Point(44, 0);
            name1TextBox.Name = "name1TextBox";
            name1TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name1TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            name1TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            name1TextBox.Properties.Appearance.Options.UseFont = true;
            name1TextBox.Properties.Appearance.Options.UseForeColor = true;
            name1TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            name1TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            name1TextBox.Properties.AutoHeight = false;
            name1TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            name1TextBox.Properties.NullValuePrompt = "Angezeigter Name";
            name1TextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel1.SetRow(name1TextBox, 0);
            name1TextBox.Size = new System.Drawing.Size(432, 30);
            name1TextBox.TabIndex = 1;
            name1TextBox.Changed += buttonSelectLink1_Changed;
            name1TextBox.EditValueChanged += name1TextBox_EditValueChanged;
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 0);
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(0, 117);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 3);
            myLabelControl2.Size = new System.Drawing.Size(36, 17);
            myLabelControl2.TabIndex = 6;
            myLabelControl2.Text = "Link 4:";
            // 
            // labelControl20
            // 
            labelControl20.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl20.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl20.Appearance.Options.UseFont = true;
            labelControl20.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl20, 0);
            labelControl20.IsGrayed = false;
            labelControl20.Location = new System.Drawing.Point(0, 80);
            labelControl20.Name = "labelControl20";
            myNormalTablePanel1.SetRow(labelControl20, 2);
            labelControl20.Size = new System.Drawing.Size(36, 17);
            labelControl20.TabIndex = 4;
            labelControl20.Text = "Link 3:";
            // 
            // labelControl18
            // 
            labelControl18.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl18.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl18.Appearance.Options.UseFont = true;
            labelControl18.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl18, 0);
            labelControl18.IsGrayed = false;
            labelControl18.Location = new System.Drawing.Point(0, 43);
            labelControl18.Name = "labelControl18";
            myNormalTablePanel1.SetRow(labelControl18, 1);
            labelControl18.Size = new System.Drawing.Size(36, 17);
            labelControl18.TabIndex = 2;
            labelControl18.Text = "Link 2:";
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl6, 0);
            labelControl6.IsGrayed = false;
            labelControl6.Location = new System.Drawing.Point(0, 6);
            labelControl6.Name = "labelControl6";
            myNormalTablePanel1.SetRow(labelControl6, 0);
            labelControl6.Size = new System.Drawing.Size(36, 17);
            labelControl6.TabIndex = 0;
            labelControl6.Text = "Link 1:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(labelControl6);
            myNormalTablePanel1.Controls.Add(labelControl18);
            myNormalTablePanel1.Controls.Add(labelControl20);
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(myLabelControl4);
            myNormalTablePanel1.Controls.Add(name6TextBox);
            myNormalTablePanel1.Controls.Add(name1TextBox);
            myNormalTablePanel1.Controls.Add(name2TextBox);
            myNormalTablePanel1.Controls.Add(name3TextBox);
            myNormalTablePanel1.Controls.Add(name5TextBox);
            myNormalTablePanel1.Controls.Add(name4TextBox);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(476, 215);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // ProjectFolderExtraMenuContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ProjectFolderExtraMenuContentControl";
            Size = new System.Drawing.Size(476, 215);
            ((System.ComponentModel.ISupportInitialize)name6TextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)name6TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)name5TextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)name5TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)name3TextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)name3TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)name4TextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)name4TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)name2TextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)name2TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)name1TextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)name1TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private ExtraMenuLinkSelectButtonEdit name6TextBox;
        private ExtraMenuLinkSelectButtonEdit name5TextBox;
        private ExtraMenuLinkSelectButtonEdit name3TextBox;
        private ExtraMenuLinkSelectButtonEdit name4TextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
        private ExtraMenuLinkSelectButtonEdit name2TextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private ExtraMenuLinkSelectButtonEdit name1TextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl20;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl18;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl6;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
