namespace NorvoFen.Main.Shop.Articles
{
    partial class ShopArticleOptionsControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopArticleOptionsControl));
            allowOrdersWithZeroInStockCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            useStockCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            manageStockOnlineLinkLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            freeShippingCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            myInfoSmallPictureBox2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            myInfoSmallPictureBox1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            freeShippingInfoBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)allowOrdersWithZeroInStockCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)useStockCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)manageStockOnlineLinkLabel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)freeShippingCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // allowOrdersWithZeroInStockCheckEdit
            // 
            myNormalTablePanel1.SetColumn(allowOrdersWithZeroInStockCheckEdit, 0);
            allowOrdersWithZeroInStockCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            allowOrdersWithZeroInStockCheckEdit.Location = new System.Drawing.Point(0, 23);
            allowOrdersWithZeroInStockCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 8, 6);
            allowOrdersWithZeroInStockCheckEdit.Name = "allowOrdersWithZeroInStockCheckEdit";
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.Options.UseFont = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            allowOrdersWithZeroInStockCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.AutoWidth = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.Caption = "&Bestellung bei Lagerbestand 0 zulassen";
            myNormalTablePanel1.SetRow(allowOrdersWithZeroInStockCheckEdit, 1);
            allowOrdersWithZeroInStockCheckEdit.Size = new System.Drawing.Size(253, 17);
            allowOrdersWithZeroInStockCheckEdit.TabIndex = 3;
            allowOrdersWithZeroInStockCheckEdit.CheckedChanged += isActiveCheckBox_CheckedChanged;
            // 
            // useStockCheckEdit
            // 
            myNormalTablePanel1.SetColumn(useStockCheckEdit, 0);
            useStockCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            useStockCheckEdit.Location = new System.Drawing.Point(0, 0);
            useStockCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 8, 6);
            useStockCheckEdit.Name = "useStockCheckEdit";
            useStockCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            useStockCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            useStockCheckEdit.Properties.Appearance.Options.UseFont = true;
            useStockCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            useStockCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            useStockCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            useStockCheckEdit.Properties.AutoWidth = true;
            useStockCheckEdit.Properties.Caption = "&Lagerbestand führen";
            myNormalTablePanel1.SetRow(useStockCheckEdit, 0);
            useStockCheckEdit.Size = new System.Drawing.Size(145, 17);
            useStockCheckEdit.TabIndex = 0;
            // 
            // manageStockOnlineLinkLabel
            // 
            manageStockOnlineLinkLabel.AllowAutoWidth = true;
            manageStockOnlineLinkLabel.CausesValidation = false;
            myNormalTablePanel1.SetColumn(manageStockOnlineLinkLabel, 2);
            manageStockOnlineLinkLabel.EditValue = "Online verwalten";
            manageStockOnlineLinkLabel.HoverColor = System.Drawing.Color.Empty;
            manageStockOnlineLinkLabel.Location = new System.Drawing.Point(279, 0);
            manageStockOnlineLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            manageStockOnlineLinkLabel.Name = "manageStockOnlineLinkLabel";
            manageStockOnlineLinkLabel.Properties.AllowFocused = false;
            manageStockOnlineLinkLabel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            manageStockOnlineLinkLabel.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            manageStockOnlineLinkLabel.Properties.Appearance.Options.UseBackColor = true;
            manageStockOnlineLinkLabel.Properties.Appearance.Options.UseFont = true;
            manageStockOnlineLinkLabel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            manageStockOnlineLinkLabel.Properties.ReadOnly = true;
            myNormalTablePanel1.SetRow(manageStockOnlineLinkLabel, 0);
            manageStockOnlineLinkLabel.Size = new System.Drawing.Size(107, 22);
            manageStockOnlineLinkLabel.TabIndex = 2;
            manageStockOnlineLinkLabel.TabStop = false;
            manageStockOnlineLinkLabel.OpenLink += manageStockOnlineLinkLabel_OpenLink;
            // 
            // freeShippingCheckEdit
            // 
            myNormalTablePanel1.SetColumn(freeShippingCheckEdit, 0);
            freeShippingCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            freeShippingCheckEdit.Location = new System.Drawing.Point(0, 46);
            freeShippingCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            freeShippingCheckEdit.Name = "freeShippingCheckEdit";
            freeShippingCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            freeShippingCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            freeShippingCheckEdit.Properties.Appearance.Options.UseFont = true;
            freeShippingCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            freeShippingCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            freeShippingCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            freeShippingCheckEdit.Properties.AutoWidth = true;
            freeShippingCheckEdit.Properties.Caption = "&Kostenloser Versand";
            myNormalTablePanel1.SetRow(freeShippingCheckEdit, 2);
            freeShippingCheckEdit.Size = new System.Drawing.Size(145, 17);
            freeShippingCheckEdit.TabIndex = 4;
            freeShippingCheckEdit.CheckedChanged += isActiveCheckBox_CheckedChanged;
            // 
            // myInfoSmallPictureBox2
            // 
            myNormalTablePanel1.SetColumn(myInfoSmallPictureBox2, 1);
            myInfoSmallPictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            myInfoSmallPictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
            myInfoSmallPictureBox2.Font = new System.Drawing.Font("Segoe UI", 10F);
            myInfoSmallPictureBox2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            myInfoSmallPictureBox2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            myInfoSmallPictureBox2.Location = new System.Drawing.Point(261, 0);
            myInfoSmallPictureBox2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            myInfoSmallPictureBox2.Name = "myInfoSmallPictureBox2";
            myNormalTablePanel1.SetRow(myInfoSmallPictureBox2, 0);
            myInfoSmallPictureBox2.Size = new System.Drawing.Size(14, 17);
            myInfoSmallPictureBox2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("myInfoSmallPictureBox2.SvgImage");
            myInfoSmallPictureBox2.TabIndex = 6;
            myInfoSmallPictureBox2.Text = "mySimpleSvgPictureControl1";
            myInfoSmallPictureBox2.Click += myInfoSmallPictureBox2_Click;
            // 
            // myInfoSmallPictureBox1
            // 
            myNormalTablePanel1.SetColumn(myInfoSmallPictureBox1, 1);
            myInfoSmallPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            myInfoSmallPictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            myInfoSmallPictureBox1.Font = new System.Drawing.Font("Segoe UI", 10F);
            myInfoSmallPictureBox1.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            myInfoSmallPictureBox1.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            myInfoSmallPictureBox1.Location = new System.Drawing.Point(261, 23);
            myInfoSmallPictureBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            myInfoSmallPictureBox1.Name = "myInfoSmallPictureBox1";
            myNormalTablePanel1.SetRow(myInfoSmallPictureBox1, 1);
            myInfoSmallPictureBox1.Size = new System.Drawing.Size(14, 17);
            myInfoSmallPictureBox1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("myInfoSmallPictureBox1.SvgImage");
            myInfoSmallPictureBox1.TabIndex = 7;
            myInfoSmallPictureBox1.Text = "mySimpleSvgPictureControl1";
            myInfoSmallPictureBox1.Click += myInfoSmallPictureBox1_Click;
            // 
            // freeShippingInfoBox
            // 
            myNormalTablePanel1.SetColumn(freeShippingInfoBox, 1);
            freeShippingInfoBox.Cursor = System.Windows.Forms.Cursors.Hand;
            freeShippingInfoBox.Dock = System.Windows.Forms.DockStyle.Top;
            freeShippingInfoBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            freeShippingInfoBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            freeShippingInfoBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            freeShippingInfoBox.Location = new System.Drawing.Point(261, 46);
            freeShippingInfoBox.Margin = new System.Windows.Forms.Padding(0);
            freeShippingInfoBox.Name = "freeShippingInfoBox";
            myNormalTablePanel1.SetRow(freeShippingInfoBox, 2);
            freeShippingInfoBox.Size = new System.Drawing.Size(14, 17);
            freeShippingInfoBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("freeShippingInfoBox.SvgImage");
            freeShippingInfoBox.TabIndex = 8;
            freeShippingInfoBox.Text = "mySimpleSvgPictureControl1";
            freeShippingInfoBox.Click += cloudProjectInfoBox_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel1.Controls.Add(useStockCheckEdit);
            myNormalTablePanel1.Controls.Add(freeShippingInfoBox);
            myNormalTablePanel1.Controls.Add(myInfoSmallPictureBox2);
            myNormalTablePanel1.Controls.Add(myInfoSmallPictureBox1);
            myNormalTablePanel1.Controls.Add(manageStockOnlineLinkLabel);
            myNormalTablePanel1.Controls.Add(freeShippingCheckEdit);
            myNormalTablePanel1.Controls.Add(allowOrdersWithZeroInStockCheckEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(386, 308);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopArticleOptionsControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ShopArticleOptionsControl";
            Size = new System.Drawing.Size(386, 308);
            Load += ShopArticleOptionsControl_Load;
            ((System.ComponentModel.ISupportInitialize)allowOrdersWithZeroInStockCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)useStockCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)manageStockOnlineLinkLabel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)freeShippingCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit allowOrdersWithZeroInStockCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit useStockCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit manageStockOnlineLinkLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit freeShippingCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl myInfoSmallPictureBox2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl myInfoSmallPictureBox1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl freeShippingInfoBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
