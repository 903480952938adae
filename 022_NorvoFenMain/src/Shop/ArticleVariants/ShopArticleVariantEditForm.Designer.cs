using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.ArticleVariants;

public class ShopArticleVariantEditForm : DevExpressXtraFormBase
{
    public ShopArticleVariantEditForm()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            optionsControl.AutoSize = false;
        }
    }

    private ShopArticleVariantModel? _model;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private IContainer? components;
    private FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
    private MyPanelControl panel1;
    private ArticleVariantCoreEditControl editControl;
    private ShopArticleOptionsForVariantEditControl optionsControl;
    private NorvoFen.Main.Shop.Helper.ShopLimitedInfoControl shopLimitedInfoControl1;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel1;

    public void Initialize(ShopArticleVariantModel model)
    {
        _model = model;

        editControl.Initialize(model);

        optionsControl.Initialize(model);

        int count = optionsControl.GetVariantCount();

        if (count <= 0)
        {
            optionsControl.Visible = false;
            editControl.HideTopLine();
        }

        if (editControl.ImageControlHeight <
            HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 24f, 0))
        {
            var screenDimension = Screen.FromControl(this).WorkingArea.Height;

            var imageHeightDiff =
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 96, 0f) - editControl.ImageControlHeight;

            var newHeight = Height + imageHeightDiff;

            Height = Math.Min(newHeight, screenDimension);
        }
    }

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        optionsControl.InitiallyFillLists();

        editControl.InitiallyFillLists();
    }

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();

        optionsControl.FillItemToControls();

        editControl.FillItemToControls();
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();

        optionsControl.FillControlsToItem();

        editControl.FillControlsToItem();
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            CmdOK.Enabled = optionsControl.CanStore && editControl.CanStore;
        }
    }

    private async void ShopArticleVariantEditForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                var gapOptions = optionsControl.GetGap();
                optionsControl.Height -= gapOptions;
                Height -= gapOptions;

                var gapTextAreaControls = editControl.GetGap();
                Height -= gapTextAreaControls;

                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI();
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            var savedResult = DialogResult;
            DialogResult = DialogResult.None;

            try
            {
                await FillControlsToItem();

                DialogResult = savedResult;
            }
            catch (ValidationException)
            {
                DialogResult = DialogResult.None;

                throw;
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void optionsControl_NeedUpdateUI(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    private void editControl_NeedUpdateUI(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    private void InitializeComponent()
    {
        formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        panel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
        editControl = new NorvoFen.Main.Shop.ArticleVariants.ArticleVariantCoreEditControl();
        optionsControl = new NorvoFen.Main.Shop.ArticleVariants.ShopArticleOptionsForVariantEditControl();
        shopLimitedInfoControl1 = new NorvoFen.Main.Shop.Helper.ShopLimitedInfoControl();
        formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        formBottomPanel1.SuspendLayout();
        tablePanel1.BeginInit();
        tablePanel1.SuspendLayout();
        panel1.BeginInit();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formBottomPanel1.Location = new System.Drawing.Point(0, 624);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new System.Drawing.Size(590, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
        tablePanel1.Controls.Add(CmdOK);
        tablePanel1.Controls.Add(CmdCancel);
        tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tablePanel1.Location = new System.Drawing.Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        tablePanel1.Size = new System.Drawing.Size(560, 26);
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
        CmdOK.Location = new System.Drawing.Point(369, 0);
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
        CmdCancel.Location = new System.Drawing.Point(467, 0);
        CmdCancel.Margin = new System.Windows.Forms.Padding(0);
        CmdCancel.Name = "CmdCancel";
        tablePanel1.SetRow(CmdCancel, 0);
        CmdCancel.Size = new System.Drawing.Size(93, 26);
        CmdCancel.TabIndex = 1;
        CmdCancel.Text = "ABBRECHEN";
        CmdCancel.WantDrawFocusRectangle = true;
        // 
        // panel1
        // 
        panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        panel1.Appearance.Options.UseBackColor = true;
        panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panel1.Controls.Add(editControl);
        panel1.Controls.Add(optionsControl);
        panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(0, 34);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(590, 590);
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
        editControl.Dock = System.Windows.Forms.DockStyle.Fill;
        editControl.LatestCalculationResult = null;
        editControl.Location = new System.Drawing.Point(0, 48);
        editControl.Margin = new System.Windows.Forms.Padding(0);
        editControl.Name = "editControl";
        editControl.Padding = new System.Windows.Forms.Padding(24, 0, 24, 24);
        editControl.Size = new System.Drawing.Size(590, 542);
        editControl.TabIndex = 1;
        editControl.NeedUpdateUI += editControl_NeedUpdateUI;
        // 
        // optionsControl
        // 
        optionsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        optionsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        optionsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        optionsControl.Appearance.Options.UseBackColor = true;
        optionsControl.Appearance.Options.UseFont = true;
        optionsControl.Appearance.Options.UseForeColor = true;
        optionsControl.AutoScrollPositionX = 0;
        optionsControl.AutoScrollPositionY = 0;
        optionsControl.Dock = System.Windows.Forms.DockStyle.Top;
        optionsControl.Location = new System.Drawing.Point(0, 0);
        optionsControl.Margin = new System.Windows.Forms.Padding(0);
        optionsControl.Name = "optionsControl";
        optionsControl.Padding = new System.Windows.Forms.Padding(24, 24, 24, 24);
        optionsControl.Size = new System.Drawing.Size(590, 48);
        optionsControl.TabIndex = 0;
        optionsControl.NeedUpdateUI += optionsControl_NeedUpdateUI;
        // 
        // shopLimitedInfoControl1
        // 
        shopLimitedInfoControl1.BackColor = System.Drawing.Color.White;
        shopLimitedInfoControl1.Cursor = System.Windows.Forms.Cursors.Hand;
        shopLimitedInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
        shopLimitedInfoControl1.Location = new System.Drawing.Point(0, 1);
        shopLimitedInfoControl1.Name = "shopLimitedInfoControl1";
        shopLimitedInfoControl1.Size = new System.Drawing.Size(590, 33);
        shopLimitedInfoControl1.TabIndex = 2;
        shopLimitedInfoControl1.TabStop = false;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new System.Drawing.Size(590, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // ShopArticleVariantEditForm
        // 
        AcceptButton = CmdOK;
        Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = CmdCancel;
        ClientSize = new System.Drawing.Size(590, 668);
        Controls.Add(panel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(shopLimitedInfoControl1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ShopArticleVariantEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Variante";
        Load += ShopArticleVariantEditForm_Load;
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        tablePanel1.EndInit();
        tablePanel1.ResumeLayout(false);
        panel1.EndInit();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ResumeLayout(false);
    }
}
