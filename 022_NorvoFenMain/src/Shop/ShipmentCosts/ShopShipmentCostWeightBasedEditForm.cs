using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
namespace NorvoFen.Main.Shop.ShipmentCosts {
    public class ShopShipmentCostWeightBasedEditForm : DevExpressXtraFormBase {
        #region Fields and Properties

        private ShopShipmentCostWeightBasedCoreEditControl editControl;
        private ShopShipmentCostModel _model;
        private IContainer components = null;

        #endregion
        #region Construction and Disposal

        public ShopShipmentCostWeightBasedEditForm() {
            InitializeComponent();
        }

        #endregion
        #region Initialization

        public void Initialize(ShopShipmentCostModel model) {
            this._model = model;
            this.editControl.Initialize(model);
        }

        protected override async Task InitiallyFillLists() {
            await base.InitiallyFillLists();
            this.editControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls() {
            await base.FillItemToControls();
            this.editControl.FillItemToControls();
        }

        protected override async Task FillControlsToItem() {
            await base.FillControlsToItem();
            this.editControl.FillControlsToItem();
        }

        #endregion

        #region DoUpdateUI

        public override void DoUpdateUI(UpdateUIInformation information) {
            if (information.CanDoUpdateUI(this.UuiController)) {
                base.DoUpdateUI(information);
                this.CmdOK.Enabled = this.editControl.CanStore;
            }
        }

        #endregion

        #region Event Handling

        private async void ShopShipmentCostEditForm_Load(object sender, EventArgs e) {
            try {
                if (!DesignModeHelper.IsDesignMode) {
                    Int32 gapHeight = this.editControl.GetGap();
                    this.Height = this.Height - gapHeight;
                    this.CenterToParent();
                    await this.InitiallyFillLists();
                    await this.FillItemToControls();
                    this.PerformUpdateUI();
                }
            }
            catch (Exception ex) {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e) {
            try {
                DialogResult before = this.DialogResult;
                this.DialogResult = DialogResult.None;
                try {
                    await this.FillControlsToItem();
                    this.DialogResult = before;
                }
                catch (NorvoFen.RuntimeBase.App.ValidationException) {
                    this.DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex) {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void editControl_NeedUpdateUI(object sender, EventArgs e) {
            this.PerformUpdateUI();
        }

        #endregion
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new MyPanelControl();
            this.editControl = new ShopShipmentCostWeightBasedCoreEditControl();
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.CmdOK = new MySimpleButton();
            this.CmdCancel = new MySimpleButton();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.editControl);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(16);
            this.panel1.Size = new System.Drawing.Size(406, 201);
            this.panel1.TabIndex = 0;
            // 
            // editControl
            // 
            this.editControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.editControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.editControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.editControl.Appearance.Options.UseBackColor = true;
            this.editControl.Appearance.Options.UseFont = true;
            this.editControl.Appearance.Options.UseForeColor = true;
            this.editControl.AutoScrollPositionX = 0;
            this.editControl.AutoScrollPositionY = 0;
            this.editControl.AutoSize = true;
            this.editControl.Dock = DockStyle.Fill;
            this.editControl.Location = new System.Drawing.Point(16, 16);
            this.editControl.Margin = new Padding(0);
            this.editControl.Name = "editControl";
            this.editControl.Size = new System.Drawing.Size(374, 169);
            this.editControl.TabIndex = 0;
            this.editControl.NeedUpdateUI += editControl_NeedUpdateUI;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 202);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(406, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.CmdOK);
            this.tablePanel1.Controls.Add(this.CmdCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(376, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // CmdOK
            // 
            this.CmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdOK, 1);
            this.CmdOK.DialogResult = DialogResult.OK;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new Point(0, 0);
            this.CmdOK.InternalImageOffset = new Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(185, 0);
            this.CmdOK.Margin = new Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel1.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += buttonOK_Click;
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.CmdCancel, 2);
            this.CmdCancel.DialogResult = DialogResult.Cancel;
            this.CmdCancel.Dock = DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new Point(0, 0);
            this.CmdCancel.InternalImageOffset = new Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(283, 0);
            this.CmdCancel.Margin = new Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel1.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(406, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // ShopShipmentCostWeightBasedEditForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(406, 246);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopShipmentCostWeightBasedEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gewichtsbasierter Versandart-Bereich";
            this.Load += ShopShipmentCostEditForm_Load;
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private MyPanelControl panel1;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        #endregion
    }
}
