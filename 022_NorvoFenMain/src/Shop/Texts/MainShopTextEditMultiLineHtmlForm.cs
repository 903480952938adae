/*
 * A dialog for editing one shop text as HTML in several languages. Initialize must run before the
 * form is shown: it stores the view model and binds the HTML editor to the text's "Value" entries
 * through the language switch control. Load restores the window state and fills the controls. The
 * OK button writes the edited texts back into the model. Reset clears every language and then
 * triggers OK. Closing saves the window state for the next Load.
 */
using System;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Interfaces;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace NorvoFen.Main.Shop.Texts
{
    public partial class MainShopTextEditMultiLineHtmlForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        /// <summary>
        /// Set only by Initialize. FillItemToControls and FillControlsToItem read it without a null
        /// check, so Initialize has to come before Load.
        /// </summary>
        private ShopTextViewModel _model;

        public MainShopTextEditMultiLineHtmlForm()
        {
            InitializeComponent();
        }

        public void Initialize(ShopTextViewModel model)
        {
            _model = model;
            var shopContext = MainHost.Instance.ShopContext;
            // The model is initialized with the shop context before ToMultiLanguageText reads it
            // below.
            _model.Model.Initialize(shopContext);
            this.nameLegalEntityControl.ConnectWith(new ConnectInformation
            {
                BindingInformation = new[]
                {
                    new ConnectBindingInformation
                    {
                        // The switch control swaps the editor's content between the per-language
                        // strings taken from the "Value" entry.
                        BindedControl = this.textTextBox,
                        BindedText = _model.Model.ToMultiLanguageText(shopContext)["Value"]
                    }
                },
                DisplayKind = DisplayKind.Language,
                IgnoreModifyCheck = true,
            }
            );

            var shopSettingsController = new ShopSettingsController(shopContext);
            // In the simple online shop the switch row is hidden, and the editor's right margin is
            // set to 0 to take the freed space. SimulateSelectedIndexChanged then fires the
            // switch's selection logic once, as if a language had been picked.
            if (shopSettingsController.CalculatedUseSimpleOnlineShop)
            {
                this.nameLegalEntityControl.SetParentTablePanelRowVisibility(false, true);
                this.textTextBox.Margin = new Padding(textTextBox.Margin.Left, textTextBox.Margin.Top, 0, textTextBox.Margin.Bottom);
                this.nameLegalEntityControl.SimulateSelectedIndexChanged();
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            this.Text = _model.Name;
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            var project = MainHost.Instance.ShopContext;
            var model = _model.Model;
            // Collects the text for every language from the switch control, so edits to languages
            // not currently shown are included.
            var connectedInformation = await nameLegalEntityControl.GetBindedTextGroupAsync(true);

            model.FromMultiLanguageText(connectedInformation, project);
            // After the texts are copied back, each language entry is run through
            // CheckResetIfDefault against the same model and context.
            model.Languages.ForEach(l => l.CheckResetIfDefault(_model.Model, project, true));
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the information reports it applies to this form's
            // UuiController; otherwise the call is ignored.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        async void MainShopTextEditMultiLineHtmlForm_Load(object sender, EventArgs e)
        {
            try
            {
                // This guard keeps host-dependent code from running in the designer, where
                // MainHost is not set up.
                if (!DesignModeHelper.IsDesignMode)
                {
                    MainHost.Instance.ApplicationLifetimeStorage.RestoreState(this);
                    // CenterToParent runs after RestoreState, so the form ends up centered on its
                    // parent whatever position was restored.
                    this.CenterToParent();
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

        async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // CmdOK carries DialogResult.OK, so the form's result is already OK here. Setting
                // it to None keeps the dialog open during the await. The saved value is restored
                // only after the write-back succeeds, and that closes the dialog.
                var before = DialogResult;
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    DialogResult = before;
                }
                catch (ValidationException)
                {
                    // On a validation failure, or any other exception, the result stays None. The
                    // dialog stays open and the error goes to NotifyAboutException.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        async void buttonReset_Click(object sender, EventArgs e)
        {
            try
            {
                using (var w = new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this))
                {
                    // Clearing first and then clicking OK makes the empty texts go through the
                    // normal save path. The dialog closes just as it would on OK.
                    await nameLegalEntityControl.ClearAll();
                    this.CmdOK.PerformClick();
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        void MainShopTextEditMultiLineHtmlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with RestoreState in the Load handler.
            MainHost.Instance.ApplicationLifetimeStorage.SaveState(this);
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainShopTextEditMultiLineHtmlForm));
            this.nameLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            this.textTextBox = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonReset = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.textTextBox)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLegalEntityControl
            // 
            this.nameLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.nameLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.nameLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            this.nameLegalEntityControl.Appearance.Options.UseFont = true;
            this.nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            this.nameLegalEntityControl.AutoScrollPositionX = 0;
            this.nameLegalEntityControl.AutoScrollPositionY = 0;
            this.nameLegalEntityControl.AutoSize = true;
            this.myFormMainContentTablePanel1.SetColumn(this.nameLegalEntityControl, 1);
            this.nameLegalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameLegalEntityControl.Location = new System.Drawing.Point(448, 235);
            this.nameLegalEntityControl.Margin = new System.Windows.Forms.Padding(0);
            this.nameLegalEntityControl.MaximumSize = new System.Drawing.Size(4096, 30);
            this.nameLegalEntityControl.MinimumSize = new System.Drawing.Size(70, 30);
            this.nameLegalEntityControl.Name = "nameLegalEntityControl";
            this.myFormMainContentTablePanel1.SetRow(this.nameLegalEntityControl, 1);
            this.nameLegalEntityControl.Size = new System.Drawing.Size(70, 30);
            this.nameLegalEntityControl.TabIndex = 1;
            // 
            // textTextBox
            // 
            this.textTextBox.ArticleID = 0;
            this.myFormMainContentTablePanel1.SetColumn(this.textTextBox, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.textTextBox, 2);
            this.textTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textTextBox.FieldDefinition = null;
            this.textTextBox.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textTextBox.FontsChanged = false;
            this.textTextBox.IsFormMainWindow = false;
            this.textTextBox.IsModified = false;
            this.textTextBox.Location = new System.Drawing.Point(16, 16);
            this.textTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.textTextBox.MinimalEditor = true;
            this.textTextBox.Name = "textTextBox";
            this.textTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.myFormMainContentTablePanel1.SetRow(this.textTextBox, 0);
            this.textTextBox.Size = new System.Drawing.Size(502, 214);
            this.textTextBox.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 282);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(534, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.AutoSize = false;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 93F)});
            this.tablePanel2.Controls.Add(this.buttonReset);
            this.tablePanel2.Controls.Add(this.CmdOK);
            this.tablePanel2.Controls.Add(this.CmdCancel);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(504, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // buttonReset
            // 
            this.buttonReset.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonReset.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonReset, 0);
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonReset.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonReset.ImageOptions.SvgImage")));
            this.buttonReset.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonReset.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonReset.Location = new System.Drawing.Point(0, 0);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonReset.Name = "buttonReset";
            this.tablePanel2.SetRow(this.buttonReset, 0);
            this.buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonReset.Size = new System.Drawing.Size(26, 26);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.TabStop = false;
            this.buttonReset.ToolTip = "Zurücksetzen";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.CmdOK, 2);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(313, 0);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.CmdOK.Name = "CmdOK";
            this.tablePanel2.SetRow(this.CmdOK, 0);
            this.CmdOK.Size = new System.Drawing.Size(93, 26);
            this.CmdOK.TabIndex = 0;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // CmdCancel
            // 
            this.CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.CmdCancel.Appearance.Options.UseFont = true;
            this.CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.CmdCancel, 3);
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdCancel.Location = new System.Drawing.Point(411, 0);
            this.CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.CmdCancel.Name = "CmdCancel";
            this.tablePanel2.SetRow(this.CmdCancel, 0);
            this.CmdCancel.Size = new System.Drawing.Size(93, 26);
            this.CmdCancel.TabIndex = 1;
            this.CmdCancel.Text = "ABBRECHEN";
            this.CmdCancel.WantDrawFocusRectangle = true;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(534, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.textTextBox);
            this.myFormMainContentTablePanel1.Controls.Add(this.nameLegalEntityControl);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(534, 281);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // MainShopTextEditMultiLineHtmlForm
            // 
            this.AcceptButton = this.CmdOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(534, 326);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(536, 340);
            this.Name = "MainShopTextEditMultiLineHtmlForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainShopTextEditMultiLineHtmlForm_FormClosing);
            this.Load += new System.EventHandler(this.MainShopTextEditMultiLineHtmlForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textTextBox)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private IContainer components;

        private LegalEntitySwitchControl nameLegalEntityControl;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        /// <summary>
        /// The browser-based HTML editor bound in Initialize. It shows the text of the language
        /// selected in nameLegalEntityControl.
        /// </summary>
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor textTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonReset;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
