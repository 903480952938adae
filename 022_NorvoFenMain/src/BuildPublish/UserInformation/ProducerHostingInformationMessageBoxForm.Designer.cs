using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.BuildPublish.UserInformation;

public partial class ProducerHostingInformationMessageBoxForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer? components;
    private FormBottomPanel formBottomPanel1;
    private MySimpleButton buttonYes;
    private MyLargeLabelControl myLargeLabelControl2;
    private MySimpleButton buttonConfigure;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel1;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        this.buttonYes = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.buttonConfigure = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.myLargeLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
        this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        this.formBottomPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
        this.tablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // formBottomPanel1
        // 
        this.formBottomPanel1.Controls.Add(this.tablePanel1);
        this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);
        this.formBottomPanel1.Location = new System.Drawing.Point(0, 123);
        this.formBottomPanel1.Name = "formBottomPanel1";
        this.formBottomPanel1.Size = new System.Drawing.Size(409, 44);
        this.formBottomPanel1.TabIndex = 0;
        // 
        // tablePanel1
        // 
        this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.tablePanel1.Appearance.Options.UseBackColor = true;
        this.tablePanel1.AutoSize = false;
        this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 198F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
        this.tablePanel1.Controls.Add(this.buttonYes);
        this.tablePanel1.Controls.Add(this.buttonConfigure);
        this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tablePanel1.Location = new System.Drawing.Point(15, 9);
        this.tablePanel1.Name = "tablePanel1";
        this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.tablePanel1.Size = new System.Drawing.Size(379, 26);
        this.tablePanel1.TabIndex = 0;
        // 
        // buttonYes
        // 
        this.buttonYes.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);
        this.buttonYes.Appearance.Options.UseFont = true;
        this.buttonYes.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.buttonYes.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonYes, 2);
        this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
        this.buttonYes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonYes.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonYes.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        this.buttonYes.InternalImageOffset = new System.Drawing.Point(0, 0);
        this.buttonYes.Location = new System.Drawing.Point(286, 0);
        this.buttonYes.Margin = new System.Windows.Forms.Padding(0);
        this.buttonYes.Name = "buttonYes";
        this.tablePanel1.SetRow(this.buttonYes, 0);
        this.buttonYes.Size = new System.Drawing.Size(93, 26);
        this.buttonYes.TabIndex = 0;
        this.buttonYes.Text = "START";
        this.buttonYes.WantDrawFocusRectangle = true;
        // 
        // buttonConfigure
        // 
        this.buttonConfigure.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);
        this.buttonConfigure.Appearance.Options.UseFont = true;
        this.buttonConfigure.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.buttonConfigure.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonConfigure, 1);
        this.buttonConfigure.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonConfigure.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonConfigure.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        this.buttonConfigure.InternalImageOffset = new System.Drawing.Point(0, 0);
        this.buttonConfigure.Location = new System.Drawing.Point(88, 0);
        this.buttonConfigure.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.buttonConfigure.Name = "buttonConfigure";
        this.tablePanel1.SetRow(this.buttonConfigure, 0);
        this.buttonConfigure.Size = new System.Drawing.Size(193, 26);
        this.buttonConfigure.TabIndex = 1;
        this.buttonConfigure.Text = "EIGENEN SERVER EINRICHTEN";
        this.buttonConfigure.WantDrawFocusRectangle = true;
        this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
        // 
        // myLargeLabelControl2
        // 
        this.myLargeLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);
        this.myLargeLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        this.myLargeLabelControl2.Appearance.Options.UseFont = true;
        this.myLargeLabelControl2.Appearance.Options.UseForeColor = true;
        this.myLargeLabelControl2.Appearance.Options.UseTextOptions = true;
        this.myLargeLabelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.myLargeLabelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.myLargeLabelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.myLargeLabelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myLargeLabelControl2.IsGrayed = false;
        this.myLargeLabelControl2.Location = new System.Drawing.Point(0, 1);
        this.myLargeLabelControl2.Margin = new System.Windows.Forms.Padding(0);
        this.myLargeLabelControl2.Name = "myLargeLabelControl2";
        this.myLargeLabelControl2.Size = new System.Drawing.Size(409, 122);
        this.myLargeLabelControl2.TabIndex = 1;
        this.myLargeLabelControl2.Text = "Ihre Website wird jetzt auf\r\nunseren Testserver veröffentlicht";
        // 
        // formTopHorizontalLine
        // 
        this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);
        this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new System.Drawing.Size(409, 1);
        this.formTopHorizontalLine.TabIndex = 3;
        // 
        // ProducerHostingInformationMessageBoxForm
        // 
        this.AcceptButton = this.buttonYes;
        this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(409, 167);
        this.Controls.Add(this.myLargeLabelControl2);
        this.Controls.Add(this.formBottomPanel1);
        this.Controls.Add(this.formTopHorizontalLine);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProducerHostingInformationMessageBoxForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Veröffentlichen";
        this.formBottomPanel1.ResumeLayout(false);
        this.formBottomPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
        this.tablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
