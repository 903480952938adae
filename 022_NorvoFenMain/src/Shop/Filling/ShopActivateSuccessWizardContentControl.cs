/*
 * Builds a fixed German-language panel with a bold heading and three numbered buttons, and
 * forwards each button click to another part of the application. The constructor builds the layout
 * and wires the click handlers through InitializeComponent. The first two buttons call
 * EditShopController, and the third sends a command key to the MainHost singleton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop;

namespace NorvoFen.Main.Shop.Filling;

public class ShopActivateSuccessWizardContentControl : DevExpressXtraUserControlBase
{
    private IContainer components;
    private MySimpleButton button03;
    private MySimpleButton button02;
    private MyLabelControl myLabelControl3;
    private MySimpleButton button01;
    private MyLabelControl myLabelControl6;
    private MyLabelControl myLabelControl5;
    private MyLabelBoldControl myLabelControl4;
    private MyNormalTablePanel myNormalTablePanel1;

    public ShopActivateSuccessWizardContentControl()
    {
        // Must run first, since it creates every child control that the handlers and Dispose rely
        // on.
        InitializeComponent();
    }

    private void button01_Click(object sender, EventArgs e)
    {
        EditShopController.ShowShopConfiguration(null);
    }

    private void button02_Click(object sender, EventArgs e)
    {
        EditShopController.ShowShopArticles(null, true, null);
    }

    private void button03_Click(object sender, EventArgs e)
    {
        // The command is named only by this string key.
        MainHost.Instance.ExecuteOnlineCommand("activate-onlineshop-after-wizard-read-more", null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Column 0 sizes to the step numbers and column 1 fixes the buttons at 280 pixels. The last
    /// column and the last row take up any extra space, so the buttons keep their width when the
    /// control is resized. The heading spans all three columns.
    /// </summary>
    private void InitializeComponent()
    {
        button03 = new MySimpleButton();
        button02 = new MySimpleButton();
        myLabelControl3 = new MyLabelControl();
        button01 = new MySimpleButton();
        myLabelControl6 = new MyLabelControl();
        myLabelControl5 = new MyLabelControl();
        myLabelControl4 = new MyLabelBoldControl();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // button03
        // 
        button03.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        button03.Appearance.Options.UseFont = true;
        button03.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        button03.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(button03, 1);
        button03.Dock = DockStyle.Fill;
        button03.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        button03.ImeMode = ImeMode.NoControl;
        button03.InternalCaptionOffset = new Point(0, 0);
        button03.InternalImageOffset = new Point(0, 0);
        button03.Location = new Point(17, 101);
        button03.Margin = new Padding(0);
        button03.MinimumSize = new Size(0, 26);
        button03.Name = "button03";
        myNormalTablePanel1.SetRow(button03, 4);
        button03.Size = new Size(280, 26);
        button03.TabIndex = 13;
        button03.Text = "INFOS IM HANDBUCH LESEN";
        button03.WantDrawFocusRectangle = true;
        button03.Click += button03_Click;
        // 
        // button02
        // 
        button02.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        button02.Appearance.Options.UseFont = true;
        button02.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        button02.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(button02, 1);
        button02.Dock = DockStyle.Fill;
        button02.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        button02.ImeMode = ImeMode.NoControl;
        button02.InternalCaptionOffset = new Point(0, 0);
        button02.InternalImageOffset = new Point(0, 0);
        button02.Location = new Point(17, 69);
        button02.Margin = new Padding(0, 0, 0, 6);
        button02.MinimumSize = new Size(0, 26);
        button02.Name = "button02";
        myNormalTablePanel1.SetRow(button02, 3);
        button02.Size = new Size(280, 26);
        button02.TabIndex = 11;
        button02.Text = "ARTIKEL UND KATEGORIEN EINRICHTEN";
        button02.WantDrawFocusRectangle = true;
        button02.Click += button02_Click;
        // 
        // myLabelControl3
        // 
        myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F);
        myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        myLabelControl3.Appearance.Options.UseFont = true;
        myLabelControl3.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(myLabelControl3, 0);
        myLabelControl3.Dock = DockStyle.Left;
        myLabelControl3.IsGrayed = false;
        myLabelControl3.Location = new Point(0, 101);
        myLabelControl3.Margin = new Padding(0, 0, 7, 0);
        myLabelControl3.Name = "myLabelControl3";
        myNormalTablePanel1.SetRow(myLabelControl3, 4);
        myLabelControl3.Size = new Size(10, 26);
        myLabelControl3.TabIndex = 12;
        myLabelControl3.Text = "3.";
        // 
        // button01
        // 
        button01.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        button01.Appearance.Options.UseFont = true;
        button01.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        button01.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(button01, 1);
        button01.Dock = DockStyle.Fill;
        button01.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        button01.ImeMode = ImeMode.NoControl;
        button01.InternalCaptionOffset = new Point(0, 0);
        button01.InternalImageOffset = new Point(0, 0);
        button01.Location = new Point(17, 37);
        button01.Margin = new Padding(0, 0, 0, 6);
        button01.MinimumSize = new Size(0, 26);
        button01.Name = "button01";
        myNormalTablePanel1.SetRow(button01, 2);
        button01.Size = new Size(280, 26);
        button01.TabIndex = 9;
        button01.Text = "SHOP KONFIGURIEREN";
        button01.WantDrawFocusRectangle = true;
        button01.Click += button01_Click;
        // 
        // myLabelControl6
        // 
        myLabelControl6.Appearance.Font = new Font("Segoe UI", 10F);
        myLabelControl6.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        myLabelControl6.Appearance.Options.UseFont = true;
        myLabelControl6.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(myLabelControl6, 0);
        myLabelControl6.Dock = DockStyle.Left;
        myLabelControl6.IsGrayed = false;
        myLabelControl6.Location = new Point(0, 69);
        myLabelControl6.Margin = new Padding(0, 0, 7, 6);
        myLabelControl6.Name = "myLabelControl6";
        myNormalTablePanel1.SetRow(myLabelControl6, 3);
        myLabelControl6.Size = new Size(10, 26);
        myLabelControl6.TabIndex = 10;
        myLabelControl6.Text = "2.";
        // 
        // myLabelControl5
        // 
        myLabelControl5.Appearance.Font = new Font("Segoe UI", 10F);
        myLabelControl5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        myLabelControl5.Appearance.Options.UseFont = true;
        myLabelControl5.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(myLabelControl5, 0);
        myLabelControl5.Dock = DockStyle.Left;
        myLabelControl5.IsGrayed = false;
        myLabelControl5.Location = new Point(0, 37);
        myLabelControl5.Margin = new Padding(0, 0, 7, 6);
        myLabelControl5.Name = "myLabelControl5";
        myNormalTablePanel1.SetRow(myLabelControl5, 2);
        myLabelControl5.Size = new Size(10, 26);
        myLabelControl5.TabIndex = 8;
        myLabelControl5.Text = "1.";
        // 
        // myLabelControl4
        // 
        myLabelControl4.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
        myLabelControl4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        myLabelControl4.Appearance.Options.UseFont = true;
        myLabelControl4.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(myLabelControl4, 0);
        myNormalTablePanel1.SetColumnSpan(myLabelControl4, 3);
        myLabelControl4.IsGrayed = false;
        myLabelControl4.Location = new Point(0, 0);
        myLabelControl4.Margin = new Padding(0);
        myLabelControl4.Name = "myLabelControl4";
        myNormalTablePanel1.SetRow(myLabelControl4, 0);
        myLabelControl4.Size = new Size(104, 17);
        myLabelControl4.TabIndex = 7;
        myLabelControl4.Text = "Nächste Schritte:";
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 280F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
        });
        myNormalTablePanel1.Controls.Add(myLabelControl4);
        myNormalTablePanel1.Controls.Add(button03);
        myNormalTablePanel1.Controls.Add(myLabelControl5);
        myNormalTablePanel1.Controls.Add(button02);
        myNormalTablePanel1.Controls.Add(myLabelControl6);
        myNormalTablePanel1.Controls.Add(button01);
        myNormalTablePanel1.Controls.Add(myLabelControl3);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 33F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 33F),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        });
        myNormalTablePanel1.Size = new Size(288, 145);
        myNormalTablePanel1.TabIndex = 14;
        // 
        // ShopActivateSuccessWizardContentControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F);
        Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Name = "ShopActivateSuccessWizardContentControl";
        Size = new Size(288, 145);
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
    }
}
