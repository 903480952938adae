namespace NorvoFen.Main.Pages.Edit
{
    partial class PageEditOpenGraphContentControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageEditOpenGraphContentControl));
            this.descriptionTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.labelControl14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.titleComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.extendedHtmlLabel2 = new NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative();
            this.buttonReset = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.imageControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect.ImageEnterUserControlNew();
            this.descriptionCountingLabel = new NorvoFen.Main.Pages.Counting.CountingLabelControl();
            this.titleCountingLabelControl = new NorvoFen.Main.Pages.Counting.CountingLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionCountingLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleCountingLabelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();

            // 
            // descriptionTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.descriptionTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.descriptionTextBox, 2);
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionTextBox.Location = new System.Drawing.Point(88, 66);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.descriptionTextBox.MinimumSize = new System.Drawing.Size(0, 41);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Properties.AcceptsReturn = false;
            this.descriptionTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.descriptionTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.descriptionTextBox.Properties.Appearance.Options.UseFont = true;
            this.descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.descriptionTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.descriptionTextBox.Properties.NullValuePrompt = null;
            this.descriptionTextBox.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.descriptionTextBox, 2);
            this.descriptionTextBox.Size = new System.Drawing.Size(380, 41);
            this.descriptionTextBox.TabIndex = 4;
            this.descriptionTextBox.EditValueChanged += new System.EventHandler(this.descriptionTextBox_EditValueChanged);

            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl14, 0);
            this.labelControl14.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl14.IsGrayed = false;
            this.labelControl14.Location = new System.Drawing.Point(0, 118);
            this.labelControl14.Margin = new System.Windows.Forms.Padding(0, 4, 7, 3);
            this.labelControl14.Name = "labelControl14";
            this.myNormalTablePanel1.SetRow(this.labelControl14, 3);
            this.labelControl14.Size = new System.Drawing.Size(81, 17);
            this.labelControl14.TabIndex = 5;
            this.labelControl14.Text = "Bild:";

            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new System.Drawing.Point(0, 70);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl2.Name = "labelControl2";
            this.myNormalTablePanel1.SetRow(this.labelControl2, 2);
            this.labelControl2.Size = new System.Drawing.Size(81, 17);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "&Beschreibung:";

            // 
            // titleComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.titleComboBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.titleComboBox, 2);
            this.titleComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleComboBox.Location = new System.Drawing.Point(88, 29);
            this.titleComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.titleComboBox.Name = "titleComboBox";
            this.titleComboBox.Properties.AllowFocused = false;
            this.titleComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.titleComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.titleComboBox.Properties.Appearance.Options.UseFont = true;
            this.titleComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.titleComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.titleComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.titleComboBox.Properties.AutoHeight = false;
            this.titleComboBox.Properties.MaxLength = 255;
            this.titleComboBox.Properties.NullValuePrompt = null;
            this.titleComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActivated | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.titleComboBox, 1);
            this.titleComboBox.Size = new System.Drawing.Size(380, 30);
            this.titleComboBox.TabIndex = 2;
            this.titleComboBox.EditValueChanged += new System.EventHandler(this.titleComboBox_EditValueChanged);

            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 35);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 1);
            this.labelControl1.Size = new System.Drawing.Size(27, 17);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "&Titel:";

            // 
            // extendedHtmlLabel2
            // 
            this.extendedHtmlLabel2.AllowHtmlString = true;
            this.extendedHtmlLabel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.extendedHtmlLabel2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.extendedHtmlLabel2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.extendedHtmlLabel2.Appearance.Options.UseBackColor = true;
            this.extendedHtmlLabel2.Appearance.Options.UseFont = true;
            this.extendedHtmlLabel2.Appearance.Options.UseForeColor = true;
            this.extendedHtmlLabel2.Appearance.Options.UseTextOptions = true;
            this.extendedHtmlLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.extendedHtmlLabel2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.extendedHtmlLabel2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.extendedHtmlLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.myNormalTablePanel1.SetColumn(this.extendedHtmlLabel2, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.extendedHtmlLabel2, 4);
            this.extendedHtmlLabel2.ControlValue = "<size=-1>Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. " +
    "<a href=\"{online-command-OpenGraph}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.extendedHtmlLabel2.IsGrayed = false;
            this.extendedHtmlLabel2.Location = new System.Drawing.Point(0, 0);
            this.extendedHtmlLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.extendedHtmlLabel2.Name = "extendedHtmlLabel2";
            this.myNormalTablePanel1.SetRow(this.extendedHtmlLabel2, 0);
            this.extendedHtmlLabel2.Size = new System.Drawing.Size(491, 15);
            this.extendedHtmlLabel2.TabIndex = 0;
            this.extendedHtmlLabel2.Text = "<size=-1>Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. " +
    "<a href=\"{online-command-OpenGraph}\">Weitere Infos</a></size>";
            this.extendedHtmlLabel2.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.extendedHtmlLabel2_HyperlinkClick);

            // 
            // buttonReset
            // 
            this.buttonReset.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonReset.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonReset, 2);
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonReset.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonReset.ImageOptions.SvgImage")));
            this.buttonReset.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonReset.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonReset.Location = new System.Drawing.Point(442, 252);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonReset.MinimumSize = new System.Drawing.Size(23, 22);
            this.buttonReset.Name = "buttonReset";
            this.myNormalTablePanel1.SetRow(this.buttonReset, 4);
            this.buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonReset.Size = new System.Drawing.Size(26, 26);
            this.buttonReset.TabIndex = 35;
            this.buttonReset.TabStop = false;
            this.buttonReset.ToolTip = "Zurücksetzen auf globale Werte";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);

            // 
            // imageControl
            // 
            this.imageControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.imageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.imageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.imageControl.Appearance.Options.UseBackColor = true;
            this.imageControl.Appearance.Options.UseFont = true;
            this.imageControl.Appearance.Options.UseForeColor = true;
            this.imageControl.AutoScrollPositionX = 0;
            this.imageControl.AutoScrollPositionY = 0;
            this.imageControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.imageControl, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.imageControl, 2);
            this.imageControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.imageControl.IsModified = false;
            this.imageControl.Location = new System.Drawing.Point(88, 114);
            this.imageControl.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.imageControl.MinimumSize = new System.Drawing.Size(0, 133);
            this.imageControl.Name = "imageControl";
            this.imageControl.OwnsImage = true;
            this.myNormalTablePanel1.SetRow(this.imageControl, 3);
            this.imageControl.Size = new System.Drawing.Size(380, 133);
            this.imageControl.TabIndex = 6;
            this.imageControl.EditControlValueChanged += new System.EventHandler<NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlValueChangedEventArgs>(this.imageControl_EditControlValueChanged);
            this.imageControl.NeedUpdateUI += new System.EventHandler(this.imageControl_NeedUpdateUI);

            // 
            // descriptionCountingLabel
            // 
            this.descriptionCountingLabel.BackColor = System.Drawing.Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.descriptionCountingLabel, 3);
            this.descriptionCountingLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionCountingLabel.Location = new System.Drawing.Point(473, 70);
            this.descriptionCountingLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.descriptionCountingLabel.Name = "descriptionCountingLabel";
            this.myNormalTablePanel1.SetRow(this.descriptionCountingLabel, 2);
            this.descriptionCountingLabel.Size = new System.Drawing.Size(18, 14);
            this.descriptionCountingLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.descriptionCountingLabel.TabIndex = 34;
            this.descriptionCountingLabel.TabStop = false;
            this.descriptionCountingLabel.Type = NorvoFen.Main.Pages.Counting.CountingLabelControl.CountingType.MetaDescription;

            // 
            // titleCountingLabelControl
            // 
            this.titleCountingLabelControl.BackColor = System.Drawing.Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.titleCountingLabelControl, 3);
            this.titleCountingLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleCountingLabelControl.Location = new System.Drawing.Point(473, 33);
            this.titleCountingLabelControl.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.titleCountingLabelControl.Name = "titleCountingLabelControl";
            this.myNormalTablePanel1.SetRow(this.titleCountingLabelControl, 1);
            this.titleCountingLabelControl.Size = new System.Drawing.Size(18, 14);
            this.titleCountingLabelControl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.titleCountingLabelControl.TabIndex = 33;
            this.titleCountingLabelControl.TabStop = false;
            this.titleCountingLabelControl.Type = NorvoFen.Main.Pages.Counting.CountingLabelControl.CountingType.Title;

            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonReset);
            this.myNormalTablePanel1.Controls.Add(this.titleCountingLabelControl);
            this.myNormalTablePanel1.Controls.Add(this.descriptionCountingLabel);
            this.myNormalTablePanel1.Controls.Add(this.imageControl);
            this.myNormalTablePanel1.Controls.Add(this.extendedHtmlLabel2);
            this.myNormalTablePanel1.Controls.Add(this.descriptionTextBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.titleComboBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl14);
            this.myNormalTablePanel1.Controls.Add(this.labelControl2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(491, 278);
            this.myNormalTablePanel1.TabIndex = 0;

            // 
            // PageEditOpenGraphContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PageEditOpenGraphContentControl";
            this.Size = new System.Drawing.Size(491, 278);
            this.Load += new System.EventHandler(this.PageEditOpenGraphContentControl_Load);
            this.VisibleChanged += new System.EventHandler(this.PageEditOpenGraphContentControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionCountingLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleCountingLabelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Variables

        private NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit descriptionTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl14;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
        private NorvoFen.Main.Pages.Counting.CountingLabelControl descriptionCountingLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit titleComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private NorvoFen.Main.Pages.Counting.CountingLabelControl titleCountingLabelControl;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect.ImageEnterUserControlNew imageControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonReset;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        #endregion
    }
}
