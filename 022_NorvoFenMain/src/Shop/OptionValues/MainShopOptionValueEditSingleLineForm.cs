using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.RootSystem;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Shop.OptionValues;

public class MainShopOptionValueEditSingleLineForm : DevExpressXtraFormBase
{
    #region 99. Fields and Properties

    private ShopOptionValueViewModel _model;

    private IContainer components;
    private MyPanelControl panel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit textTextBox;
    private FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonReset;
    private FormTopHorizontalLine formTopHorizontalLine;
    private MyFooterTablePanel tablePanel2;

    #endregion

    #region 1. Constructors

    public MainShopOptionValueEditSingleLineForm()
    {
        InitializeComponent();
    }

    public void Initialize(ShopOptionValueViewModel model)
    {
        _model = model;
        var context = MainHost.Instance.ShopContext;
        _model?.Model.Initialize(context);
    }

    #endregion

    #region 2. Public and private static methods

    #endregion

    #region 3. Methods


    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();

        Text = _model.Name;

        textTextBox.Text = _model.ValueFullIntelli;

        if (!string.IsNullOrEmpty(_model.Info.Placeholder))
        {
            textTextBox.Properties.NullValuePrompt = _model.Info.Placeholder;
        }
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();

        var context = MainHost.Instance.ShopContext;
        _model.Model.Value = textTextBox.Text.Trim();
        _model.Model.CheckResetIfDefault(context);
    }


    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
            base.DoUpdateUI(information);
    }

    private async void MainShopOptionValueEditSingleLineForm_Load(object sender, EventArgs e)
    {
        try
        {
            CenterToParent();

            await InitiallyFillLists();
            await FillItemToControls();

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
            var before = DialogResult;
            DialogResult = DialogResult.None;

            try
            {
                await FillControlsToItem();
                DialogResult = before;
            }
            catch (ValidationException)
            {
                DialogResult = DialogResult.None;
                throw;
            }
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    #endregion

    #region 10. Events

    private void myTextEdit1_EditValueChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    private void buttonReset_Click(object sender, EventArgs e)
    {
        using (new WaitCursor(this))
        {
            textTextBox.Text = null;
            CmdOK.PerformClick();
        }
    }

    #endregion

    #region 90. IDisposable & Co.

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.panel1 = new MyPanelControl();
        this.textTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        this.formBottomPanel1 = new FormBottomPanel();
        this.tablePanel2 = new MyFooterTablePanel();
        this.buttonReset = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
        this.CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.formTopHorizontalLine = new FormTopHorizontalLine();
        ((ISupportInitialize)(this.panel1)).BeginInit();
        this.panel1.SuspendLayout();
        ((ISupportInitialize)(this.textTextBox.Properties)).BeginInit();
        ((ISupportInitialize)(this.textTextBox)).BeginInit();
        this.formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)(this.tablePanel2)).BeginInit();
        this.tablePanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.panel1.Appearance.Options.UseBackColor = true;
        this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panel1.Controls.Add(this.textTextBox);
        this.panel1.Dock = DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(0, 1);
        this.panel1.Name = "panel1";
        this.panel1.Padding = new Padding(24, 24, 24, 24);
        this.panel1.Size = new System.Drawing.Size(561, 79);
        this.panel1.TabIndex = 0;
        // 
        // textTextBox
        // 
        this.textTextBox.Dock = DockStyle.Fill;
        this.textTextBox.Location = new System.Drawing.Point(24, 24);
        this.textTextBox.Name = "textTextBox";
        this.textTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.textTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.textTextBox.Properties.Appearance.Options.UseFont = true;
        this.textTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.textTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.textTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.textTextBox.Properties.AutoHeight = false;
        this.textTextBox.Properties.NullValuePrompt = null;
        this.textTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.textTextBox.Size = new System.Drawing.Size(513, 30);
        this.textTextBox.TabIndex = 0;
        this.textTextBox.EditValueChanged += new System.EventHandler(this.myTextEdit1_EditValueChanged);
        // 
        // formBottomPanel1
        // 
        this.formBottomPanel1.Controls.Add(this.tablePanel2);
        this.formBottomPanel1.Dock = DockStyle.Bottom;
        this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.formBottomPanel1.Location = new System.Drawing.Point(0, 80);
        this.formBottomPanel1.Name = "formBottomPanel1";
        this.formBottomPanel1.Size = new System.Drawing.Size(561, 44);
        this.formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel2
        // 
        this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.tablePanel2.Appearance.Options.UseBackColor = true;
        this.tablePanel2.AutoSize = false;
        this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
        this.tablePanel2.Controls.Add(this.buttonReset);
        this.tablePanel2.Controls.Add(this.CmdCancel);
        this.tablePanel2.Controls.Add(this.CmdOK);
        this.tablePanel2.Dock = DockStyle.Fill;
        this.tablePanel2.Location = new System.Drawing.Point(15, 9);
        this.tablePanel2.Name = "tablePanel2";
        this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.tablePanel2.Size = new System.Drawing.Size(531, 26);
        this.tablePanel2.TabIndex = 7;
        // 
        // buttonReset
        // 
        this.buttonReset.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.buttonReset.Appearance.Options.UseFont = true;
        this.tablePanel2.SetColumn(this.buttonReset, 0);
        this.buttonReset.Dock = DockStyle.Fill;
        this.buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.buttonReset.InternalCaptionOffset = new Point(0, 0);
        this.buttonReset.InternalImageOffset = new Point(0, 0);
        this.buttonReset.Location = new System.Drawing.Point(0, 0);
        this.buttonReset.Margin = new Padding(0, 0, 5, 0);
        this.buttonReset.Name = "buttonReset";
        this.tablePanel2.SetRow(this.buttonReset, 0);
        this.buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        this.buttonReset.Size = new System.Drawing.Size(26, 26);
        this.buttonReset.TabIndex = 2;
        this.buttonReset.TabStop = false;
        this.buttonReset.ToolTip = "Zurücksetzen";
        this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
        // 
        // CmdCancel
        // 
        this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.CmdCancel.Appearance.Options.UseFont = true;
        this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel2.SetColumn(this.CmdCancel, 3);
        this.CmdCancel.DialogResult = DialogResult.Cancel;
        this.CmdCancel.Dock = DockStyle.Fill;
        this.CmdCancel.ImeMode = ImeMode.NoControl;
        this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.CmdCancel.InternalCaptionOffset = new Point(0, 0);
        this.CmdCancel.InternalImageOffset = new Point(0, 0);
        this.CmdCancel.Location = new System.Drawing.Point(438, 0);
        this.CmdCancel.Margin = new Padding(0, 0, 0, 0);
        this.CmdCancel.Name = "CmdCancel";
        this.tablePanel2.SetRow(this.CmdCancel, 0);
        this.CmdCancel.Size = new System.Drawing.Size(93, 26);
        this.CmdCancel.TabIndex = 1;
        this.CmdCancel.Text = "ABBRECHEN";
        this.CmdCancel.WantDrawFocusRectangle = true;
        // 
        // CmdOK
        // 
        this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.CmdOK.Appearance.Options.UseFont = true;
        this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel2.SetColumn(this.CmdOK, 2);
        this.CmdOK.DialogResult = DialogResult.OK;
        this.CmdOK.Dock = DockStyle.Fill;
        this.CmdOK.ImeMode = ImeMode.NoControl;
        this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.CmdOK.InternalCaptionOffset = new Point(0, 0);
        this.CmdOK.InternalImageOffset = new Point(0, 0);
        this.CmdOK.Location = new System.Drawing.Point(340, 0);
        this.CmdOK.Margin = new Padding(0, 0, 5, 0);
        this.CmdOK.Name = "CmdOK";
        this.tablePanel2.SetRow(this.CmdOK, 0);
        this.CmdOK.Size = new System.Drawing.Size(93, 26);
        this.CmdOK.TabIndex = 0;
        this.CmdOK.Text = "OK";
        this.CmdOK.WantDrawFocusRectangle = true;
        this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // formTopHorizontalLine
        // 
        this.formTopHorizontalLine.Dock = DockStyle.Top;
        this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new System.Drawing.Size(561, 1);
        this.formTopHorizontalLine.TabIndex = 3;
        // 
        // MainShopOptionValueEditSingleLineForm
        // 
        this.AcceptButton = this.CmdOK;
        this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.CmdCancel;
        this.ClientSize = new System.Drawing.Size(561, 124);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.formBottomPanel1);
        this.Controls.Add(this.formTopHorizontalLine);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MainShopOptionValueEditSingleLineForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = $"Wert";
        this.Load += new System.EventHandler(this.MainShopOptionValueEditSingleLineForm_Load);
        ((ISupportInitialize)(this.panel1)).EndInit();
        this.panel1.ResumeLayout(false);
        ((ISupportInitialize)(this.textTextBox.Properties)).EndInit();
        ((ISupportInitialize)(this.textTextBox)).EndInit();
        this.formBottomPanel1.ResumeLayout(false);
        this.formBottomPanel1.PerformLayout();
        ((ISupportInitialize)(this.tablePanel2)).EndInit();
        this.tablePanel2.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
