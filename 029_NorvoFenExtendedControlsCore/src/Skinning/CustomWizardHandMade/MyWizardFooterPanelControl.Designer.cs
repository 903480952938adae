using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

partial class MyWizardFooterPanelControl
{
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(MyWizardFooterPanelControl));
        bottomPanel = new FormBottomPanel();
        tablePanel1 = new MyFooterTablePanel();
        buttonPrevious = new MyWizardFooterPanelSimpleButton();
        buttonCancel = new MyWizardFooterPanelSimpleButton();
        buttonNext = new MyWizardFooterPanelSimpleButton();
        buttonFinish = new MyWizardFooterPanelSimpleButton();
        bottomPanel.SuspendLayout();
        ((ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // bottomPanel
        // 
        bottomPanel.AutoSize = true;
        bottomPanel.Controls.Add(tablePanel1);
        bottomPanel.Dock = DockStyle.Fill;
        bottomPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        bottomPanel.Location = new Point(0, 0);
        bottomPanel.Margin = new Padding(0);
        bottomPanel.Name = "bottomPanel";
        bottomPanel.Size = new Size(432, 44);
        bottomPanel.TabIndex = 0;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = true;
        tablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new(TablePanelEntityStyle.Relative, 100F),
            new(TablePanelEntityStyle.Absolute, 98F),
            new(TablePanelEntityStyle.Absolute, 98F),
            new(TablePanelEntityStyle.Absolute, 98F),
            new(TablePanelEntityStyle.Absolute, 98F)
        });
        tablePanel1.Controls.Add(buttonPrevious);
        tablePanel1.Controls.Add(buttonCancel);
        tablePanel1.Controls.Add(buttonNext);
        tablePanel1.Controls.Add(buttonFinish);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new(TablePanelEntityStyle.Absolute, 26F),
            new(TablePanelEntityStyle.Relative, 100F)
        });
        tablePanel1.Size = new Size(402, 26);
        tablePanel1.TabIndex = 5;
        // 
        // buttonPrevious
        // 
        buttonPrevious.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonPrevious.Appearance.Options.UseFont = true;
        buttonPrevious.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonPrevious.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonPrevious, 1);
        buttonPrevious.Dock = DockStyle.Top;
        buttonPrevious.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonPrevious.ImageOptions.Location = ImageLocation.MiddleLeft;
        buttonPrevious.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonPrevious.ImageOptions.SvgImage");
        buttonPrevious.InternalCaptionOffset = new Point(0, 0);
        buttonPrevious.InternalImageOffset = new Point(8, 0);
        buttonPrevious.Location = new Point(15, 0);
        buttonPrevious.Margin = new Padding(5, 0, 0, 0);
        buttonPrevious.MinimumSize = new Size(93, 26);
        buttonPrevious.Name = "buttonPrevious";
        tablePanel1.SetRow(buttonPrevious, 0);
        buttonPrevious.Size = new Size(93, 26);
        buttonPrevious.TabIndex = 3;
        buttonPrevious.Text = "ZURÜCK";
        buttonPrevious.WantDrawFocusRectangle = true;
        // 
        // buttonCancel
        // 
        buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonCancel.Appearance.Options.UseFont = true;
        buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonCancel, 4);
        buttonCancel.Dock = DockStyle.Top;
        buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonCancel.InternalCaptionOffset = new Point(0, 0);
        buttonCancel.InternalImageOffset = new Point(0, 0);
        buttonCancel.Location = new Point(309, 0);
        buttonCancel.Margin = new Padding(5, 0, 0, 0);
        buttonCancel.MinimumSize = new Size(93, 26);
        buttonCancel.Name = "buttonCancel";
        tablePanel1.SetRow(buttonCancel, 0);
        buttonCancel.Size = new Size(93, 26);
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "ABBRECHEN";
        buttonCancel.WantDrawFocusRectangle = true;
        // 
        // buttonNext
        // 
        buttonNext.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonNext.Appearance.Options.UseFont = true;
        buttonNext.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonNext.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonNext, 2);
        buttonNext.Dock = DockStyle.Fill;
        buttonNext.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonNext.ImageOptions.Location = ImageLocation.MiddleRight;
        buttonNext.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonNext.ImageOptions.SvgImage");
        buttonNext.InternalCaptionOffset = new Point(0, 0);
        buttonNext.InternalImageOffset = new Point(-8, 0);
        buttonNext.Location = new Point(113, 0);
        buttonNext.Margin = new Padding(5, 0, 0, 0);
        buttonNext.MinimumSize = new Size(93, 26);
        buttonNext.Name = "buttonNext";
        tablePanel1.SetRow(buttonNext, 0);
        buttonNext.Size = new Size(93, 26);
        buttonNext.TabIndex = 0;
        buttonNext.Text = "WEITER";
        buttonNext.WantDrawFocusRectangle = true;
        // 
        // buttonFinish
        // 
        buttonFinish.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        buttonFinish.Appearance.Options.UseFont = true;
        buttonFinish.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonFinish.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonFinish, 3);
        buttonFinish.Dock = DockStyle.Fill;
        buttonFinish.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        buttonFinish.InternalCaptionOffset = new Point(0, 0);
        buttonFinish.InternalImageOffset = new Point(0, 0);
        buttonFinish.Location = new Point(211, 0);
        buttonFinish.Margin = new Padding(5, 0, 0, 0);
        buttonFinish.MinimumSize = new Size(93, 26);
        buttonFinish.Name = "buttonFinish";
        tablePanel1.SetRow(buttonFinish, 0);
        buttonFinish.Size = new Size(93, 26);
        buttonFinish.TabIndex = 1;
        buttonFinish.Text = "FERTIG";
        buttonFinish.WantDrawFocusRectangle = true;
        // 
        // MyWizardFooterPanelControl
        // 
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        Controls.Add(bottomPanel);
        Margin = new Padding(0);
        Name = "MyWizardFooterPanelControl";
        Size = new Size(432, 44);
        bottomPanel.ResumeLayout(false);
        bottomPanel.PerformLayout();
        ((ISupportInitialize)tablePanel1).EndInit();
        tablePanel1.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    private FormBottomPanel bottomPanel;
    private MyWizardFooterPanelSimpleButton buttonNext;
    private MyWizardFooterPanelSimpleButton buttonPrevious;
    private MyWizardFooterPanelSimpleButton buttonCancel;
    private MyWizardFooterPanelSimpleButton buttonFinish;
    private MyFooterTablePanel tablePanel1;
}
