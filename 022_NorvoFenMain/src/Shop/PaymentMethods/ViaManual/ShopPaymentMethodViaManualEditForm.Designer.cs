namespace NorvoFen.Main.Shop.PaymentMethods.ViaManual
{
   public partial class ShopPaymentMethodViaManualEditForm
   {
      private System.ComponentModel.IContainer components = null;

      private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panel1;
      private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
      private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
      private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
      private ShopPaymentMethodViaManualCoreEditControl editControl;
      private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
      private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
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
         panel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
         editControl = new ShopPaymentMethodViaManualCoreEditControl();
         formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
         tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
         CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
         CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
         formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
         ((System.ComponentModel.ISupportInitialize)panel1).BeginInit();
         panel1.SuspendLayout();
         formBottomPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
         tablePanel1.SuspendLayout();
         SuspendLayout();
         // 
         // panel1
         // 
         panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
         panel1.Appearance.Options.UseBackColor = true;
         panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         panel1.Controls.Add(editControl);
         panel1.Dock = System.Windows.Forms.DockStyle.Fill;
         panel1.Location = new System.Drawing.Point(0, 1);
         panel1.Name = "panel1";
         panel1.Size = new System.Drawing.Size(556, 569);
         panel1.TabIndex = 0;
         // 
         // editControl
         // 
         editControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
         editControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
         editControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
         editControl.Appearance.Options.UseBackColor = true;
         editControl.Appearance.Options.UseFont = true;
         editControl.Appearance.Options.UseForeColor = true;
         editControl.AutoScrollPositionX = 0;
         editControl.AutoScrollPositionY = 0;
         editControl.AutoSize = true;
         editControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         editControl.Dock = System.Windows.Forms.DockStyle.Fill;
         editControl.Location = new System.Drawing.Point(0, 0);
         editControl.Margin = new System.Windows.Forms.Padding(0);
         editControl.Name = "editControl";
         editControl.Padding = new System.Windows.Forms.Padding(24);
         editControl.Size = new System.Drawing.Size(556, 569);
         editControl.TabIndex = 1;
         editControl.NeedUpdateUI += legalEntityControl_NeedUpdateUI;
         // 
         // formBottomPanel1
         // 
         formBottomPanel1.Controls.Add(tablePanel1);
         formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
         formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
         formBottomPanel1.Location = new System.Drawing.Point(0, 570);
         formBottomPanel1.Name = "formBottomPanel1";
         formBottomPanel1.Size = new System.Drawing.Size(556, 44);
         formBottomPanel1.TabIndex = 1;
         // 
         // tablePanel1
         // 
         tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
         tablePanel1.Appearance.Options.UseBackColor = true;
         tablePanel1.AutoSize = false;
         tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
         tablePanel1.Controls.Add(CmdOK);
         tablePanel1.Controls.Add(CmdCancel);
         tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         tablePanel1.Location = new System.Drawing.Point(15, 9);
         tablePanel1.Name = "tablePanel1";
         tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
         tablePanel1.Size = new System.Drawing.Size(526, 26);
         tablePanel1.TabIndex = 0;
         // 
         // CmdOK
         // 
         CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
         CmdOK.Appearance.Options.UseFont = true;
         CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
         CmdOK.AppearanceDisabled.Options.UseForeColor = true;
         tablePanel1.SetColumn(CmdOK, 1);
         CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
         CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
         CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
         CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
         CmdOK.Location = new System.Drawing.Point(335, 0);
         CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
         CmdOK.Name = "CmdOK";
         tablePanel1.SetRow(CmdOK, 0);
         CmdOK.Size = new System.Drawing.Size(93, 26);
         CmdOK.TabIndex = 0;
         CmdOK.Text = "OK";
         CmdOK.WantDrawFocusRectangle = true;
         CmdOK.Click += buttonOK_Click;
         // 
         // CmdCancel
         // 
         CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
         CmdCancel.Appearance.Options.UseFont = true;
         CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
         CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
         tablePanel1.SetColumn(CmdCancel, 2);
         CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
         CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
         CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
         CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
         CmdCancel.Location = new System.Drawing.Point(433, 0);
         CmdCancel.Margin = new System.Windows.Forms.Padding(0);
         CmdCancel.Name = "CmdCancel";
         tablePanel1.SetRow(CmdCancel, 0);
         CmdCancel.Size = new System.Drawing.Size(93, 26);
         CmdCancel.TabIndex = 1;
         CmdCancel.Text = "ABBRECHEN";
         CmdCancel.WantDrawFocusRectangle = true;
         // 
         // formTopHorizontalLine
         // 
         formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
         formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
         formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
         formTopHorizontalLine.Name = "formTopHorizontalLine";
         formTopHorizontalLine.Size = new System.Drawing.Size(556, 1);
         formTopHorizontalLine.TabIndex = 3;
         // 
         // ShopPaymentMethodViaManualEditForm
         // 
         AcceptButton = CmdOK;
         Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
         Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
         Appearance.Options.UseBackColor = true;
         Appearance.Options.UseFont = true;
         Appearance.Options.UseForeColor = true;
         AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         AutoSize = false;
         CancelButton = CmdCancel;
         ClientSize = new System.Drawing.Size(556, 614);
         Controls.Add(panel1);
         Controls.Add(formBottomPanel1);
         Controls.Add(formTopHorizontalLine);
         FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "ShopPaymentMethodViaManualEditForm";
         ShowIcon = false;
         ShowInTaskbar = false;
         StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         Text = "Manuell";
         Load += ShopPaymentMethodEditForm_Load;
         ((System.ComponentModel.ISupportInitialize)panel1).EndInit();
         panel1.ResumeLayout(false);
         panel1.PerformLayout();
         formBottomPanel1.ResumeLayout(false);
         formBottomPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
         tablePanel1.ResumeLayout(false);
         ResumeLayout(false);
      }
   }
}
