/*
 * Shows the capability results control inside a padded panel, with a close button that is both the
 * accept and the cancel button. Outside design mode, the constructor runs the title through
 * string.Format with the project's beautified web address. Initialize forwards the items to the
 * control, which enlarges this form. It should therefore run before the form is shown, so that
 * Load centres the form on its parent at its final size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;

namespace NorvoFen.Main.Project.PublishingSettings.WebServerCapabilities;

public class WebServerCapabilitiesResultForm : DevExpressXtraFormBase
{
    private IContainer? components;
    private FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonClose;
    private MyPanelControl panelControl1;
    private WebServerCapabilitiesResultControl webServerCapabilitiesResultControl1;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel1;

    public WebServerCapabilitiesResultForm()
    {
        this.InitializeComponent();
        if (DesignModeHelper.IsDesignMode)
            return;
        this.Text = string.Format(this.Text, (object)AppHost.MainHost.Instance.Project.SettingsGeneral.BeautifiedWwwAddress);
    }

    public void Initialize(WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] items) => this.webServerCapabilitiesResultControl1.Initialize(items);

    private void WebServerCapabilitiesResultForm_Load(object? sender, EventArgs e) => this.CenterToParent();

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.formBottomPanel1 = new FormBottomPanel();
        this.buttonClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.panelControl1 = new MyPanelControl();
        this.webServerCapabilitiesResultControl1 = new WebServerCapabilitiesResultControl();
        this.formTopHorizontalLine = new FormTopHorizontalLine();
        this.tablePanel1 = new MyFooterTablePanel();
        this.formBottomPanel1.SuspendLayout();
        this.panelControl1.BeginInit();
        this.panelControl1.SuspendLayout();
        this.tablePanel1.BeginInit();
        this.tablePanel1.SuspendLayout();
        this.SuspendLayout();
        this.formBottomPanel1.Controls.Add((Control)this.tablePanel1);
        this.formBottomPanel1.Dock = DockStyle.Bottom;
        this.formBottomPanel1.Font = new Font("Segoe UI", 13f);
        this.formBottomPanel1.Location = new Point(0, 69);
        this.formBottomPanel1.Name = "formBottomPanel1";
        this.formBottomPanel1.Size = new Size(200, 44);
        this.formBottomPanel1.TabIndex = 1;
        this.buttonClose.Appearance.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
        this.buttonClose.Appearance.Options.UseFont = true;
        this.buttonClose.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.buttonClose.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn((Control)this.buttonClose, 1);
        this.buttonClose.DialogResult = DialogResult.OK;
        this.buttonClose.Dock = DockStyle.Fill;
        this.buttonClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonClose.InternalCaptionOffset = new Point(0, 0);
        this.buttonClose.InternalImageOffset = new Point(0, 0);
        this.buttonClose.Location = new Point(77, 0);
        this.buttonClose.Margin = new Padding(0);
        this.buttonClose.Name = "buttonClose";
        this.tablePanel1.SetRow((Control)this.buttonClose, 0);
        this.buttonClose.Size = new Size(93, 26);
        this.buttonClose.TabIndex = 0;
        this.buttonClose.Text = "SCHLIESSEN";
        this.buttonClose.WantDrawFocusRectangle = true;
        this.panelControl1.Appearance.BackColor = Color.Transparent;
        this.panelControl1.Appearance.Options.UseBackColor = true;
        this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl1.Controls.Add((Control)this.webServerCapabilitiesResultControl1);
        this.panelControl1.Dock = DockStyle.Fill;
        this.panelControl1.Location = new Point(0, 1);
        this.panelControl1.Name = "panelControl1";
        this.panelControl1.Padding = new Padding(16);
        this.panelControl1.Size = new Size(200, 68);
        this.panelControl1.TabIndex = 2;
        this.webServerCapabilitiesResultControl1.Appearance.Font = new Font("Segoe UI", 10f);
        this.webServerCapabilitiesResultControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.webServerCapabilitiesResultControl1.Appearance.Options.UseFont = true;
        this.webServerCapabilitiesResultControl1.Appearance.Options.UseForeColor = true;
        this.webServerCapabilitiesResultControl1.AutoScrollPositionX = 0;
        this.webServerCapabilitiesResultControl1.AutoScrollPositionY = 0;
        this.webServerCapabilitiesResultControl1.AutoSize = true;
        this.webServerCapabilitiesResultControl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.webServerCapabilitiesResultControl1.Dock = DockStyle.Fill;
        this.webServerCapabilitiesResultControl1.Location = new Point(16, 16);
        this.webServerCapabilitiesResultControl1.Margin = new Padding(0);
        this.webServerCapabilitiesResultControl1.Name = "webServerCapabilitiesResultControl1";
        this.webServerCapabilitiesResultControl1.Size = new Size(168, 36);
        this.webServerCapabilitiesResultControl1.TabIndex = 0;
        this.formTopHorizontalLine.Dock = DockStyle.Top;
        this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13f);
        this.formTopHorizontalLine.Location = new Point(0, 0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new Size(200, 1);
        this.formTopHorizontalLine.TabIndex = 3;
        this.tablePanel1.Appearance.BackColor = Color.Transparent;
        this.tablePanel1.Appearance.Options.UseBackColor = true;
        this.tablePanel1.AutoSize = false;
        this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[2]
        {
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93f)
        });
        this.tablePanel1.Controls.Add((Control)this.buttonClose);
        this.tablePanel1.Dock = DockStyle.Fill;
        this.tablePanel1.Location = new Point(15, 9);
        this.tablePanel1.Name = "tablePanel1";
        this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[2]
        {
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
        });
        this.tablePanel1.Size = new Size(170, 26);
        this.tablePanel1.TabIndex = 5;
        this.AcceptButton = (IButtonControl)this.buttonClose;
        this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7f, 17f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = (IButtonControl)this.buttonClose;
        this.ClientSize = new Size(200, 113);
        this.Controls.Add((Control)this.panelControl1);
        this.Controls.Add((Control)this.formBottomPanel1);
        this.Controls.Add((Control)this.formTopHorizontalLine);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = nameof (WebServerCapabilitiesResultForm);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Serveranforderungen";
        this.Load += new EventHandler(this.WebServerCapabilitiesResultForm_Load);
        this.formBottomPanel1.ResumeLayout(false);
        this.formBottomPanel1.PerformLayout();
        this.panelControl1.EndInit();
        this.panelControl1.ResumeLayout(false);
        this.panelControl1.PerformLayout();
        this.tablePanel1.EndInit();
        this.tablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
