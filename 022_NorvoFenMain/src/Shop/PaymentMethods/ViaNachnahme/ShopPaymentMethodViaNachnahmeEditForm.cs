using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.PaymentMethods.Base;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaNachnahme;

public class ShopPaymentMethodViaNachnahmeEditForm : PaymentMethodEditFormBase
{
    #region Constructor

    public ShopPaymentMethodViaNachnahmeEditForm()
    {
        InitializeComponent();
    }

    #endregion

    #region DoInitialize

    public override void DoInitialize()
    {
        editControl.Initialize(Model);
    }

    #endregion

    #region InitiallyFillLists

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        editControl.InitiallyFillLists();
    }

    #endregion

    #region FillItemToControls

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();
        editControl.FillItemToControls();
    }

    #endregion

    #region FillControlsToItem

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        editControl.FillControlsToItem();
    }

    #endregion

    #region DoUpdateUI

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (!information.CanDoUpdateUI(UuiController))
        {
            return;
        }
        base.DoUpdateUI(information);
        // OK stays disabled while the embedded control reports it cannot store.
        CmdOK.Enabled = editControl.CanStore;
    }

    #endregion

    #region Event handlers

    private async void ShopPaymentMethodEditForm_Load(object sender,
        EventArgs e)
    {
        try
        {
            // Skips data loading in the designer, where no model exists.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }
            this.CenterToParent();
            // Lists are filled before the item is copied in, so its values can be matched against
            // filled choices.
            await this.InitiallyFillLists();
            await this.FillItemToControls();
            // OK's enabled state depends on loaded data, so the UI is refreshed only after
            // filling.
            PerformUpdateUI();
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // OK's DialogResult is set in the designer, so the form would close once this handler
            // returns; it is saved here and cleared so an awaited save cannot end the dialog
            // early.
            var oldDialog = DialogResult;
            DialogResult = DialogResult.None;
            try
            {
                await this.FillControlsToItem();
                // The saved result is put back only after a successful write, so a failed save
                // leaves the form open.
                DialogResult = oldDialog;
            }
            catch(ValidationException)
            {
                // A validation failure keeps the dialog open with the user's input, and the
                // rethrow passes the message on to NotifyAboutException.
                DialogResult = DialogResult.None;
                throw;
            }
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    /// <summary>
    /// Any change in the editor panel re-evaluates whether OK may be enabled.
    /// </summary>
    private void legalEntityControl_NeedUpdateUI(object sender,
        EventArgs e)
    {
        PerformUpdateUI();
    }

    #endregion


    #region Fields
    private IContainer components = null;

    private MyPanelControl panel1;
    private FormBottomPanel formBottomPanel1;
    private MySimpleButton CmdCancel;
    private MySimpleButton CmdOK;
    private ShopPaymentMethodViaNachnahmeCoreEditControl editControl;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel1;
    #endregion
    #region Dispose
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
    #region Designer
    private void InitializeComponent()
    {
        panel1 = new MyPanelControl();
        editControl = new ShopPaymentMethodViaNachnahmeCoreEditControl();
        formBottomPanel1 = new FormBottomPanel();
        tablePanel1 = new MyFooterTablePanel();
        CmdOK = new MySimpleButton();
        CmdCancel = new MySimpleButton();
        formTopHorizontalLine = new FormTopHorizontalLine();
        ((System.ComponentModel.ISupportInitialize)panel1).BeginInit();
        panel1.SuspendLayout();
        formBottomPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
        tablePanel1.SuspendLayout();
        SuspendLayout();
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
        panel1.Size = new Size(494, 422);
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
        editControl.AutoSize = true;
        editControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        editControl.Dock = DockStyle.Fill;
        editControl.Location = new Point(0, 0);
        editControl.Margin = new Padding(0);
        editControl.Name = "editControl";
        editControl.Padding = new Padding(24);
        editControl.Size = new Size(494, 422);
        editControl.TabIndex = 1;
        editControl.NeedUpdateUI += legalEntityControl_NeedUpdateUI;
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formBottomPanel1.Location = new Point(0, 423);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(494, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Share, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 93F) });
        tablePanel1.Controls.Add(CmdOK);
        tablePanel1.Controls.Add(CmdCancel);
        tablePanel1.Dock = DockStyle.Fill;
        tablePanel1.Location = new Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Share, 100F) });
        tablePanel1.Size = new Size(464, 26);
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
        CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        CmdOK.ImeMode = ImeMode.NoControl;
        CmdOK.InternalCaptionOffset = new Point(0, 0);
        CmdOK.InternalImageOffset = new Point(0, 0);
        CmdOK.Location = new Point(273, 0);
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
        CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        CmdCancel.ImeMode = ImeMode.NoControl;
        CmdCancel.InternalCaptionOffset = new Point(0, 0);
        CmdCancel.InternalImageOffset = new Point(0, 0);
        CmdCancel.Location = new Point(371, 0);
        CmdCancel.Margin = new Padding(0);
        CmdCancel.Name = "CmdCancel";
        tablePanel1.SetRow(CmdCancel, 0);
        CmdCancel.Size = new Size(93, 26);
        CmdCancel.TabIndex = 1;
        CmdCancel.Text = "ABBRECHEN";
        CmdCancel.WantDrawFocusRectangle = true;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(494, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // ShopPaymentMethodViaNachnahmeEditForm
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
        ClientSize = new Size(494, 467);
        Controls.Add(panel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ShopPaymentMethodViaNachnahmeEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Nachnahme";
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
    #endregion
}
