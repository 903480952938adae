/*
 * A user control that centres one skinned add button in a three-by-three table panel and re-raises
 * the button's click as AddButtonClick. Outside design mode the constructor applies a skin font
 * and text colour. The Font, ForeColor and BackColor overrides ignore assigned values and always
 * return values taken from the skin. SetEnabled and SetVisible change only the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;

using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

using MyColors = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTreeFooter;

public class MyMainFormTreeFooterControl
    : UserControl
{
    private IContainer components;
    private MyMainFormTreeFooterButton myMainFormTreeFooterButton1;
    private MyNormalTablePanel myNormalTablePanel2;

    /// <summary>
    /// The event is raised with this control as the sender, not the button, and with empty
    /// arguments.
    /// </summary>
    public event EventHandler AddButtonClick;


    public MyMainFormTreeFooterControl()
    {
        InitializeComponent();

        // In design mode the constructor stops after InitializeComponent, so the skin font and
        // colour are not applied here.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        base.Font = MyColors.Instance.Common.HeaderBoxFont;
        base.ForeColor = MyColors.Instance.CurrentSkin.MainFormTabsAppearanceInfos.MainFormHeaderBoxTextColor;
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Font Font
    {
        // The getter never reads base.Font, and the setter discards the assigned value in favour
        // of the skin font.
        get => MyColors.Instance.Common.DialogButtonFont;
        set => base.Font = MyColors.Instance.Common.DialogButtonFont;
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Color ForeColor
    {
        // Assigning any colour stores the skin colour instead, so the text colour cannot be
        // overridden from outside.
        get => MyColors.Instance.CurrentSkin.MainFormTabsAppearanceInfos.MainFormHeaderBoxTextColor;
        set => base.ForeColor = MyColors.Instance.CurrentSkin.MainFormTabsAppearanceInfos.MainFormHeaderBoxTextColor;
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Color BackColor
    {
        get => MyColors.Instance.CurrentSkin.MainFormTabsAppearanceInfos.BackgroundColor;
        set => base.BackColor = MyColors.Instance.CurrentSkin.MainFormTabsAppearanceInfos.BackgroundColor;
    }


    public void SetEnabled(bool enabled)
    {
        myMainFormTreeFooterButton1.Enabled = enabled;
    }

    public void SetVisible(bool visible)
    {
        myMainFormTreeFooterButton1.Visible = visible;
    }

    private void myMainFormTreeFooterButton1_Click(object sender, EventArgs e)
    {
        // If no handler is subscribed, the click is ignored.
        AddButtonClick?.Invoke(this, EventArgs.Empty);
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
    /// The relative columns and rows of 50 share the space left around the fixed 189×42 centre
    /// cell, where the button sits at column 1, row 1. With the default size of 200×58 that leaves
    /// 11 px across and 16 px down, giving about 5.5 px on each side and 8 px above and below,
    /// which matches the button's location of (6, 8).
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(MyMainFormTreeFooterControl));
        myMainFormTreeFooterButton1 = new MyMainFormTreeFooterButton();
        myNormalTablePanel2 = new MyNormalTablePanel();
        ((ISupportInitialize)myNormalTablePanel2).BeginInit();
        myNormalTablePanel2.SuspendLayout();
        SuspendLayout();
        // 
        // myMainFormTreeFooterButton1
        // 
        myMainFormTreeFooterButton1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
        myMainFormTreeFooterButton1.Appearance.Options.UseFont = true;
        myNormalTablePanel2.SetColumn(myMainFormTreeFooterButton1, 1);
        myMainFormTreeFooterButton1.Dock = System.Windows.Forms.DockStyle.Fill;
        myMainFormTreeFooterButton1.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        myMainFormTreeFooterButton1.ImageOptions.SvgImage = (SvgImage)resources.GetObject("myMainFormTreeFooterButton1.ImageOptions.SvgImage");
        myMainFormTreeFooterButton1.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        myMainFormTreeFooterButton1.InternalImageOffset = new System.Drawing.Point(0, 0);
        myMainFormTreeFooterButton1.Location = new System.Drawing.Point(6, 8);
        myMainFormTreeFooterButton1.Margin = new System.Windows.Forms.Padding(0);
        myMainFormTreeFooterButton1.MinimumSize = new System.Drawing.Size(189, 42);
        myMainFormTreeFooterButton1.Name = "myMainFormTreeFooterButton1";
        myNormalTablePanel2.SetRow(myMainFormTreeFooterButton1, 1);
        myMainFormTreeFooterButton1.Size = new System.Drawing.Size(189, 42);
        myMainFormTreeFooterButton1.TabIndex = 0;
        myMainFormTreeFooterButton1.Text = "NEUE SEITE EINFÜGEN";
        myMainFormTreeFooterButton1.WantDrawFocusRectangle = false;
        myMainFormTreeFooterButton1.Click += new System.EventHandler(myMainFormTreeFooterButton1_Click);
        // 
        // myNormalTablePanel2
        // 
        myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        myNormalTablePanel2.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 50F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 189F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 50F)
        });
        myNormalTablePanel2.Controls.Add(myMainFormTreeFooterButton1);
        myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
        myNormalTablePanel2.Name = "myNormalTablePanel2";
        myNormalTablePanel2.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.Relative, 50F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 42F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 50F)
        });
        myNormalTablePanel2.Size = new System.Drawing.Size(200, 58);
        myNormalTablePanel2.TabIndex = 14;
        // 
        // MyMainFormTreeFooterControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(myNormalTablePanel2);
        Margin = new System.Windows.Forms.Padding(0);
        MinimumSize = new System.Drawing.Size(200, 58);
        Name = "MyMainFormTreeFooterControl";
        Size = new System.Drawing.Size(200, 58);
        ((ISupportInitialize)myNormalTablePanel2).EndInit();
        myNormalTablePanel2.ResumeLayout(false);
        ResumeLayout(false);
    }
}
