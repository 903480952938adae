/*
 * A modal dialog that edits one shop option value through a single checkbox. Initialize must run
 * before the form is shown: it stores the view model and initializes its inner model with the
 * host's shop context. On load, the caption and check state come from the model. OK writes the
 * check state back as a string, or null after a reset. The reset button sets a flag and then
 * clicks OK, and any later toggle of the checkbox clears that flag.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.OptionValues
{
    public class MainShopOptionValueEditBooleanForm : DevExpressXtraFormBase
    {
        #region Felder

        private ShopOptionValueViewModel _model;
        /// <summary>
        /// When true, FillControlsToItem stores null instead of the check state; it is set only by
        /// the reset button and cleared on every checkbox change.
        /// </summary>
        private bool _wantNull;

        private IContainer components;
        private MyPanelControl panel1;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyFormFooterSimpleButton buttonReset;
        private MyCheckEdit checkEdit;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel2;
        #endregion

        #region Konstruktor

        public MainShopOptionValueEditBooleanForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Must be called before the form loads, because FillItemToControls dereferences _model
        /// without a null check.
        /// </summary>
        public void Initialize(ShopOptionValueViewModel model)
        {
            _model = model;

            ShopContext shopContext = MainHost.Instance.ShopContext;
            _model.Model.Initialize(shopContext);
        }

        #endregion

        #region FillItemToControls | FillControlsToItem

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            Text = _model.Name;
            checkEdit.Text = _model.Name;

            checkEdit.Checked = ConvertHelper.ToBoolean(_model.ValueFullIntelli);
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            ShopContext shopContext = MainHost.Instance.ShopContext;

            // Example: checked with no reset stores bool.TrueString ("True"); after a reset, null
            // is stored whatever the checkbox shows.
            _model.Model.Value = _wantNull ? (string)null : checkEdit.Checked ? bool.TrueString : bool.FalseString;

            // Runs after Value is assigned, so the check sees the newly written value.
            _model.Model.CheckResetIfDefault(shopContext, false);
        }

        #endregion

        #region DoUpdateUI

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Returns before the base update when the information reports that this form's
            // controller may not update now.
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Lists and controls are filled before the UI update so that it sees the loaded state;
        /// errors are reported rather than escaping this async void handler.
        /// </summary>
        private async void MainShopOptionValueEditSingleLineHtmlForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();

                PerformUpdateUI(null);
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
                // The OK button's DialogResult is already on the form here; clearing it keeps the
                // dialog open while saving, and restoring it afterwards closes the dialog only on
                // success.
                DialogResult previosResult = DialogResult;
                DialogResult = DialogResult.None;

                try
                {
                    await FillControlsToItem();
                    DialogResult = previosResult;
                }
                catch (ValidationException)
                {
                    // A failed validation leaves the dialog open, and the rethrow reaches the
                    // outer handler for reporting.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            using (new WaitCursor(this, WaitCursorOption.ShortSleep))
            {
                // The flag must be set before the click so that FillControlsToItem stores null.
                _wantNull = true;

                CmdOK.PerformClick();
            }
        }

        #endregion

        #region Event Handler

        private void checkEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Any toggle, including one after a failed reset save, cancels the pending null.
            _wantNull = false;

            PerformUpdateUI(null);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainShopOptionValueEditBooleanForm));
            panel1 = new MyPanelControl();
            checkEdit = new MyCheckEdit();
            formBottomPanel1 = new FormBottomPanel();
            buttonReset = new MyFormFooterSimpleButton();
            CmdCancel = new MySimpleButton();
            CmdOK = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            tablePanel2 = new MyFooterTablePanel();
            ((ISupportInitialize)panel1).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)checkEdit.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Appearance.BackColor = Color.Transparent;
            panel1.Appearance.Options.UseBackColor = true;
            panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel1.Controls.Add(checkEdit);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 1);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(24);
            panel1.Size = new Size(500, 66);
            panel1.TabIndex = 0;
            // 
            // checkEdit
            // 
            checkEdit.Dock = DockStyle.Fill;
            checkEdit.Location = new Point(24, 24);
            checkEdit.Name = "checkEdit";
            checkEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            checkEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            checkEdit.Properties.Appearance.Options.UseFont = true;
            checkEdit.Properties.Appearance.Options.UseForeColor = true;
            checkEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            checkEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkEdit.Properties.AutoWidth = true;
            checkEdit.Properties.Caption = "<LABEL>";
            checkEdit.Size = new Size(452, 18);
            checkEdit.TabIndex = 0;
            checkEdit.CheckedChanged += new EventHandler(checkEdit_CheckedChanged);
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 67);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(500, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // buttonReset
            // 
            buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonReset.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonReset.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonReset, 0);
            buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonReset.ImageOptions.Location = ImageLocation.MiddleCenter;
            buttonReset.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonReset.ImageOptions.SvgImage");
            buttonReset.InternalCaptionOffset = new Point(0, 0);
            buttonReset.InternalImageOffset = new Point(0, 0);
            buttonReset.Location = new Point(0, 0);
            buttonReset.Margin = new Padding(0, 0, 5, 0);
            buttonReset.Name = "buttonReset";
            tablePanel2.SetRow(buttonReset, 0);
            buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonReset.Size = new Size(26, 26);
            buttonReset.TabIndex = 2;
            buttonReset.TabStop = false;
            buttonReset.ToolTip = "Zurücksetzen";
            buttonReset.Click += new EventHandler(buttonReset_Click);
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(CmdCancel, 3);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new Point(0, 0);
            CmdCancel.InternalImageOffset = new Point(0, 0);
            CmdCancel.Location = new Point(377, 0);
            CmdCancel.Name = "CmdCancel";
            tablePanel2.SetRow(CmdCancel, 0);
            CmdCancel.Size = new Size(87, 19);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(CmdOK, 2);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new Point(0, 0);
            CmdOK.InternalImageOffset = new Point(0, 0);
            CmdOK.Location = new Point(279, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel2.SetRow(CmdOK, 0);
            CmdOK.Size = new Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += new EventHandler(buttonOK_Click);
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(500, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel2.Controls.Add(buttonReset);
            tablePanel2.Controls.Add(CmdCancel);
            tablePanel2.Controls.Add(CmdOK);
            tablePanel2.Dock = DockStyle.Fill;
            tablePanel2.Location = new Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel2.Size = new Size(470, 26);
            tablePanel2.TabIndex = 0;
            // 
            // MainShopOptionValueEditBooleanForm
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
            ClientSize = new Size(500, 111);
            Controls.Add(panel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainShopOptionValueEditBooleanForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wert";
            Load += new EventHandler(MainShopOptionValueEditSingleLineHtmlForm_Load);
            ((ISupportInitialize)panel1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)checkEdit.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
