using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Tools.Licensing;

partial class LicensingSkinnedWizardActivationTypeContentControl
{
    private System.ComponentModel.IContainer components;

    #region Vom Komponenten-Designer generierter Code

    private void InitializeComponent()
    {
        this.buttonConfigureProxyServer = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.checkEditActivateEmailTelephone = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.checkEditActivateOnline = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateEmailTelephone.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateOnline.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonConfigureProxyServer
        // 
        this.buttonConfigureProxyServer.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonConfigureProxyServer.Appearance.Options.UseFont = true;
        this.buttonConfigureProxyServer.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.buttonConfigureProxyServer.AppearanceDisabled.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.buttonConfigureProxyServer, 0);
        this.buttonConfigureProxyServer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonConfigureProxyServer.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonConfigureProxyServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.buttonConfigureProxyServer.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        this.buttonConfigureProxyServer.InternalImageOffset = new System.Drawing.Point(0, 0);
        this.buttonConfigureProxyServer.Location = new System.Drawing.Point(0, 104);
        this.buttonConfigureProxyServer.Margin = new System.Windows.Forms.Padding(0);
        this.buttonConfigureProxyServer.Name = "buttonConfigureProxyServer";
        this.myNormalTablePanel1.SetRow(this.buttonConfigureProxyServer, 3);
        this.buttonConfigureProxyServer.Size = new System.Drawing.Size(112, 26);
        this.buttonConfigureProxyServer.TabIndex = 13;
        this.buttonConfigureProxyServer.Text = "&PROXY-SERVER";
        this.buttonConfigureProxyServer.WantDrawFocusRectangle = true;
        this.buttonConfigureProxyServer.Click += new System.EventHandler(this.buttonConfigureProxyServer_Click);
        // 
        // checkEditActivateEmailTelephone
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditActivateEmailTelephone, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.checkEditActivateEmailTelephone, 2);
        this.checkEditActivateEmailTelephone.Location = new System.Drawing.Point(0, 24);
        this.checkEditActivateEmailTelephone.Name = "checkEditActivateEmailTelephone";
        this.checkEditActivateEmailTelephone.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.checkEditActivateEmailTelephone.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.checkEditActivateEmailTelephone.Properties.Appearance.Options.UseFont = true;
        this.checkEditActivateEmailTelephone.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditActivateEmailTelephone.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.checkEditActivateEmailTelephone.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditActivateEmailTelephone.Properties.AutoWidth = true;
        this.checkEditActivateEmailTelephone.Properties.Caption = "Per E-Mail aktivieren (ohne Internetverbindung)";
        this.checkEditActivateEmailTelephone.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
        this.checkEditActivateEmailTelephone.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditActivateEmailTelephone, 1);
        this.checkEditActivateEmailTelephone.Size = new System.Drawing.Size(298, 17);
        this.checkEditActivateEmailTelephone.TabIndex = 12;
        this.checkEditActivateEmailTelephone.TabStop = false;
        this.checkEditActivateEmailTelephone.CheckedChanged += new System.EventHandler(this.checkEditActivateEmailTelephone_CheckedChanged);
        // 
        // checkEditActivateOnline
        // 
        this.myNormalTablePanel1.SetColumn(this.checkEditActivateOnline, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.checkEditActivateOnline, 2);
        this.checkEditActivateOnline.EditValue = true;
        this.checkEditActivateOnline.Location = new System.Drawing.Point(0, 0);
        this.checkEditActivateOnline.Name = "checkEditActivateOnline";
        this.checkEditActivateOnline.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.checkEditActivateOnline.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.checkEditActivateOnline.Properties.Appearance.Options.UseFont = true;
        this.checkEditActivateOnline.Properties.Appearance.Options.UseForeColor = true;
        this.checkEditActivateOnline.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.checkEditActivateOnline.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.checkEditActivateOnline.Properties.AutoWidth = true;
        this.checkEditActivateOnline.Properties.Caption = "Automatisch online aktivieren";
        this.checkEditActivateOnline.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
        this.checkEditActivateOnline.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.checkEditActivateOnline, 0);
        this.checkEditActivateOnline.Size = new System.Drawing.Size(193, 17);
        this.checkEditActivateOnline.TabIndex = 11;
        this.checkEditActivateOnline.CheckedChanged += new System.EventHandler(this.checkEditActivateOnline_CheckedChanged);
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.AutoSize = false;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 112F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.buttonConfigureProxyServer);
        this.myNormalTablePanel1.Controls.Add(this.checkEditActivateEmailTelephone);
        this.myNormalTablePanel1.Controls.Add(this.checkEditActivateOnline);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(370, 130);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // LicensingSkinnedWizardActivationTypeContentControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "LicensingSkinnedWizardActivationTypeContentControl";
        this.Size = new System.Drawing.Size(370, 130);
        ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateEmailTelephone.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.checkEditActivateOnline.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonConfigureProxyServer;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditActivateEmailTelephone;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkEditActivateOnline;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
