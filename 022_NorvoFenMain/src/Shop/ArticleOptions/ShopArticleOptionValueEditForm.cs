/*
 * A modal dialog that edits one shop article option value through an embedded edit control.
 * Initialize passes the model to that control. On Load the form centres itself, fills lists,
 * copies the model into the controls and decides whether OK is enabled. Each overridden fill step
 * awaits the base form's step first and then delegates to the embedded control. Clicking OK copies
 * the controls back into the item and lets the dialog close only if that succeeds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Shop.ArticleOptions
{
    public partial class ShopArticleOptionValueEditForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        ShopArticleOptionValueModel _model;

        public ShopArticleOptionValueEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this before showing the form, because Load runs its fill steps on the embedded
        /// control, and that control receives the model only here.
        /// </summary>
        public void Initialize(ShopArticleOptionValueModel model)
        {
            _model = model;
            editControl.Initialize(model);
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

        /// <summary>
        /// When CanDoUpdateUI returns false, OK keeps whatever enabled state it had before.
        /// </summary>
        public async Task DoUpdateUIAsync()
        {
            if (UpdateUIInformationExtensions.CanDoUpdateUI())
            {
                CmdOK.Enabled = await editControl.CanStore();
            }
        }

        /// <summary>
        /// The embedded control raises NeedUpdateUI when its state changes. Exceptions are caught
        /// here because an exception escaping an async void handler would be rethrown on the UI
        /// synchronization context instead of being reported.
        /// </summary>
        async void editControl_NeedUpdateUI(object? sender, EventArgs e)
        {
            try
            {
                await DoUpdateUIAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        async void ShopArticleOptionValueEditForm_Load(object? sender, EventArgs e)
        {
            try
            {
                // The return keeps the Windows Forms designer from running the data-loading steps.
                if (DesignModeHelper.IsDesignMode)
                    return;

                CenterToParent();
                // Lists are filled before the item's values are copied in, and OK is evaluated
                // last, once the controls hold those values.
                await InitiallyFillLists();
                await FillItemToControls();
                await DoUpdateUIAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        async void buttonOK_Click(object? sender, EventArgs e)
        {
            try
            {
                // CmdOK carries DialogResult.OK, so the click has already set the form's result,
                // and that would close the modal form at the first await. Setting None keeps it
                // open while the values are copied, and the saved result is restored only after
                // success.
                var result = DialogResult;
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    DialogResult = result;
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

        #region Vom Designer erzeugter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            editControl = new ShopArticleOptionValueCoreEditControl();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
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
            panel1.Padding = new Padding(24);
            panel1.Size = new System.Drawing.Size(484, 78);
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
            editControl.AutoSize = true;
            editControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            editControl.Dock = DockStyle.Fill;
            editControl.Location = new System.Drawing.Point(24, 24);
            editControl.Margin = new Padding(0);
            editControl.Name = "editControl";
            editControl.Size = new System.Drawing.Size(436, 30);
            editControl.TabIndex = 0;
            editControl.NeedUpdateUI += editControl_NeedUpdateUI;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 79);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(484, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(454, 26);
            tablePanel1.TabIndex = 5;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 2);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdCancel.Location = new System.Drawing.Point(361, 0);
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new System.Drawing.Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            CmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(263, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(484, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // ShopArticleOptionValueEditForm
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
            ClientSize = new System.Drawing.Size(484, 123);
            Controls.Add(panel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShopArticleOptionValueEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wert";
            Load += ShopArticleOptionValueEditForm_Load;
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

        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private ShopArticleOptionValueCoreEditControl editControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        #endregion

    }
}
