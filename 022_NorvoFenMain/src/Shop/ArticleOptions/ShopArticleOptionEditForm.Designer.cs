namespace NorvoFen.Main.Shop.ArticleOptions
{
    partial class ShopArticleOptionEditForm
    {
        private global::System.ComponentModel.IContainer components = null;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panel1;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private ShopArticleOptionCoreEditControl editControl;
        private global::NorvoFen.Main.Shop.Helper.ShopLimitedInfoControl shopLimitedInfoControl1;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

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
            this.panel1 = new global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            this.editControl = new global::NorvoFen.Main.Shop.ArticleOptions.ShopArticleOptionCoreEditControl();
            this.formBottomPanel1 = new global::NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.CmdOK = new global::NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdCancel = new global::NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.shopLimitedInfoControl1 = new global::NorvoFen.Main.Shop.Helper.ShopLimitedInfoControl();
            this.formTopHorizontalLine = new global::NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();

            ((global::System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();

            // 
            // panel1
            // 
            this.panel1.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.editControl);
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new global::System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new global::System.Windows.Forms.Padding(16);
            this.panel1.Size = new global::System.Drawing.Size(484, 333);
            this.panel1.TabIndex = 0;

            // 
            // editControl
            // 
            this.editControl.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.editControl.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.editControl.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.editControl.Appearance.Options.UseBackColor = true;
            this.editControl.Appearance.Options.UseFont = true;
            this.editControl.Appearance.Options.UseForeColor = true;
            this.editControl.AutoScrollPositionX = 0;
            this.editControl.AutoScrollPositionY = 0;
            this.editControl.AutoSize = true;
            this.editControl.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.editControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.editControl.Location = new global::System.Drawing.Point(16, 16);
            this.editControl.Margin = new global::System.Windows.Forms.Padding(0);
            this.editControl.Name = "editControl";
            this.editControl.Size = new global::System.Drawing.Size(452, 301);
            this.editControl.TabIndex = 0;
            this.editControl.NeedUpdateUI += new global::System.EventHandler(this.editControl_NeedUpdateUI);

            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new global::System.Drawing.Font("Segoe UI", 13F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new global::System.Drawing.Point(0, 367);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new global::System.Drawing.Size(484, 44);
            this.formBottomPanel1.TabIndex = 1;

            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new global::DevExpress.Utils.Layout.TablePanelColumn[] {
                new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
                new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new global::System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new global::DevExpress.Utils.Layout.TablePanelRow[] {
                new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new global::System.Drawing.Size(454, 26);
            this.tablePanel1.TabIndex = 0;

            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = global::DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new global::System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new global::System.Drawing.Point(0, 0);
            this.CmdOK.Location = new global::System.Drawing.Point(263, 0);
            this.CmdOK.Margin = new global::System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new global::System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new global::System.EventHandler(this.buttonOK_Click);

            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = global::DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new global::System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new global::System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new global::System.Drawing.Point(361, 0);
            this.CmdCancel.Margin = new global::System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new global::System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;

            // 
            // shopLimitedInfoControl1
            // 
            this.shopLimitedInfoControl1.BackColor = global::System.Drawing.Color.White;
            this.shopLimitedInfoControl1.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.shopLimitedInfoControl1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.shopLimitedInfoControl1.Location = new global::System.Drawing.Point(0, 1);
            this.shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
            this.shopLimitedInfoControl1.Size = new global::System.Drawing.Size(484, 33);
            this.shopLimitedInfoControl1.TabIndex = 2;
            this.shopLimitedInfoControl1.TabStop = false;

            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new global::System.Drawing.Font("Segoe UI Semibold", 13F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new global::System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new global::System.Drawing.Size(484, 1);
            this.formTopHorizontalLine.TabIndex = 3;

            // 
            // ShopArticleOptionEditForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new global::System.Drawing.Size(484, 411);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.shopLimitedInfoControl1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopArticleOptionEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Option";
            this.Load += new global::System.EventHandler(this.ShopArticleOptionEditForm_Load);

            ((global::System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
