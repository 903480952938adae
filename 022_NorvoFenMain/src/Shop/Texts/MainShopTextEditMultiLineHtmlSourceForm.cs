/*
 * Shows a dialog for editing one shop text's multi-line value, one value per language, with a
 * language switch under the text box. The caller must call Initialize with the view model before
 * the form loads, because the Load handler reads _model. On load, the form restores its saved
 * window state and fills the controls from the model. OK copies the edited texts back into the
 * model, Reset clears every language before taking the same OK path, and closing the form saves
 * the window state again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.Texts
{
    public class MainShopTextEditMultiLineHtmlSourceForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// The view model being edited; set only by Initialize and shared by the fill, save and
        /// title steps.
        /// </summary>
        private ShopTextViewModel _model;

        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyFormFooterSimpleButton buttonReset;
        private LegalEntitySwitchControl nameLegalEntityControl;
        private MyMemoEdit textTextBox;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel2;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        public MainShopTextEditMultiLineHtmlSourceForm()
        {
            InitializeComponent();
        }

        public void Initialize(ShopTextViewModel model)
        {
            _model = model;

            var project = MainHost.Instance.ShopContext;

            _model.Model.Initialize(project);

            // Binds the text box to the multi-language entry keyed "Value", so the switch control
            // swaps that box's content per language and hands the texts back in
            // FillControlsToItem.
            nameLegalEntityControl.ConnectWith(new()
            {
                BindingInformation = [
                    new() 
                        {
                            BindedControl = textTextBox,
                            BindedText = _model.Model.ToMultiLanguageText(project)["Value"]
                        }
                ],
                DisplayKind = MultiLanguageOrCurrencyEditor.DisplayKind.Language,
                IgnoreModifyCheck = true,
            });

            var shopSettingsController = new ShopSettingsController(MainHost.Instance.ShopContext);
            var calculatedUseSimpleOnlineShop = shopSettingsController.CalculatedUseSimpleOnlineShop;
            // In simple-shop mode, the language switch's table row is hidden. The text box's right
            // margin is dropped so it runs to the edge, and a selection change is simulated so the
            // switch still runs its selection handling once.
            if (calculatedUseSimpleOnlineShop)
            {
                nameLegalEntityControl.SetParentTablePanelRowVisibility(false, true);

                textTextBox.Margin = new(textTextBox.Margin.Left, textTextBox.Margin.Top, 0, textTextBox.Margin.Bottom);
                nameLegalEntityControl.SimulateSelectedIndexChanged();
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            // Uses the model's name as the window caption, replacing the designer's placeholder
            // "Text".
            Text = _model.Name;
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            var project = MainHost.Instance.ShopContext;


            // Reads back the text for every language, then writes it into the model.
            _model.Model.FromMultiLanguageText(await nameLegalEntityControl.GetBindedTextGroupAsync(true), project);

            // Runs after FromMultiLanguageText so each language's check sees the values just
            // written.
            _model.Model.Languages.ForEach(l => l.CheckResetIfDefault(_model.Model, project));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2012:Use ValueTasks correctly", Justification = "<Pending>")]
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Passes the update to the base class only when CanDoUpdateUI allows it for this
            // form's UuiController.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        private async void MainShopTextEditMultiLineHtmlSourceForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    // Reads from the same storage that the FormClosing handler writes to, so size
                    // and position carry over between openings.
                    Zeta.VoyagerLibrary.Core.WinForms.Persistance.WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this);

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
                // The designer gives CmdOK DialogResult.OK, so the form already holds OK when this
                // handler runs. Setting it to None keeps the form open across the await, and
                // putting the saved value back after a successful save closes the form.
                var temporaryResult = DialogResult;

                DialogResult = DialogResult.None;

                try
                {
                    // Get data from controls
                    await FillControlsToItem();

                    DialogResult = temporaryResult;
                }
                catch (ValidationException)
                {
                    // On a validation failure, the result stays None so the dialog stays open. The
                    // exception is rethrown to the outer catch, which reports it.
                    DialogResult = DialogResult.None;

                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void buttonReset_Click(object sender, EventArgs e)
        {
            try
            {
                using var waitCursor = new WaitCursor(this);

                await nameLegalEntityControl.ClearAll();

                // Goes through the normal OK path, so the cleared texts are saved and the dialog
                // closes unless validation fails.
                CmdOK.PerformClick();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void MainShopTextEditMultiLineHtmlSourceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Zeta.VoyagerLibrary.Core.WinForms.Persistance.WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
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
        /// Lays the text box over both columns of the first row, with the language switch in an
        /// auto-sized second column below it. Reset, OK and Cancel sit in the footer, and OK and
        /// Cancel are set as the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MainShopTextEditMultiLineHtmlSourceForm));
            textTextBox = new MyMemoEdit();
            nameLegalEntityControl = new LegalEntitySwitchControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel2 = new MyFooterTablePanel();
            buttonReset = new MyFormFooterSimpleButton();
            CmdOK = new MySimpleButton();
            CmdCancel = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            ((ISupportInitialize)textTextBox).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            ((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // textTextBox
            // 
            myFormMainContentTablePanel1.SetColumn(textTextBox, 0);
            myFormMainContentTablePanel1.SetColumnSpan(textTextBox, 2);
            textTextBox.Dock = DockStyle.Fill;
            textTextBox.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            textTextBox.Location = new Point(16, 16);
            textTextBox.Margin = new Padding(0, 0, 0, 5);
            textTextBox.Name = "textTextBox";
            textTextBox.Padding = new Padding(1);
            myFormMainContentTablePanel1.SetRow(textTextBox, 0);
            textTextBox.Size = new Size(502, 399);
            textTextBox.TabIndex = 0;
            // 
            // nameLegalEntityControl
            // 
            nameLegalEntityControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            nameLegalEntityControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            nameLegalEntityControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            nameLegalEntityControl.Appearance.Options.UseFont = true;
            nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            nameLegalEntityControl.AutoScrollPositionX = 0;
            nameLegalEntityControl.AutoScrollPositionY = 0;
            nameLegalEntityControl.AutoSize = true;
            myFormMainContentTablePanel1.SetColumn(nameLegalEntityControl, 1);
            nameLegalEntityControl.Dock = DockStyle.Top;
            nameLegalEntityControl.Location = new Point(448, 420);
            nameLegalEntityControl.Margin = new Padding(0);
            nameLegalEntityControl.MaximumSize = new Size(4096, 30);
            nameLegalEntityControl.MinimumSize = new Size(70, 30);
            nameLegalEntityControl.Name = "nameLegalEntityControl";
            myFormMainContentTablePanel1.SetRow(nameLegalEntityControl, 1);
            nameLegalEntityControl.Size = new Size(70, 30);
            nameLegalEntityControl.TabIndex = 1;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 467);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(534, 44);
            formBottomPanel1.TabIndex = 1;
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
            tablePanel2.Controls.Add(CmdOK);
            tablePanel2.Controls.Add(CmdCancel);
            tablePanel2.Dock = DockStyle.Fill;
            tablePanel2.Location = new Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel2.Size = new Size(504, 26);
            tablePanel2.TabIndex = 0;
            // 
            // buttonReset
            // 
            buttonReset.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonReset.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonReset, 0);
            buttonReset.Dock = DockStyle.Fill;
            buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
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
            buttonReset.Click += buttonReset_Click;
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
            CmdOK.Location = new Point(313, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel2.SetRow(CmdOK, 0);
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
            tablePanel2.SetColumn(CmdCancel, 3);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new Point(0, 0);
            CmdCancel.InternalImageOffset = new Point(0, 0);
            CmdCancel.Location = new Point(411, 0);
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel2.SetRow(CmdCancel, 0);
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
            formTopHorizontalLine.Size = new Size(534, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSize = true;
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)
            });
            myFormMainContentTablePanel1.Controls.Add(textTextBox);
            myFormMainContentTablePanel1.Controls.Add(nameLegalEntityControl);
            myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)
            });
            myFormMainContentTablePanel1.Size = new Size(534, 466);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // MainShopTextEditMultiLineHtmlSourceForm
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
            ClientSize = new Size(534, 511);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(536, 543);
            Name = "MainShopTextEditMultiLineHtmlSourceForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Text";
            FormClosing += MainShopTextEditMultiLineHtmlSourceForm_FormClosing;
            Load += MainShopTextEditMultiLineHtmlSourceForm_Load;
            ((ISupportInitialize)textTextBox).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
