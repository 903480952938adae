namespace NorvoFen.Main.Project.Configuration.Configure
{
    partial class ConfigureWebProjectSeoContentControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureWebProjectSeoContentControl));
            this.mySimpleSvgPictureControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.mySimpleSvgPictureControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.mySimpleSvgPictureControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.analyticsTrackingCodeMemoEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.generateGoogleSitemapCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.robotsTxtContentMemoEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.wantRobotsTxtCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsTrackingCodeMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsTrackingCodeMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generateGoogleSitemapCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotsTxtContentMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotsTxtContentMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wantRobotsTxtCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mySimpleSvgPictureControl4
            // 
            this.mySimpleSvgPictureControl4.AutoSize = false;
            this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl4, 1);
            this.mySimpleSvgPictureControl4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mySimpleSvgPictureControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.mySimpleSvgPictureControl4.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mySimpleSvgPictureControl4.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.mySimpleSvgPictureControl4.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.mySimpleSvgPictureControl4.Location = new System.Drawing.Point(179, 244);
            this.mySimpleSvgPictureControl4.Margin = new System.Windows.Forms.Padding(0);
            this.mySimpleSvgPictureControl4.MaximumSize = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl4.MinimumSize = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl4.Name = "mySimpleSvgPictureControl4";
            this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl4, 3);
            this.mySimpleSvgPictureControl4.Size = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl4.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl4.SvgImage")));
            this.mySimpleSvgPictureControl4.TabIndex = 105;
            this.mySimpleSvgPictureControl4.Text = "mySimpleSvgPictureControl1";
            this.toolTip1.SetToolTip(this.mySimpleSvgPictureControl4, "Weitere Informationen");
            this.mySimpleSvgPictureControl4.Click += new System.EventHandler(this.myInfoSmallPictureBox2_Click);
            // 
            // mySimpleSvgPictureControl3
            // 
            this.mySimpleSvgPictureControl3.AutoSize = false;
            this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl3, 1);
            this.mySimpleSvgPictureControl3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mySimpleSvgPictureControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.mySimpleSvgPictureControl3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mySimpleSvgPictureControl3.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.mySimpleSvgPictureControl3.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.mySimpleSvgPictureControl3.Location = new System.Drawing.Point(179, 221);
            this.mySimpleSvgPictureControl3.Margin = new System.Windows.Forms.Padding(0);
            this.mySimpleSvgPictureControl3.MaximumSize = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl3.MinimumSize = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl3.Name = "mySimpleSvgPictureControl3";
            this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl3, 2);
            this.mySimpleSvgPictureControl3.Size = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl3.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl3.SvgImage")));
            this.mySimpleSvgPictureControl3.TabIndex = 104;
            this.mySimpleSvgPictureControl3.Text = "mySimpleSvgPictureControl1";
            this.toolTip1.SetToolTip(this.mySimpleSvgPictureControl3, "Weitere Informationen");
            this.mySimpleSvgPictureControl3.Click += new System.EventHandler(this.myInfoSmallPictureBox1_Click);
            // 
            // mySimpleSvgPictureControl1
            // 
            this.mySimpleSvgPictureControl1.AutoSize = false;
            this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl1, 1);
            this.mySimpleSvgPictureControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mySimpleSvgPictureControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mySimpleSvgPictureControl1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mySimpleSvgPictureControl1.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.mySimpleSvgPictureControl1.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.mySimpleSvgPictureControl1.Location = new System.Drawing.Point(179, 0);
            this.mySimpleSvgPictureControl1.Margin = new System.Windows.Forms.Padding(0);
            this.mySimpleSvgPictureControl1.MaximumSize = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl1.MinimumSize = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl1.Name = "mySimpleSvgPictureControl1";
            this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl1, 0);
            this.mySimpleSvgPictureControl1.Size = new System.Drawing.Size(16, 16);
            this.mySimpleSvgPictureControl1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl1.SvgImage")));
            this.mySimpleSvgPictureControl1.TabIndex = 103;
            this.mySimpleSvgPictureControl1.Text = "mySimpleSvgPictureControl1";
            this.toolTip1.SetToolTip(this.mySimpleSvgPictureControl1, "Weitere Informationen");
            this.mySimpleSvgPictureControl1.Click += new System.EventHandler(this.myInfoSmallPictureBox3_Click);
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 0);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(143, 17);
            this.myLabelControl1.TabIndex = 98;
            this.myLabelControl1.Text = "Analytics-Tracking-Code:";
            // 
            // analyticsTrackingCodeMemoEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.analyticsTrackingCodeMemoEdit, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.analyticsTrackingCodeMemoEdit, 3);
            this.analyticsTrackingCodeMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analyticsTrackingCodeMemoEdit.Location = new System.Drawing.Point(18, 20);
            this.analyticsTrackingCodeMemoEdit.Margin = new System.Windows.Forms.Padding(18, 0, 0, 6);
            this.analyticsTrackingCodeMemoEdit.Name = "analyticsTrackingCodeMemoEdit";
            this.analyticsTrackingCodeMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.analyticsTrackingCodeMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.analyticsTrackingCodeMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.analyticsTrackingCodeMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            this.analyticsTrackingCodeMemoEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.analyticsTrackingCodeMemoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.analyticsTrackingCodeMemoEdit.Properties.NullValuePrompt = "Aus Google Analytics oder Matomo (Piwik) einfügen";
            this.analyticsTrackingCodeMemoEdit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.myNormalTablePanel1.SetRow(this.analyticsTrackingCodeMemoEdit, 1);
            this.analyticsTrackingCodeMemoEdit.Size = new System.Drawing.Size(391, 195);
            this.analyticsTrackingCodeMemoEdit.TabIndex = 99;
            // 
            // generateGoogleSitemapCheckEdit
            // 
            this.generateGoogleSitemapCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myNormalTablePanel1.SetColumn(this.generateGoogleSitemapCheckEdit, 0);
            this.generateGoogleSitemapCheckEdit.Location = new System.Drawing.Point(0, 221);
            this.generateGoogleSitemapCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.generateGoogleSitemapCheckEdit.Name = "generateGoogleSitemapCheckEdit";
            this.generateGoogleSitemapCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.generateGoogleSitemapCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.generateGoogleSitemapCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.generateGoogleSitemapCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.generateGoogleSitemapCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.generateGoogleSitemapCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.generateGoogleSitemapCheckEdit.Properties.AutoWidth = true;
            this.generateGoogleSitemapCheckEdit.Properties.Caption = "Google-Sitemap erstellen";
            this.myNormalTablePanel1.SetRow(this.generateGoogleSitemapCheckEdit, 2);
            this.generateGoogleSitemapCheckEdit.Size = new System.Drawing.Size(172, 17);
            this.generateGoogleSitemapCheckEdit.TabIndex = 100;
            // 
            // robotsTxtContentMemoEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.robotsTxtContentMemoEdit, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.robotsTxtContentMemoEdit, 3);
            this.robotsTxtContentMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.robotsTxtContentMemoEdit.Location = new System.Drawing.Point(18, 267);
            this.robotsTxtContentMemoEdit.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.robotsTxtContentMemoEdit.Name = "robotsTxtContentMemoEdit";
            this.robotsTxtContentMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.robotsTxtContentMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.robotsTxtContentMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.robotsTxtContentMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            this.robotsTxtContentMemoEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.robotsTxtContentMemoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.robotsTxtContentMemoEdit.Properties.NullValuePrompt = "Inhalt der robots.txt-Datei";
            this.robotsTxtContentMemoEdit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.myNormalTablePanel1.SetRow(this.robotsTxtContentMemoEdit, 4);
            this.robotsTxtContentMemoEdit.Size = new System.Drawing.Size(391, 57);
            this.robotsTxtContentMemoEdit.TabIndex = 102;
            this.robotsTxtContentMemoEdit.EditValueChanged += new System.EventHandler(this.robotsTxtContentMemoEdit_EditValueChanged);
            // 
            // wantRobotsTxtCheckEdit
            // 
            this.wantRobotsTxtCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myNormalTablePanel1.SetColumn(this.wantRobotsTxtCheckEdit, 0);
            this.wantRobotsTxtCheckEdit.Location = new System.Drawing.Point(0, 244);
            this.wantRobotsTxtCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.wantRobotsTxtCheckEdit.Name = "wantRobotsTxtCheckEdit";
            this.wantRobotsTxtCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wantRobotsTxtCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.wantRobotsTxtCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.wantRobotsTxtCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.wantRobotsTxtCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.wantRobotsTxtCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.wantRobotsTxtCheckEdit.Properties.AutoWidth = true;
            this.wantRobotsTxtCheckEdit.Properties.Caption = "robots.txt-Datei erstellen:";
            this.myNormalTablePanel1.SetRow(this.wantRobotsTxtCheckEdit, 3);
            this.wantRobotsTxtCheckEdit.Size = new System.Drawing.Size(171, 17);
            this.wantRobotsTxtCheckEdit.TabIndex = 101;
            this.wantRobotsTxtCheckEdit.CheckedChanged += new System.EventHandler(this.wantRobotsTxtCheckEdit_CheckedChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl1);
            this.myNormalTablePanel1.Controls.Add(this.generateGoogleSitemapCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.analyticsTrackingCodeMemoEdit);
            this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl4);
            this.myNormalTablePanel1.Controls.Add(this.robotsTxtContentMemoEdit);
            this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl3);
            this.myNormalTablePanel1.Controls.Add(this.wantRobotsTxtCheckEdit);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(409, 324);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ConfigureWebProjectSeoContentControl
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
            this.Name = "ConfigureWebProjectSeoContentControl";
            this.Size = new System.Drawing.Size(409, 324);
            ((System.ComponentModel.ISupportInitialize)(this.analyticsTrackingCodeMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsTrackingCodeMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generateGoogleSitemapCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotsTxtContentMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotsTxtContentMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wantRobotsTxtCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit analyticsTrackingCodeMemoEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit generateGoogleSitemapCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit robotsTxtContentMemoEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit wantRobotsTxtCheckEdit;
        private System.Windows.Forms.ToolTip toolTip1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
