/*
 * Edits a credit card payment method through a single core edit control, calling each base
 * lifecycle step first and then the control's matching step. On load the form fills lists, copies
 * the model into the controls and refreshes the UI. OK copies the controls back into the model,
 * and the dialog closes only if that copy succeeds. The edit control's NeedUpdateUI event triggers
 * a refresh, which enables OK according to the control's CanStore.
 */
namespace NorvoFen.Main.Shop.PaymentMethods.ViaCreditCardStripe;

using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Base;
using ExtendedControls.Core;
using RuntimeBusinessLogic.Shop.Models.Primary;
using RuntimeBase.App;
using AppHost;
using Tools;
using ExtendedControls.Core.General.UIUpdating;

public class ShopPaymentMethodViaCreditCardStripeEditForm : PaymentMethodEditFormBase {
    private System.ComponentModel.IContainer components;
    private ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panel1;
    private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
    private ShopPaymentMethodViaCreditCardStripeCoreEditControl editControl;
    private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

    public ShopPaymentMethodViaCreditCardStripeEditForm() {
        InitializeComponent();
    }

    /// <summary>
    /// Base Initialize calls this after setting Model, so the edit control has the model before
    /// Load fills it.
    /// </summary>
    public override void DoInitialize() {
        editControl.Initialize(Model);
    }

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        editControl.InitiallyFillLists();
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

    public override void DoUpdateUI(UpdateUIInformation information) {
        if (information.CanDoUpdateUI(UuiController)) {
            base.DoUpdateUI(information);
            // OK can only be pressed while the edit control reports that its data can be stored.
            CmdOK.Enabled = editControl.CanStore;
        }
    }

    /// <summary>
    /// Does nothing in design mode. Errors go to MainHost, because an async void handler cannot
    /// pass them to a caller.
    /// </summary>
    private async void ShopPaymentMethodEditForm_Load(object sender, EventArgs e) {
        try {
            if (!DesignModeHelper.IsDesignMode) {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI();
            }
        }
        catch (Exception exception) {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e) {
        try {
            // CmdOK's DialogResult of OK is already on the form here. It is saved and cleared so
            // the form stays open during the await, then restored only after FillControlsToItem
            // succeeds.
            var dlgeResult = DialogResult;
            DialogResult = DialogResult.None;
            try {
                await FillControlsToItem();
                DialogResult = dlgeResult;
            }
            catch (ValidationException) {
                // A validation failure keeps the dialog open, and the rethrow lets the outer catch
                // report it.
                DialogResult = DialogResult.None;
                throw;
            }
        }
        catch (Exception exception) {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    private void legalEntityControl_NeedUpdateUI(object sender, EventArgs e) {
        PerformUpdateUI();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The edit control fills the panel. In the bottom table, the relative first column pushes OK
    /// (column 1) and Cancel (column 2) to the right. Enter and Escape map to these buttons.
    /// </summary>
    private void InitializeComponent() {
        panel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
        editControl = new ShopPaymentMethodViaCreditCardStripeCoreEditControl();
        formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        CmdOK = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        CmdCancel = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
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
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(0, 1);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(462, 326);
        panel1.TabIndex = 0;
        // 
        // editControl
        // 
        editControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        editControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        editControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        editControl.Appearance.Options.UseBackColor = true;
        editControl.Appearance.Options.UseFont = true;
        editControl.Appearance.Options.UseForeColor = true;
        editControl.AutoScrollPositionX = 0;
        editControl.AutoScrollPositionY = 0;
        editControl.AutoSize = true;
        editControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        editControl.Dock = DockStyle.Fill;
        editControl.Location = new System.Drawing.Point(0, 0);
        editControl.Margin = new Padding(0);
        editControl.Name = "editControl";
        editControl.Padding = new Padding(24);
        editControl.Size = new System.Drawing.Size(462, 326);
        editControl.TabIndex = 1;
        editControl.NeedUpdateUI += legalEntityControl_NeedUpdateUI;
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formBottomPanel1.Location = new System.Drawing.Point(0, 327);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new System.Drawing.Size(462, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
        tablePanel1.Controls.Add(CmdOK);
        tablePanel1.Controls.Add(CmdCancel);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new System.Drawing.Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        tablePanel1.Size = new System.Drawing.Size(432, 26);
        tablePanel1.TabIndex = 0;
        // 
        // CmdOK
        // 
        CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        CmdOK.Appearance.Options.UseFont = true;
        CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        CmdOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(CmdOK, 1);
        CmdOK.DialogResult = DialogResult.OK;
        CmdOK.Dock = DockStyle.Fill;
        CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        CmdOK.ImeMode = ImeMode.NoControl;
        CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
        CmdOK.Location = new System.Drawing.Point(241, 0);
        CmdOK.Margin = new Padding(0, 0, 5, 0);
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
        CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        CmdCancel.Appearance.Options.UseFont = true;
        CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(CmdCancel, 2);
        CmdCancel.DialogResult = DialogResult.Cancel;
        CmdCancel.Dock = DockStyle.Fill;
        CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        CmdCancel.ImeMode = ImeMode.NoControl;
        CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
        CmdCancel.Location = new System.Drawing.Point(339, 0);
        CmdCancel.Margin = new Padding(0);
        CmdCancel.Name = "CmdCancel";
        tablePanel1.SetRow(CmdCancel, 0);
        CmdCancel.Size = new System.Drawing.Size(93, 26);
        CmdCancel.TabIndex = 1;
        CmdCancel.Text = "ABBRECHEN";
        CmdCancel.WantDrawFocusRectangle = true;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new System.Drawing.Size(462, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // ShopPaymentMethodViaCreditCardStripeEditForm
        // 
        AcceptButton = CmdOK;
        Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = CmdCancel;
        ClientSize = new System.Drawing.Size(462, 371);
        Controls.Add(panel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ShopPaymentMethodViaCreditCardStripeEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Kreditkarte";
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
