/*
 * A fixed-size dialog that edits a ShopDiscountModel by passing all field work to one embedded
 * edit control. Initialize hands the model to that control, and the Load handler then fills its
 * lists and copies the model into it. Each lifecycle step (fill lists, item to controls, controls
 * to item) runs the base step first and then the control's step. The OK button is enabled only
 * while the control reports that it can store, and this is rechecked whenever the control raises
 * NeedUpdateUI.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.Discounts;

public class ShopDiscountEditForm : DevExpressXtraFormBase
{
    private global::NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopDiscountModel _model;

    private System.ComponentModel.IContainer components;
    private FormBottomPanel formBottomPanel1;
    private MySimpleButton CmdCancel;
    private MySimpleButton CmdOK;
    private MyPanelControl panel1;
    private ShopDiscountCoreEditControl editControl;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel1;

    public ShopDiscountEditForm()
    {
        InitializeComponent();
    }

    public void Initialize(ShopDiscountModel model)
    {
        _model = model;
        editControl.Initialize(model);
    }

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        editControl.InitiallyFillLists();

        // The control reports a gap, which is unused vertical space. The window shrinks by that
        // amount; for example, a gap of 40 makes the form 40 pixels shorter.
        var gap = editControl.GetGap();

        Height -= gap;
    }

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();
        editControl.FillItemToControls();
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        editControl.FillControlsToItem();
    }

    public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        // Nothing is refreshed, including the OK state, unless the information allows an update
        // for this form's controller.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            CmdOK.Enabled = editControl.CanStore;
        }
    }

    private async void ShopDiscountEditForm_Load(object sender, EventArgs e)
    {
        try
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();

                // The form is centered a second time because filling the lists changed its height.
                CenterToParent();

                PerformUpdateUI(null);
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
            // The OK button carries DialogResult.OK, so the form's result is already OK here.
            // Clearing it keeps the dialog open while the controls are written back, and it is
            // restored only on success.
            var before = DialogResult;
            DialogResult = DialogResult.None;

            try
            {
                await FillControlsToItem();

                DialogResult = before;
            }
            catch (ValidationException)
            {
                // After a validation failure or any other exception, the result stays None, so the
                // dialog remains open and the error is reported.
                DialogResult = DialogResult.None;
                throw;
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void editControl_NeedUpdateUI(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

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
        formBottomPanel1 = new FormBottomPanel();
        tablePanel1 = new MyFooterTablePanel();
        CmdOK = new MySimpleButton();
        CmdCancel = new MySimpleButton();
        panel1 = new MyPanelControl();
        editControl = new ShopDiscountCoreEditControl();
        formTopHorizontalLine = new FormTopHorizontalLine();
        formBottomPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panel1).BeginInit();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formBottomPanel1.Location = new Point(0, 582);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(578, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
        });
        tablePanel1.Controls.Add(CmdOK);
        tablePanel1.Controls.Add(CmdCancel);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
        });
        tablePanel1.Size = new Size(548, 26);
        tablePanel1.TabIndex = 0;
        // 
        // CmdOK
        // 
        CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        CmdOK.Appearance.Options.UseFont = true;
        CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        CmdOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(CmdOK, 1);
        CmdOK.DialogResult = DialogResult.OK;
        CmdOK.Dock = DockStyle.Fill;
        CmdOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        CmdOK.ImeMode = ImeMode.NoControl;
        CmdOK.InternalCaptionOffset = new Point(0, 0);
        CmdOK.InternalImageOffset = new Point(0, 0);
        CmdOK.Location = new Point(357, 0);
        CmdOK.Margin = new Padding(0, 0, 5, 0);
        CmdOK.Name = "CmdOK";
        tablePanel1.SetRow(CmdOK, 0);
        CmdOK.Size = new Size(93, 26);
        CmdOK.TabIndex = 0;
        CmdOK.Text = "OK";
        CmdOK.WantDrawFocusRectangle = true;
        CmdOK.Click += buttonOK_Click;
        // 
        // CmdCancel
        // 
        CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        CmdCancel.Appearance.Options.UseFont = true;
        CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(CmdCancel, 2);
        CmdCancel.DialogResult = DialogResult.Cancel;
        CmdCancel.Dock = DockStyle.Fill;
        CmdCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        CmdCancel.ImeMode = ImeMode.NoControl;
        CmdCancel.InternalCaptionOffset = new Point(0, 0);
        CmdCancel.InternalImageOffset = new Point(0, 0);
        CmdCancel.Location = new Point(455, 0);
        CmdCancel.Margin = new Padding(0);
        CmdCancel.Name = "CmdCancel";
        tablePanel1.SetRow(CmdCancel, 0);
        CmdCancel.Size = new Size(93, 26);
        CmdCancel.TabIndex = 1;
        CmdCancel.Text = "ABBRECHEN";
        CmdCancel.WantDrawFocusRectangle = true;
        // 
        // panel1
        // 
        panel1.Appearance.BackColor = Color.Transparent;
        panel1.Appearance.Options.UseBackColor = true;
        panel1.BorderStyle = BorderStyles.NoBorder;
        panel1.Controls.Add(editControl);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new Point(0, 1);
        panel1.Name = "panel1";
        panel1.Size = new Size(578, 581);
        panel1.TabIndex = 0;
        // 
        // editControl
        // 
        editControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        editControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        editControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        editControl.Appearance.Options.UseBackColor = true;
        editControl.Appearance.Options.UseFont = true;
        editControl.Appearance.Options.UseForeColor = true;
        editControl.AutoScrollPositionX = 0;
        editControl.AutoScrollPositionY = 0;
        editControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        editControl.Dock = DockStyle.Fill;
        editControl.Location = new Point(0, 0);
        editControl.Margin = new Padding(0);
        editControl.Name = "editControl";
        editControl.Padding = new Padding(24);
        editControl.Size = new Size(578, 581);
        editControl.TabIndex = 0;
        editControl.NeedUpdateUI += editControl_NeedUpdateUI;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(578, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // ShopDiscountEditForm
        // 
        AcceptButton = CmdOK;
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = CmdCancel;
        ClientSize = new Size(578, 626);
        Controls.Add(panel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ShopDiscountEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Gutschein";
        Load += ShopDiscountEditForm_Load;
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
        tablePanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panel1).EndInit();
        panel1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
