namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline
{
    partial class ConfigureHeadlineControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary> 

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary> 
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureHeadlineControl));
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            alignCenterButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            h2Button = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            alignRightButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            h3Button = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            alignLeftButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            h1Button = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            selectColorControl = new NorvoFen.Main.ColorSelection.ColorSelectWithFormUserControl();
            alignDefaultButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(16, 16);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            myLabelControl1.Name = "myLabelControl1";
            myFormMainContentTablePanel1.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new System.Drawing.Size(67, 26);
            myLabelControl1.TabIndex = 0;
            myLabelControl1.Text = "Überschrift:";
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new System.Drawing.Point(16, 49);
            myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            myLabelControl3.Name = "myLabelControl3";
            myFormMainContentTablePanel1.SetRow(myLabelControl3, 1);
            myLabelControl3.Size = new System.Drawing.Size(71, 26);
            myLabelControl3.TabIndex = 4;
            myLabelControl3.Text = "Ausrichtung:";
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(myLabelControl2, 0);
            myLabelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(16, 82);
            myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            myLabelControl2.Name = "myLabelControl2";
            myFormMainContentTablePanel1.SetRow(myLabelControl2, 2);
            myLabelControl2.Size = new System.Drawing.Size(58, 30);
            myLabelControl2.TabIndex = 9;
            myLabelControl2.Text = "Textfarbe:";
            // 
            // alignCenterButton
            // 
            alignCenterButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            alignCenterButton.Appearance.Options.UseFont = true;
            myFormMainContentTablePanel1.SetColumn(alignCenterButton, 2);
            alignCenterButton.Dock = System.Windows.Forms.DockStyle.Fill;
            alignCenterButton.GroupIndex = 2;
            alignCenterButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            alignCenterButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            alignCenterButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("alignCenterButton.ImageOptions.SvgImage");
            alignCenterButton.Location = new System.Drawing.Point(126, 49);
            alignCenterButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            alignCenterButton.Name = "alignCenterButton";
            myFormMainContentTablePanel1.SetRow(alignCenterButton, 1);
            alignCenterButton.Size = new System.Drawing.Size(26, 26);
            alignCenterButton.TabIndex = 6;
            alignCenterButton.TabStop = false;
            alignCenterButton.ToolTip = "Zentriert";
            alignCenterButton.WantDrawFocusRectangle = false;
            alignCenterButton.CheckedChanged += alignCenterButton_CheckedChanged;
            // 
            // h2Button
            // 
            h2Button.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            h2Button.Appearance.Options.UseFont = true;
            myFormMainContentTablePanel1.SetColumn(h2Button, 2);
            h2Button.Dock = System.Windows.Forms.DockStyle.Fill;
            h2Button.GroupIndex = 1;
            h2Button.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            h2Button.Location = new System.Drawing.Point(126, 16);
            h2Button.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            h2Button.Name = "h2Button";
            myFormMainContentTablePanel1.SetRow(h2Button, 0);
            h2Button.Size = new System.Drawing.Size(26, 26);
            h2Button.TabIndex = 2;
            h2Button.TabStop = false;
            h2Button.Text = "H2";
            h2Button.WantDrawFocusRectangle = false;
            h2Button.CheckedChanged += h2Button_CheckedChanged;
            // 
            // alignRightButton
            // 
            alignRightButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            alignRightButton.Appearance.Options.UseFont = true;
            myFormMainContentTablePanel1.SetColumn(alignRightButton, 3);
            alignRightButton.Dock = System.Windows.Forms.DockStyle.Fill;
            alignRightButton.GroupIndex = 2;
            alignRightButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            alignRightButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            alignRightButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("alignRightButton.ImageOptions.SvgImage");
            alignRightButton.Location = new System.Drawing.Point(157, 49);
            alignRightButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            alignRightButton.Name = "alignRightButton";
            myFormMainContentTablePanel1.SetRow(alignRightButton, 1);
            alignRightButton.Size = new System.Drawing.Size(26, 26);
            alignRightButton.TabIndex = 7;
            alignRightButton.TabStop = false;
            alignRightButton.ToolTip = "Rechtsbündig";
            alignRightButton.WantDrawFocusRectangle = false;
            alignRightButton.CheckedChanged += alignRightButton_CheckedChanged;
            // 
            // h3Button
            // 
            h3Button.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            h3Button.Appearance.Options.UseFont = true;
            myFormMainContentTablePanel1.SetColumn(h3Button, 3);
            h3Button.Dock = System.Windows.Forms.DockStyle.Fill;
            h3Button.GroupIndex = 1;
            h3Button.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            h3Button.Location = new System.Drawing.Point(157, 16);
            h3Button.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            h3Button.Name = "h3Button";
            myFormMainContentTablePanel1.SetRow(h3Button, 0);
            h3Button.Size = new System.Drawing.Size(26, 26);
            h3Button.TabIndex = 3;
            h3Button.TabStop = false;
            h3Button.Text = "H3";
            h3Button.WantDrawFocusRectangle = false;
            h3Button.CheckedChanged += h3Button_CheckedChanged;
            // 
            // alignLeftButton
            // 
            alignLeftButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            alignLeftButton.Appearance.Options.UseFont = true;
            alignLeftButton.Checked = true;
            myFormMainContentTablePanel1.SetColumn(alignLeftButton, 1);
            alignLeftButton.Dock = System.Windows.Forms.DockStyle.Fill;
            alignLeftButton.GroupIndex = 2;
            alignLeftButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            alignLeftButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            alignLeftButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("alignLeftButton.ImageOptions.SvgImage");
            alignLeftButton.Location = new System.Drawing.Point(95, 49);
            alignLeftButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            alignLeftButton.Name = "alignLeftButton";
            myFormMainContentTablePanel1.SetRow(alignLeftButton, 1);
            alignLeftButton.Size = new System.Drawing.Size(26, 26);
            alignLeftButton.TabIndex = 5;
            alignLeftButton.ToolTip = "Linksbündig";
            alignLeftButton.WantDrawFocusRectangle = false;
            alignLeftButton.CheckedChanged += alignLeftButton_CheckedChanged;
            // 
            // h1Button
            // 
            h1Button.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            h1Button.Appearance.Options.UseFont = true;
            h1Button.Checked = true;
            myFormMainContentTablePanel1.SetColumn(h1Button, 1);
            h1Button.Dock = System.Windows.Forms.DockStyle.Fill;
            h1Button.GroupIndex = 1;
            h1Button.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            h1Button.Location = new System.Drawing.Point(95, 16);
            h1Button.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            h1Button.Name = "h1Button";
            myFormMainContentTablePanel1.SetRow(h1Button, 0);
            h1Button.Size = new System.Drawing.Size(26, 26);
            h1Button.TabIndex = 1;
            h1Button.Text = "H1";
            h1Button.WantDrawFocusRectangle = false;
            h1Button.CheckedChanged += h1Button_CheckedChanged;
            // 
            // selectColorControl
            // 
            selectColorControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            selectColorControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            selectColorControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            selectColorControl.Appearance.Options.UseBackColor = true;
            selectColorControl.Appearance.Options.UseFont = true;
            selectColorControl.Appearance.Options.UseForeColor = true;
            selectColorControl.AutoScrollPositionX = 0;
            selectColorControl.AutoScrollPositionY = 0;
            selectColorControl.AutoSize = true;
            selectColorControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myFormMainContentTablePanel1.SetColumn(selectColorControl, 1);
            myFormMainContentTablePanel1.SetColumnSpan(selectColorControl, 4);
            selectColorControl.Dock = System.Windows.Forms.DockStyle.Top;
            selectColorControl.IsModified = false;
            selectColorControl.Location = new System.Drawing.Point(95, 82);
            selectColorControl.Margin = new System.Windows.Forms.Padding(0);
            selectColorControl.Name = "selectColorControl";
            myFormMainContentTablePanel1.SetRow(selectColorControl, 2);
            selectColorControl.Size = new System.Drawing.Size(119, 30);
            selectColorControl.TabIndex = 10;
            selectColorControl.WantShowColorValue = false;
            selectColorControl.ValueChanged += selectColorControl_EditControlValueChanged;
            selectColorControl.BeforeShowAdditionalDialog += this.SelectColorControlBeforeShowAdditionalDialog;
            selectColorControl.AfterShowAdditionalDialog += this.SelectColorControlAfterShowAdditionalDialog;
            // 
            // alignDefaultButton
            // 
            alignDefaultButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            alignDefaultButton.Appearance.Options.UseFont = true;
            myFormMainContentTablePanel1.SetColumn(alignDefaultButton, 4);
            alignDefaultButton.Dock = System.Windows.Forms.DockStyle.Fill;
            alignDefaultButton.GroupIndex = 2;
            alignDefaultButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            alignDefaultButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            alignDefaultButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("alignDefaultButton.ImageOptions.SvgImage");
            alignDefaultButton.Location = new System.Drawing.Point(188, 49);
            alignDefaultButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            alignDefaultButton.Name = "alignDefaultButton";
            myFormMainContentTablePanel1.SetRow(alignDefaultButton, 1);
            alignDefaultButton.Size = new System.Drawing.Size(26, 26);
            alignDefaultButton.TabIndex = 8;
            alignDefaultButton.TabStop = false;
            alignDefaultButton.ToolTip = "Vorgabewert";
            alignDefaultButton.WantDrawFocusRectangle = false;
            alignDefaultButton.CheckedChanged += alignDefaultButton_CheckedChanged;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Controls.Add(myLabelControl1);
            myFormMainContentTablePanel1.Controls.Add(selectColorControl);
            myFormMainContentTablePanel1.Controls.Add(alignDefaultButton);
            myFormMainContentTablePanel1.Controls.Add(alignCenterButton);
            myFormMainContentTablePanel1.Controls.Add(alignRightButton);
            myFormMainContentTablePanel1.Controls.Add(myLabelControl3);
            myFormMainContentTablePanel1.Controls.Add(h2Button);
            myFormMainContentTablePanel1.Controls.Add(myLabelControl2);
            myFormMainContentTablePanel1.Controls.Add(alignLeftButton);
            myFormMainContentTablePanel1.Controls.Add(h3Button);
            myFormMainContentTablePanel1.Controls.Add(h1Button);
            myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 0);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 33F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Size = new System.Drawing.Size(233, 132);
            myFormMainContentTablePanel1.TabIndex = 11;
            // 
            // ConfigureHeadlineControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myFormMainContentTablePanel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ConfigureHeadlineControl";
            Size = new System.Drawing.Size(233, 132);
            Load += ConfigureHeadlineControl_Load;
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
        }
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignCenterButton;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton h2Button;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignRightButton;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton h3Button;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignLeftButton;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton h1Button;
        private ColorSelection.ColorSelectWithFormUserControl selectColorControl;
        private ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignDefaultButton;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
