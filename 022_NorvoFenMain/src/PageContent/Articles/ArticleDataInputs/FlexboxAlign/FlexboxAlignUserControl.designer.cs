using System.Windows.Forms;
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FlexboxAlign;

partial class FlexboxAlignUserControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlexboxAlignUserControl));
        this.alignCenterButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
        this.alignStretchButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
        this.alignFlexEndButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
        this.alignFlexStartButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
        this.bottomDeleteHoverButtonControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // alignCenterButton
        // 
        this.alignCenterButton.AllowAllUnchecked = true;
        this.alignCenterButton.AllowFocus = false;
        this.alignCenterButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.alignCenterButton.Appearance.Options.UseFont = true;
        this.myNormalTablePanel1.SetColumn(this.alignCenterButton, 1);
        this.alignCenterButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.alignCenterButton.GroupIndex = 1;
        this.alignCenterButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.alignCenterButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.alignCenterButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("alignCenterButton.ImageOptions.SvgImage")));
        this.alignCenterButton.Location = new System.Drawing.Point(31, 0);
        this.alignCenterButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        this.alignCenterButton.Name = "alignCenterButton";
        this.myNormalTablePanel1.SetRow(this.alignCenterButton, 0);
        this.alignCenterButton.Size = new System.Drawing.Size(27, 22);
        this.alignCenterButton.TabIndex = 1;
        this.alignCenterButton.TabStop = false;
        this.alignCenterButton.ToolTip = "Vertikal zentriert";
        this.alignCenterButton.WantDrawFocusRectangle = false;
        this.alignCenterButton.CheckedChanged += new System.EventHandler(this.alignFlexStartButton_CheckedChanged);
        // 
        // alignStretchButton
        // 
        this.alignStretchButton.AllowAllUnchecked = true;
        this.alignStretchButton.AllowFocus = false;
        this.alignStretchButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.alignStretchButton.Appearance.Options.UseFont = true;
        this.myNormalTablePanel1.SetColumn(this.alignStretchButton, 3);
        this.alignStretchButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.alignStretchButton.GroupIndex = 1;
        this.alignStretchButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.alignStretchButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.alignStretchButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("alignStretchButton.ImageOptions.SvgImage")));
        this.alignStretchButton.Location = new System.Drawing.Point(93, 0);
        this.alignStretchButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        this.alignStretchButton.Name = "alignStretchButton";
        this.myNormalTablePanel1.SetRow(this.alignStretchButton, 0);
        this.alignStretchButton.Size = new System.Drawing.Size(27, 22);
        this.alignStretchButton.TabIndex = 3;
        this.alignStretchButton.TabStop = false;
        this.alignStretchButton.ToolTip = "Gleiche Höhe";
        this.alignStretchButton.WantDrawFocusRectangle = false;
        this.alignStretchButton.CheckedChanged += new System.EventHandler(this.alignFlexStartButton_CheckedChanged);
        // 
        // alignFlexEndButton
        // 
        this.alignFlexEndButton.AllowAllUnchecked = true;
        this.alignFlexEndButton.AllowFocus = false;
        this.alignFlexEndButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.alignFlexEndButton.Appearance.Options.UseFont = true;
        this.myNormalTablePanel1.SetColumn(this.alignFlexEndButton, 2);
        this.alignFlexEndButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.alignFlexEndButton.GroupIndex = 1;
        this.alignFlexEndButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.alignFlexEndButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.alignFlexEndButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("alignFlexEndButton.ImageOptions.SvgImage")));
        this.alignFlexEndButton.Location = new System.Drawing.Point(62, 0);
        this.alignFlexEndButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        this.alignFlexEndButton.Name = "alignFlexEndButton";
        this.myNormalTablePanel1.SetRow(this.alignFlexEndButton, 0);
        this.alignFlexEndButton.Size = new System.Drawing.Size(27, 22);
        this.alignFlexEndButton.TabIndex = 2;
        this.alignFlexEndButton.TabStop = false;
        this.alignFlexEndButton.ToolTip = "Unten";
        this.alignFlexEndButton.WantDrawFocusRectangle = false;
        this.alignFlexEndButton.CheckedChanged += new System.EventHandler(this.alignFlexStartButton_CheckedChanged);
        // 
        // alignFlexStartButton
        // 
        this.alignFlexStartButton.AllowAllUnchecked = true;
        this.alignFlexStartButton.AllowFocus = false;
        this.alignFlexStartButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.alignFlexStartButton.Appearance.Options.UseFont = true;
        this.myNormalTablePanel1.SetColumn(this.alignFlexStartButton, 0);
        this.alignFlexStartButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.alignFlexStartButton.GroupIndex = 1;
        this.alignFlexStartButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.alignFlexStartButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.alignFlexStartButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("alignFlexStartButton.ImageOptions.SvgImage")));
        this.alignFlexStartButton.Location = new System.Drawing.Point(0, 0);
        this.alignFlexStartButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        this.alignFlexStartButton.Name = "alignFlexStartButton";
        this.myNormalTablePanel1.SetRow(this.alignFlexStartButton, 0);
        this.alignFlexStartButton.Size = new System.Drawing.Size(27, 22);
        this.alignFlexStartButton.TabIndex = 0;
        this.alignFlexStartButton.TabStop = false;
        this.alignFlexStartButton.ToolTip = "Oben";
        this.alignFlexStartButton.WantDrawFocusRectangle = false;
        this.alignFlexStartButton.CheckedChanged += new System.EventHandler(this.alignFlexStartButton_CheckedChanged);
        // 
        // bottomDeleteHoverButtonControl
        // 
        this.bottomDeleteHoverButtonControl.BackColor = System.Drawing.Color.Transparent;
        this.bottomDeleteHoverButtonControl.Cursor = System.Windows.Forms.Cursors.Hand;
        this.bottomDeleteHoverButtonControl.Location = new System.Drawing.Point(99, 4);
        this.bottomDeleteHoverButtonControl.Name = "bottomDeleteHoverButtonControl";
        this.bottomDeleteHoverButtonControl.Size = new System.Drawing.Size(16, 16);
        this.bottomDeleteHoverButtonControl.TabIndex = 8;
        this.bottomDeleteHoverButtonControl.TabStop = false;
        this.bottomDeleteHoverButtonControl.ToolTipText = "Vorgabewert";
        this.bottomDeleteHoverButtonControl.DeleteClick += new System.EventHandler(this.bottomDeleteHoverButtonControl_DeleteClick);
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.alignFlexStartButton);
        this.myNormalTablePanel1.Controls.Add(this.alignCenterButton);
        this.myNormalTablePanel1.Controls.Add(this.alignStretchButton);
        this.myNormalTablePanel1.Controls.Add(this.alignFlexEndButton);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(118, 23);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // FlexboxAlignUserControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Controls.Add(this.bottomDeleteHoverButtonControl);
        this.Name = "FlexboxAlignUserControl";
        this.Size = new System.Drawing.Size(118, 23);
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignCenterButton;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignStretchButton;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignFlexEndButton;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton alignFlexStartButton;
    private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.DeleteHoverButtonControl bottomDeleteHoverButtonControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
