/*
 * Edits a shop category's name, description and active flag inside a DevExpress table layout.
 * Initialize stores the model and binds the name and description editors to per-language text from
 * that model through two switch controls. FillItemToControls and FillControlsToItemAsync copy
 * values between the model and the editors. CanStore gates saving on the name's default entry.
 * Initialize must run before the other calls, because they rely on the stored model and the
 * connected switches.
 */
namespace NorvoFen.Main.Shop.Categories
{
    using DevExpress.XtraEditors;
    using DevExpress.Utils.Layout;
    using System.Windows.Forms;
    using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
    using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
    using NorvoFen.Main.AppHost;
    using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
    using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
    using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
    using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
    using System.Threading.Tasks;

    public class ShopCategoryCoreEditControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize. FillItemToControls reads it without a null check, while
        /// FillControlsToItemAsync skips the write-back when it is null.
        /// </summary>
        private ShopCategoryModel _model;

        public ShopCategoryCoreEditControl()
        {
            this.InitializeComponent();
        }

        public void Initialize(ShopCategoryModel model)
        {
            this._model = model;

            var shopContext = MainHost.Instance.ShopContext;

            // Both switches read the same per-property text map from the model: Name feeds the
            // name editor and Description feeds the description editor. Edits in either editor
            // call notifyNeedUpdateUI.
            this.nameLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new ConnectBindingInformation[]
                {
                    new ConnectBindingInformation()
                    {
                        BindedControl = this.nameTextBox,
                        BindedText = this._model.ToMultiLanguageText()[nameof(this._model.Name)]
                    }
                },
                DisplayKind = DisplayKind.Language,
                OnEditValueChanged = this.notifyNeedUpdateUI,
            });

            this.descriptionLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new ConnectBindingInformation[]
                {
                    new ConnectBindingInformation()
                    {
                        BindedControl = this.descriptionTextBox,
                        BindedText = this._model.ToMultiLanguageText()[nameof(this._model.Description)]
                    }
                },
                DisplayKind = DisplayKind.Language,
                OnEditValueChanged = this.notifyNeedUpdateUI,
                IgnoreModifyCheck = true,
            });

            // In simple online shop mode both switches pass false, true for their parent table
            // column visibility, and the name switch then simulates a selection change.
            if (new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop)
            {
                this.nameLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);
                this.descriptionLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);
                this.nameLegalEntityControl.SimulateSelectedIndexChanged();
            }
        }

        /// <summary>
        /// Yields true only when the name switch reports its default entry as not empty; the
        /// description plays no part.
        /// </summary>
        public async Task<bool> CanStore()
        {
            var x = await this.nameLegalEntityControl.GetIsDefaultEmpty();
            return !x;
        }

        /// <summary>
        /// Flags the host as needing a UI update and then performs it at once with a null argument.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            base.NotifyNeedUpdateUI();
            base.PerformUpdateUI(null);
        }

        public override void FillItemToControls()
        {
            // The base fill runs first, then the active flag is copied from the model.
            base.FillItemToControls();

            this.activeCheckBox.Checked = this._model.IsActive;
        }

        public async Task FillControlsToItemAsync()
        {
            if (this._model != null)
            {
                // The name switch's text group, fetched with true, is written into the model
                // through the shop context. ValidateItem runs even when no model is set.
                this._model.FromMultiLanguageText(await this.nameLegalEntityControl.GetBindedTextGroupAsync(true), MainHost.Instance.ShopContext);
                this._model.IsActive = this.activeCheckBox.Checked;
            }

            this.ValidateItem();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column 0 holds labels, column 1 stretches with the editors, and column 2 holds the
        /// switches. Rows 0 to 2 carry name, description and the active box, and a relative fourth
        /// row takes the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.activeCheckBox = new MyCheckEdit();
            this.myLabelControl1 = new MyLabelControl();
            this.label1 = new MyLabelControl();
            this.nameTextBox = new MyTextEdit();
            this.descriptionTextBox = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor();
            this.descriptionLegalEntityControl = new LegalEntitySwitchControl();
            this.nameLegalEntityControl = new LegalEntitySwitchControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.activeCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // activeCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.activeCheckBox, 1);
            this.activeCheckBox.Dock = DockStyle.Top;
            this.activeCheckBox.Location = new System.Drawing.Point(88, 213);
            this.activeCheckBox.Margin = new Padding(0);
            this.activeCheckBox.Name = "activeCheckBox";
            this.activeCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.activeCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.activeCheckBox.Properties.Appearance.Options.UseFont = true;
            this.activeCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.activeCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.activeCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.activeCheckBox.Properties.AutoWidth = true;
            this.activeCheckBox.Properties.Caption = "&Aktiv";
            this.myNormalTablePanel1.SetRow(this.activeCheckBox, 2);
            this.activeCheckBox.Size = new System.Drawing.Size(280, 17);
            this.activeCheckBox.TabIndex = 17;
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.Dock = DockStyle.Top;
            this.myLabelControl1.ImeMode = ImeMode.NoControl;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 39);
            this.myLabelControl1.Margin = new Padding(0, 3, 7, 3);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 1);
            this.myLabelControl1.Size = new System.Drawing.Size(81, 17);
            this.myLabelControl1.TabIndex = 3;
            this.myLabelControl1.Text = "Beschreibung:";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Margin = new Padding(0, 3, 7, 3);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(38, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
            this.nameTextBox.Dock = DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(88, 0);
            this.nameTextBox.Margin = new Padding(0, 0, 4, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = "Name";
            this.nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(276, 30);
            this.nameTextBox.TabIndex = 1;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.ArticleID = 0;
            this.myNormalTablePanel1.SetColumn(this.descriptionTextBox, 1);
            this.descriptionTextBox.Dock = DockStyle.Fill;
            this.descriptionTextBox.FieldDefinition = null;
            this.descriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.descriptionTextBox.FontsChanged = false;
            this.descriptionTextBox.IsFormMainWindow = false;
            this.descriptionTextBox.IsModified = false;
            this.descriptionTextBox.Location = new System.Drawing.Point(88, 36);
            this.descriptionTextBox.Margin = new Padding(0, 0, 4, 6);
            this.descriptionTextBox.MinimalEditor = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Padding = new Padding(1);
            this.myNormalTablePanel1.SetRow(this.descriptionTextBox, 1);
            this.descriptionTextBox.Size = new System.Drawing.Size(276, 171);
            this.descriptionTextBox.TabIndex = 4;
            // 
            // descriptionLegalEntityControl
            // 
            this.descriptionLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.descriptionLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.descriptionLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.descriptionLegalEntityControl.Appearance.Options.UseBackColor = true;
            this.descriptionLegalEntityControl.Appearance.Options.UseFont = true;
            this.descriptionLegalEntityControl.Appearance.Options.UseForeColor = true;
            this.descriptionLegalEntityControl.AutoScrollPositionX = 0;
            this.descriptionLegalEntityControl.AutoScrollPositionY = 0;
            this.descriptionLegalEntityControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.descriptionLegalEntityControl, 2);
            this.descriptionLegalEntityControl.Dock = DockStyle.Top;
            this.descriptionLegalEntityControl.Location = new System.Drawing.Point(368, 36);
            this.descriptionLegalEntityControl.Margin = new Padding(0);
            this.descriptionLegalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            this.descriptionLegalEntityControl.MinimumSize = new System.Drawing.Size(61, 26);
            this.descriptionLegalEntityControl.Name = "descriptionLegalEntityControl";
            this.myNormalTablePanel1.SetRow(this.descriptionLegalEntityControl, 1);
            this.descriptionLegalEntityControl.Size = new System.Drawing.Size(61, 26);
            this.descriptionLegalEntityControl.TabIndex = 5;
            // 
            // nameLegalEntityControl
            // 
            this.nameLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.nameLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            this.nameLegalEntityControl.Appearance.Options.UseFont = true;
            this.nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            this.nameLegalEntityControl.AutoScrollPositionX = 0;
            this.nameLegalEntityControl.AutoScrollPositionY = 0;
            this.nameLegalEntityControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.nameLegalEntityControl, 2);
            this.nameLegalEntityControl.Dock = DockStyle.Top;
            this.nameLegalEntityControl.Location = new System.Drawing.Point(368, 0);
            this.nameLegalEntityControl.Margin = new Padding(0);
            this.nameLegalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            this.nameLegalEntityControl.MinimumSize = new System.Drawing.Size(61, 26);
            this.nameLegalEntityControl.Name = "nameLegalEntityControl";
            this.myNormalTablePanel1.SetRow(this.nameLegalEntityControl, 0);
            this.nameLegalEntityControl.Size = new System.Drawing.Size(61, 26);
            this.nameLegalEntityControl.TabIndex = 2;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F)
            });
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.descriptionTextBox);
            this.myNormalTablePanel1.Controls.Add(this.activeCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.descriptionLegalEntityControl);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.nameLegalEntityControl);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.myNormalTablePanel1.Size = new System.Drawing.Size(429, 230);
            this.myNormalTablePanel1.TabIndex = 18;
            // 
            // ShopCategoryCoreEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.Name = "ShopCategoryCoreEditControl";
            this.Size = new System.Drawing.Size(429, 230);
            ((System.ComponentModel.ISupportInitialize)(this.activeCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private MyCheckEdit activeCheckBox;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor descriptionTextBox;
        private MyLabelControl myLabelControl1;
        private MyLabelControl label1;
        private LegalEntitySwitchControl descriptionLegalEntityControl;
        private LegalEntitySwitchControl nameLegalEntityControl;
        private MyTextEdit nameTextBox;
        private MyNormalTablePanel myNormalTablePanel1;
    }
}
