/*
 * Edits the core fields of a shop article model in a DevExpress user control. Initialize stores
 * the model and binds the name, description and price editors to multi-language text through the
 * legal entity switch control. It then fills the VAT list and, in simple-shop mode, hides the
 * entity selector. FillItemToControls copies model values into the editors and
 * FillControlsToItemAsync writes them back, so Initialize must run before either. A base-price
 * editor is created lazily inside a popup container opened by a drop-down button. Most edit events
 * end in notifyNeedUpdateUI, whose update pass makes that editor recalculate its values.
 */
#region using...

#region NameSpace System...
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
#endregion


#region NameSpace DevExpress...
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
#endregion

#region  NameSpace NorvoFen...
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.Shop.Grundpreis;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Tools;
 #endregion

#endregion

namespace NorvoFen.Main.Shop.Articles
{
    public class ShopArticleCoreEditControl : DevExpressXtraUserControlBase
    {
        #region member variables...

        /// <summary>
        /// Article being edited, set by Initialize. FillItemToControls dereferences it without a
        /// null check, while FillControlsToItemAsync skips the model writes when it is null.
        /// </summary>
        private ShopArticleModel _model;

        /// <summary>
        /// Hosts the lazily created base-price control as its only child. It is assigned only in
        /// the constructor outside design mode, so in the designer it stays null.
        /// </summary>
        private readonly MyPopupControlContainer grundpreisDropDownContainer;

        #endregion


        #region Erzeugung/Vernichtung...
         
        public ShopArticleCoreEditControl()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // The weight editor gets the same currency-style configuration as the price
                // editors, but with the fixed unit "kg" instead of a currency code.
                MySpinEditForCurrencyAndCoConfigurator.ConfigureForCurrencyAndCo(this.weightControl, "kg");

                this.grundpreisDropDownContainer = new MyPopupControlContainer();
                this.grundpreisDropDownContainer.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                this.grundpreisDropDownContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                // The popup is shown through the bar manager. The Load handler later points that
                // manager's Form at the hosting form.
                this.grundpreisDropDownContainer.Manager = this.barManager;
                this.grundpreisDropDownContainer.Visible = false;
                // Opening and closing the popup both request a UI update, so the base-price values
                // are recalculated around each edit.
                this.grundpreisDropDownContainer.CloseUp += new System.EventHandler(this.grundpreisDropDownContainer_CloseUp);
                this.grundpreisDropDownContainer.Popup += new System.EventHandler(this.grundpreisDropDownContainer_Popup);

                this.Controls.Add(this.grundpreisDropDownContainer);

                // Attaching the container here makes the drop-down button open it. Its content is
                // created only by checkInitializeGrundpreisControl.
                this.buttonGrundpreis.DropDownControl = this.grundpreisDropDownContainer;
            }
        }
        #endregion


        #region NorvoFen Verwaltung...

        /// <summary>
        /// Each binding pairs an editor with one entry of the model's multi-language text. Only the
        /// name binding carries Key "Name", which CanStore later checks with IsEmptyForKey("Name").
        /// Switching the entity calls updateUnitLabel, so currency units and VAT rates follow the
        /// selected entity.
        /// </summary>
        public void Initialize(ShopArticleModel model)
        {
            _model = model;

            ShopContext shopContext = MainHost.Instance.ShopContext;

            this.legalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new ConnectBindingInformation[]
                {
                    new ConnectBindingInformation() { BindedControl = this.nameTextBox, BindedText = _model.ToMultiLanguageText()["Name"], Key = "Name" },
                    new ConnectBindingInformation() { BindedControl = this.descriptionTextBox, BindedText = _model.ToMultiLanguageText()["ShortDescription"] },
                    new ConnectBindingInformation() { BindedControl = this.priceControl, BindedText = _model.ToMultiLanguageText()["Price"] },
                    new ConnectBindingInformation() { BindedControl = this.nonReducedPriceControl, BindedText = _model.ToMultiLanguageText()["NonReducedPrice"] },
                    new ConnectBindingInformation() { BindedControl = this.longDescriptionControl, BindedText = _model.ToMultiLanguageText()["Description"] }

                },
                OnSelectedLegalEntityChanged = updateUnitLabel,
                DisplayKind = DisplayKind.All
            });

            // Fills the VAT list for whatever entity is selected now. It returns without changes
            // when none is selected yet.
            adjustVatFactorComboBox();

            ShopSettingsController settingsController = new ShopSettingsController(shopContext);
            // In simple-shop mode the entity rows are hidden. Simulating a selection change plus
            // calling updateUnitLabel still runs the entity-dependent setup that a visible
            // selector would trigger.
            if (settingsController.CalculatedUseSimpleOnlineShop)
            {
                this.legalEntityLabel.SetParentTablePanelRowVisibility(false, true);
                this.legalEntityControl.SetParentTablePanelRowVisibility(false, true);

                this.legalEntityControl.SimulateSelectedIndexChanged();

                updateUnitLabel();
            }

            this.notifyNeedUpdateUI();
        }
 
        /// <summary>
        /// Runs only when the update controller allows it. The base-price control may not exist
        /// yet, hence the null-conditional call before the base update.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(base.UuiController))
            {
                this.grundpreisControl?.NeedRecalculateValues();
                base.DoUpdateUI(information);
            }
        }

        /// <summary>
        /// Rebuilds the VAT choices from the selected entity's factors. The combo index is saved
        /// and restored because the model stores an index (VatFactorToUse), not a rate. That index
        /// counts only the distinct, selectable factors. Example: factors {0.19, 0.07, 0.19} give
        /// items "19 %" and "7 %", where 0.19 × 100 = 19 passes through RoundingHelper.Round.
        /// </summary>
        private void adjustVatFactorComboBox()
        {
            if (this.legalEntityControl?.SelectedLegalEntity?.Model == null)
            {
                return;
            }

            int oldIndex = this.vatFactorComboBox.SelectedIndex;

            this.vatFactorComboBox.Properties.Items.Clear();

            decimal[] vatFactors = this.legalEntityControl.SelectedLegalEntity.Model.GetVatFactors();

            /* Remove duplicates */
            HashSet<decimal> addedVatFactors = new HashSet<decimal>();
            // The set keeps only the first occurrence of each factor, so the list order follows
            // the entity's array.
            foreach (decimal vatFactor in vatFactors)
            {
                if (!addedVatFactors.Contains(vatFactor))
                {
                    if (vatFactor.IsSelectableVatFactor())
                    {
                        addedVatFactors.Add(vatFactor);
                        this.vatFactorComboBox.Properties.Items.Add((RoundingHelper.Round(vatFactor * 100) + " %"));
                    }
                }
            }

            this.vatFactorComboBox.SelectedIndex = oldIndex;
        }

        /// <summary>
        /// Reads the price editor directly, in the currency of the currently selected entity.
        /// </summary>
        public decimal Preis
        {
            get
            {
                return this.priceControl.Value;
            }
        }

        /// <summary>
        /// Follows the entity switch, so the value changes when the user picks another entity.
        /// </summary>
        public string CurrencyCode
        {
            get
            {
                return this.legalEntityControl.SelectedLegalEntity.CurrencyCode;
            }
        }

        /// <summary>
        /// Reconfigures both price editors with the selected entity's currency code. It then
        /// rebuilds the VAT list, because the rates belong to the entity.
        /// </summary>
        private void updateUnitLabel()
        {
            string currencyCode = this.legalEntityControl.SelectedLegalEntity.CurrencyCode;
            MySpinEditForCurrencyAndCoConfigurator.ConfigureForCurrencyAndCo(this.priceControl, currencyCode);
            MySpinEditForCurrencyAndCoConfigurator.ConfigureForCurrencyAndCo(this.nonReducedPriceControl, currencyCode);

            this.adjustVatFactorComboBox();
        }

        /// <summary>
        /// The VAT index is applied as a combo position, so the list must already hold the current
        /// entity's rates. The base-price control is created first; otherwise the getter yields
        /// null for GrundpreisStoreHelper.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            this.articleNumberTextBox.Text = _model.Number;
            this.eanTextBox.Text = _model.Ean;
            this.weightControl.Value = _model.Weight;
            this.vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;
            this.isActiveCheckBox.Checked = _model.IsActive;

            this.checkInitializeGrundpreisControl();

            GrundpreisStoreHelper.FillItemToControls(_model, this.grundpreisControl);
        }

        /// <summary>
        /// The argument true is passed to GetBindedTextGroupAsync, and the awaited text group is
        /// written back via FromMultiLanguageText. Article number and EAN are stored trimmed.
        /// ValidateItem runs even when there is no model.
        /// </summary>
        public async Task FillControlsToItemAsync()
        {
            if (_model != null)
            {
                _model.FromMultiLanguageText(await this.legalEntityControl.GetBindedTextGroupAsync(true), MainHost.Instance.ShopContext);

                _model.Number = this.articleNumberTextBox.Text.Trim();
                _model.Ean = this.eanTextBox.Text.Trim();
                _model.Weight = this.weightControl.Value;
                _model.VatFactorToUse = this.vatFactorComboBox.SelectedIndex;
                _model.IsActive = this.isActiveCheckBox.Checked;

                this.checkInitializeGrundpreisControl();

                GrundpreisStoreHelper.FillControlsToItem(this.grundpreisControl, _model);
            }

            base.ValidateItem();
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // Guarantees the base-price control exists before any fill pass uses it.
            this.checkInitializeGrundpreisControl();
        }
        #endregion


        #region Tools...
        /// <summary>
        /// The container's child count serves as the "already created" flag, so repeated calls
        /// create one control at most. The container takes the control's size before adding it, so
        /// the popup opens at that size. Initialize is then called through the getter, which now
        /// finds the control at index 0.
        /// </summary>
        private void checkInitializeGrundpreisControl()
        {
            if (this.grundpreisDropDownContainer.Controls.Count <= 0)
            {
                ShopArticleGrundpreisControl grundpreisControl = new ShopArticleGrundpreisControl()
                { 
                    Dock = DockStyle.Fill 
                };

                this.grundpreisDropDownContainer.Size = grundpreisControl.Size;
                this.grundpreisDropDownContainer.Controls.Add(grundpreisControl);

                this.grundpreisControl.Initialize(this);
            }
        }

        /// <summary>
        /// Returns the container's first child when it is a ShopArticleGrundpreisControl, and null
        /// when the container is empty or holds anything else.
        /// </summary>
        private ShopArticleGrundpreisControl grundpreisControl
        {
            get
            {
                if (this.grundpreisDropDownContainer.Controls.Count > 0)
                {
                    ShopArticleGrundpreisControl result = this.grundpreisDropDownContainer.Controls[0] as ShopArticleGrundpreisControl;
                    if (result != null)
                    {
                        return result;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Storing requires three things: a non-empty name, a non-whitespace article number, and a
        /// base-price control that is either absent or reports CanStore. EAN, price and weight are
        /// not checked.
        /// </summary>
        public async Task<bool> CanStore()
        {
            bool isNameEmpty = await this.legalEntityControl.IsEmptyForKey("Name");

            return !isNameEmpty &&
                    !string.IsNullOrWhiteSpace(this.articleNumberTextBox.Text) &&
                    (this.grundpreisControl == null || this.grundpreisControl.CanStore);
        }

        /// <summary>
        /// Marks the UI as stale and immediately runs an update pass with null information, which
        /// reaches DoUpdateUI.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            base.NotifyNeedUpdateUI();
            base.PerformUpdateUI(null);
        }
        #endregion


        #region Eventhandler...
        private void ShopArticleCoreEditControl_Load(object sender, EventArgs e)
        {
            // InitializeComponent set the bar manager's Form to this control. Once placed, the
            // control switches it to the containing form, or keeps itself when it has none.
            this.barManager.Form = (Control)this.FindForm() ?? this;
        }
        #endregion


        #region Eventhandler...
        private void isActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void legalEntityControl_TextHasChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        /// <summary>
        /// Also handles nameTextBox edits, since InitializeComponent wires both editors to this
        /// handler.
        /// </summary>
        private void articleNumberTextBox_EditValueChanged_1(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void eanTextBox_EditValueChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void weightControl_EditValueChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        /// <summary>
        /// The count is ignored; a variant change only triggers a UI update.
        /// </summary>
        public void NotifyVariantCountChanged(int variantCount)
        {
            this.notifyNeedUpdateUI();
        }

        private void grundpreisDropDownContainer_CloseUp(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void grundpreisDropDownContainer_Popup(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }
        #endregion

        #region Vom Designer generierter Code...

        private System.ComponentModel.IContainer components;
        private BrowserBasedHtmlEditor descriptionTextBox;
        private MyCheckEdit isActiveCheckBox;
        private MySpinEdit weightControl;
        private MyLabelControl labelControl22;
        private MyTextEdit eanTextBox;
        private MyLabelControl myLabelControl4;
        private MyTextEdit articleNumberTextBox;
        private MyLabelControl myLabelControl2;
        private MyLabelControl myLabelControl9;
        private MyLabelControl myLabelControl7;
        private LegalEntitySwitchControl legalEntityControl;
        private MySpinEdit nonReducedPriceControl;
        private MySpinEdit priceControl;
        private MyLabelControl legalEntityLabel;
        private MyLabelControl myLabelControl5;
        private MyLabelControl priceLabel;
        private MyComboBoxEdit vatFactorComboBox;
        private MyLabelControl vatLabel;
        private VerticalLineUserControl verticalLineUserControl1;
        private MyLabelControl myLabelControl1;
        private BrowserBasedHtmlEditor longDescriptionControl;
        private MyTextEdit nameTextBox;
        private MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MyDropDownButton buttonGrundpreis;
        private DevExpress.XtraBars.BarButtonItem buttonDelete2;
        private DevExpress.XtraBars.BarSubItem buttonView;
        private DevExpress.XtraBars.BarButtonItem buttonProperties;
        private DevExpress.XtraBars.BarCheckItem buttonShowDetails;
        private MyNormalTablePanel outerTablePanel;
        private MyNormalTablePanel rightTablePanel;
        private MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// The components container owns the bar manager, which was constructed with it, so
        /// disposing it releases the manager as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        /// <summary>
        /// Builds the layout as a three-column outer table. The left panel holds the title, the
        /// long description and the short description; a one-pixel line separates the columns. The
        /// auto-sized right panel has sixteen auto-size rows (entity, price, base-price button,
        /// regular price, VAT, article number, EAN, weight, active) and a relative filler row. The
        /// spin editors start at 5 until real values are filled in.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            descriptionTextBox = new BrowserBasedHtmlEditor();
            isActiveCheckBox = new MyCheckEdit();
            weightControl = new MySpinEdit();
            labelControl22 = new MyLabelControl();
            eanTextBox = new MyTextEdit();
            myLabelControl4 = new MyLabelControl();
            articleNumberTextBox = new MyTextEdit();
            myLabelControl2 = new MyLabelControl();
            myLabelControl7 = new MyLabelControl();
            myLabelControl9 = new MyLabelControl();
            legalEntityControl = new LegalEntitySwitchControl();
            nonReducedPriceControl = new MySpinEdit();
            priceControl = new MySpinEdit();
            legalEntityLabel = new MyLabelControl();
            myLabelControl5 = new MyLabelControl();
            priceLabel = new MyLabelControl();
            vatFactorComboBox = new MyComboBoxEdit();
            vatLabel = new MyLabelControl();
            verticalLineUserControl1 = new VerticalLineUserControl();
            myLabelControl1 = new MyLabelControl();
            longDescriptionControl = new BrowserBasedHtmlEditor();
            nameTextBox = new MyTextEdit();
            barManager = new MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            buttonDelete2 = new DevExpress.XtraBars.BarButtonItem();
            buttonView = new DevExpress.XtraBars.BarSubItem();
            buttonProperties = new DevExpress.XtraBars.BarButtonItem();
            buttonShowDetails = new DevExpress.XtraBars.BarCheckItem();
            buttonGrundpreis = new MyDropDownButton();
            outerTablePanel = new MyNormalTablePanel();
            rightTablePanel = new MyNormalTablePanel();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)isActiveCheckBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)weightControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)weightControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eanTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eanTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)articleNumberTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)articleNumberTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nonReducedPriceControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nonReducedPriceControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)priceControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)priceControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vatFactorComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)longDescriptionControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)outerTablePanel).BeginInit();
            outerTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightTablePanel).BeginInit();
            rightTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // descriptionTextBox
            // 
            descriptionTextBox.ArticleID = 0;
            myNormalTablePanel1.SetColumn(descriptionTextBox, 0);
            descriptionTextBox.Dock = DockStyle.Fill;
            descriptionTextBox.FieldDefinition = null;
            descriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            descriptionTextBox.FontsChanged = false;
            descriptionTextBox.IsFormMainWindow = false;
            descriptionTextBox.IsModified = false;
            descriptionTextBox.Location = new System.Drawing.Point(0, 326);
            descriptionTextBox.MinimalEditor = true;
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.Padding = new Padding(1, 1, 1, 1);
            myNormalTablePanel1.SetRow(descriptionTextBox, 5);
            descriptionTextBox.Size = new System.Drawing.Size(397, 123);
            descriptionTextBox.TabIndex = 5;
            // 
            // isActiveCheckBox
            // 
            rightTablePanel.SetColumn(isActiveCheckBox, 0);
            isActiveCheckBox.Dock = DockStyle.Top;
            isActiveCheckBox.Location = new System.Drawing.Point(0, 426);
            isActiveCheckBox.Margin = new Padding(0, 0, 0, 0);
            isActiveCheckBox.Name = "isActiveCheckBox";
            isActiveCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            isActiveCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            isActiveCheckBox.Properties.Appearance.Options.UseFont = true;
            isActiveCheckBox.Properties.Appearance.Options.UseForeColor = true;
            isActiveCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            isActiveCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            isActiveCheckBox.Properties.AutoWidth = true;
            isActiveCheckBox.Properties.Caption = "&Aktiv";
            rightTablePanel.SetRow(isActiveCheckBox, 15);
            isActiveCheckBox.Size = new System.Drawing.Size(107, 17);
            isActiveCheckBox.TabIndex = 23;
            isActiveCheckBox.CheckedChanged += new EventHandler(isActiveCheckBox_CheckedChanged);
            // 
            // weightControl
            // 
            rightTablePanel.SetColumn(weightControl, 0);
            weightControl.Dock = DockStyle.Top;
            weightControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            weightControl.Location = new System.Drawing.Point(0, 390);
            weightControl.Margin = new Padding(0, 0, 0, 6);
            weightControl.MaxWidth = 0;
            weightControl.MinWidth = 10;
            weightControl.Name = "weightControl";
            weightControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            weightControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            weightControl.Properties.Appearance.Options.UseFont = true;
            weightControl.Properties.Appearance.Options.UseForeColor = true;
            weightControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            weightControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            weightControl.Properties.AutoHeight = false;
            weightControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rightTablePanel.SetRow(weightControl, 14);
            weightControl.Size = new System.Drawing.Size(107, 30);
            weightControl.TabIndex = 22;
            weightControl.EditValueChanged += new EventHandler(weightControl_EditValueChanged);
            // 
            // labelControl22
            // 
            labelControl22.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControl22.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl22.Appearance.Options.UseFont = true;
            labelControl22.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(labelControl22, 0);
            labelControl22.IsGrayed = false;
            labelControl22.Location = new System.Drawing.Point(0, 370);
            labelControl22.Margin = new Padding(0, 0, 0, 3);
            labelControl22.Name = "labelControl22";
            rightTablePanel.SetRow(labelControl22, 13);
            labelControl22.Size = new System.Drawing.Size(48, 17);
            labelControl22.TabIndex = 21;
            labelControl22.Text = "Gewicht:";
            // 
            // eanTextBox
            // 
            rightTablePanel.SetColumn(eanTextBox, 0);
            eanTextBox.Dock = DockStyle.Top;
            eanTextBox.Location = new System.Drawing.Point(0, 334);
            eanTextBox.Margin = new Padding(0, 0, 0, 6);
            eanTextBox.Name = "eanTextBox";
            eanTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            eanTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            eanTextBox.Properties.Appearance.Options.UseFont = true;
            eanTextBox.Properties.Appearance.Options.UseForeColor = true;
            eanTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            eanTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            eanTextBox.Properties.AutoHeight = false;
            eanTextBox.Properties.MaxLength = 255;
            eanTextBox.Properties.NullValuePrompt = null;
            eanTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            rightTablePanel.SetRow(eanTextBox, 12);
            eanTextBox.Size = new System.Drawing.Size(107, 30);
            eanTextBox.TabIndex = 20;
            eanTextBox.EditValueChanged += new EventHandler(eanTextBox_EditValueChanged);
            // 
            // myLabelControl4
            // 
            myLabelControl4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl4.Appearance.Options.UseFont = true;
            myLabelControl4.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(myLabelControl4, 0);
            myLabelControl4.IsGrayed = false;
            myLabelControl4.Location = new System.Drawing.Point(0, 314);
            myLabelControl4.Margin = new Padding(0, 0, 0, 3);
            myLabelControl4.Name = "myLabelControl4";
            rightTablePanel.SetRow(myLabelControl4, 11);
            myLabelControl4.Size = new System.Drawing.Size(28, 17);
            myLabelControl4.TabIndex = 19;
            myLabelControl4.Text = "EAN:";
            // 
            // articleNumberTextBox
            // 
            rightTablePanel.SetColumn(articleNumberTextBox, 0);
            articleNumberTextBox.Dock = DockStyle.Top;
            articleNumberTextBox.Location = new System.Drawing.Point(0, 278);
            articleNumberTextBox.Margin = new Padding(0, 0, 0, 6);
            articleNumberTextBox.Name = "articleNumberTextBox";
            articleNumberTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleNumberTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            articleNumberTextBox.Properties.Appearance.Options.UseFont = true;
            articleNumberTextBox.Properties.Appearance.Options.UseForeColor = true;
            articleNumberTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            articleNumberTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            articleNumberTextBox.Properties.AutoHeight = false;
            articleNumberTextBox.Properties.MaxLength = 255;
            articleNumberTextBox.Properties.NullValuePrompt = null;
            articleNumberTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            rightTablePanel.SetRow(articleNumberTextBox, 10);
            articleNumberTextBox.Size = new System.Drawing.Size(107, 30);
            articleNumberTextBox.TabIndex = 18;
            articleNumberTextBox.EditValueChanged += new EventHandler(articleNumberTextBox_EditValueChanged_1);
            // 
            // myLabelControl2
            // 
            myLabelControl2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(myLabelControl2, 0);
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(0, 258);
            myLabelControl2.Margin = new Padding(0, 0, 0, 3);
            myLabelControl2.Name = "myLabelControl2";
            rightTablePanel.SetRow(myLabelControl2, 9);
            myLabelControl2.Size = new System.Drawing.Size(87, 17);
            myLabelControl2.TabIndex = 17;
            myLabelControl2.Text = "Artikelnummer:";
            // 
            // myLabelControl7
            // 
            myLabelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl7.Appearance.Options.UseFont = true;
            myLabelControl7.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl7, 0);
            myLabelControl7.IsGrayed = false;
            myLabelControl7.Location = new System.Drawing.Point(0, 0);
            myLabelControl7.Margin = new Padding(0, 0, 7, 3);
            myLabelControl7.Name = "myLabelControl7";
            myNormalTablePanel1.SetRow(myLabelControl7, 0);
            myLabelControl7.Size = new System.Drawing.Size(27, 17);
            myLabelControl7.TabIndex = 0;
            myLabelControl7.Text = "Titel:";
            // 
            // myLabelControl9
            // 
            myLabelControl9.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            myLabelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl9.Appearance.Options.UseFont = true;
            myLabelControl9.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl9, 0);
            myLabelControl9.IsGrayed = false;
            myLabelControl9.Location = new System.Drawing.Point(0, 306);
            myLabelControl9.Margin = new Padding(0, 0, 7, 3);
            myLabelControl9.Name = "myLabelControl9";
            myNormalTablePanel1.SetRow(myLabelControl9, 4);
            myLabelControl9.Size = new System.Drawing.Size(108, 17);
            myLabelControl9.TabIndex = 4;
            myLabelControl9.Text = "Kurzbeschreibung:";
            // 
            // legalEntityControl
            // 
            legalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            legalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            legalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            legalEntityControl.Appearance.Options.UseBackColor = true;
            legalEntityControl.Appearance.Options.UseFont = true;
            legalEntityControl.Appearance.Options.UseForeColor = true;
            legalEntityControl.AutoScrollPositionX = 0;
            legalEntityControl.AutoScrollPositionY = 0;
            legalEntityControl.AutoSize = true;
            rightTablePanel.SetColumn(legalEntityControl, 0);
            legalEntityControl.Dock = DockStyle.Top;
            legalEntityControl.Location = new System.Drawing.Point(0, 20);
            legalEntityControl.Margin = new Padding(0, 0, 0, 6);
            legalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            legalEntityControl.MinimumSize = new System.Drawing.Size(70, 26);
            legalEntityControl.Name = "legalEntityControl";
            rightTablePanel.SetRow(legalEntityControl, 1);
            legalEntityControl.Size = new System.Drawing.Size(107, 26);
            legalEntityControl.TabIndex = 8;
            legalEntityControl.TextHasChanged += new EventHandler(legalEntityControl_TextHasChanged);
            // 
            // nonReducedPriceControl
            // 
            rightTablePanel.SetColumn(nonReducedPriceControl, 0);
            nonReducedPriceControl.Dock = DockStyle.Top;
            nonReducedPriceControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            nonReducedPriceControl.Location = new System.Drawing.Point(0, 166);
            nonReducedPriceControl.Margin = new Padding(0, 0, 0, 6);
            nonReducedPriceControl.MaxWidth = 0;
            nonReducedPriceControl.MinWidth = 10;
            nonReducedPriceControl.Name = "nonReducedPriceControl";
            nonReducedPriceControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            nonReducedPriceControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            nonReducedPriceControl.Properties.Appearance.Options.UseFont = true;
            nonReducedPriceControl.Properties.Appearance.Options.UseForeColor = true;
            nonReducedPriceControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            nonReducedPriceControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nonReducedPriceControl.Properties.AutoHeight = false;
            nonReducedPriceControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rightTablePanel.SetRow(nonReducedPriceControl, 6);
            nonReducedPriceControl.Size = new System.Drawing.Size(107, 30);
            nonReducedPriceControl.TabIndex = 14;
            // 
            // priceControl
            // 
            rightTablePanel.SetColumn(priceControl, 0);
            priceControl.Dock = DockStyle.Top;
            priceControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            priceControl.Location = new System.Drawing.Point(0, 72);
            priceControl.Margin = new Padding(0, 0, 0, 12);
            priceControl.MaxWidth = 0;
            priceControl.MinWidth = 10;
            priceControl.Name = "priceControl";
            priceControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            priceControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            priceControl.Properties.Appearance.Options.UseFont = true;
            priceControl.Properties.Appearance.Options.UseForeColor = true;
            priceControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            priceControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            priceControl.Properties.AutoHeight = false;
            priceControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            rightTablePanel.SetRow(priceControl, 3);
            priceControl.Size = new System.Drawing.Size(107, 30);
            priceControl.TabIndex = 10;
            // 
            // legalEntityLabel
            // 
            legalEntityLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            legalEntityLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            legalEntityLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            legalEntityLabel.Appearance.Options.UseFont = true;
            legalEntityLabel.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(legalEntityLabel, 0);
            legalEntityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            legalEntityLabel.IsGrayed = false;
            legalEntityLabel.Location = new System.Drawing.Point(0, 0);
            legalEntityLabel.Margin = new Padding(0, 0, 0, 3);
            legalEntityLabel.Name = "legalEntityLabel";
            rightTablePanel.SetRow(legalEntityLabel, 0);
            legalEntityLabel.Size = new System.Drawing.Size(55, 17);
            legalEntityLabel.TabIndex = 7;
            legalEntityLabel.Text = "Mandant:";
            // 
            // myLabelControl5
            // 
            myLabelControl5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl5.Appearance.Options.UseFont = true;
            myLabelControl5.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(myLabelControl5, 0);
            myLabelControl5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl5.IsGrayed = false;
            myLabelControl5.Location = new System.Drawing.Point(0, 146);
            myLabelControl5.Margin = new Padding(0, 6, 0, 3);
            myLabelControl5.Name = "myLabelControl5";
            rightTablePanel.SetRow(myLabelControl5, 5);
            myLabelControl5.Size = new System.Drawing.Size(92, 17);
            myLabelControl5.TabIndex = 13;
            myLabelControl5.Text = "Regulärer Preis:";
            // 
            // priceLabel
            // 
            priceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            priceLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            priceLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            priceLabel.Appearance.Options.UseFont = true;
            priceLabel.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(priceLabel, 0);
            priceLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            priceLabel.IsGrayed = false;
            priceLabel.Location = new System.Drawing.Point(0, 52);
            priceLabel.Margin = new Padding(0, 0, 0, 3);
            priceLabel.Name = "priceLabel";
            rightTablePanel.SetRow(priceLabel, 2);
            priceLabel.Size = new System.Drawing.Size(31, 17);
            priceLabel.TabIndex = 9;
            priceLabel.Text = "Preis:";
            // 
            // vatFactorComboBox
            // 
            rightTablePanel.SetColumn(vatFactorComboBox, 0);
            vatFactorComboBox.DisplayMember = null;
            vatFactorComboBox.Dock = DockStyle.Top;
            vatFactorComboBox.Location = new System.Drawing.Point(0, 222);
            vatFactorComboBox.Margin = new Padding(0, 0, 0, 6);
            vatFactorComboBox.MaxWidth = 0;
            vatFactorComboBox.MinWidth = 0;
            vatFactorComboBox.Name = "vatFactorComboBox";
            vatFactorComboBox.Properties.AllowFocused = false;
            vatFactorComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            vatFactorComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            vatFactorComboBox.Properties.Appearance.Options.UseFont = true;
            vatFactorComboBox.Properties.Appearance.Options.UseForeColor = true;
            vatFactorComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            vatFactorComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            vatFactorComboBox.Properties.AutoHeight = false;
            vatFactorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            vatFactorComboBox.Properties.DropDownRows = 20;
            vatFactorComboBox.Properties.NullValuePrompt = null;
            vatFactorComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            vatFactorComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            rightTablePanel.SetRow(vatFactorComboBox, 8);
            vatFactorComboBox.Size = new System.Drawing.Size(107, 30);
            vatFactorComboBox.TabIndex = 16;
            // 
            // vatLabel
            // 
            vatLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            vatLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            vatLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            vatLabel.Appearance.Options.UseFont = true;
            vatLabel.Appearance.Options.UseForeColor = true;
            rightTablePanel.SetColumn(vatLabel, 0);
            vatLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            vatLabel.IsGrayed = false;
            vatLabel.Location = new System.Drawing.Point(0, 202);
            vatLabel.Margin = new Padding(0, 0, 0, 3);
            vatLabel.Name = "vatLabel";
            rightTablePanel.SetRow(vatLabel, 7);
            vatLabel.Size = new System.Drawing.Size(67, 17);
            vatLabel.TabIndex = 15;
            vatLabel.Text = "MwSt.-Satz:";
            // 
            // verticalLineUserControl1
            // 
            outerTablePanel.SetColumn(verticalLineUserControl1, 2);
            verticalLineUserControl1.Dock = DockStyle.Left;
            verticalLineUserControl1.Location = new System.Drawing.Point(417, 0);
            verticalLineUserControl1.Margin = new Padding(0, 0, 0, 0);
            verticalLineUserControl1.Name = "verticalLineUserControl1";
            outerTablePanel.SetRow(verticalLineUserControl1, 0);
            verticalLineUserControl1.Size = new System.Drawing.Size(1, 449);
            verticalLineUserControl1.TabIndex = 6;
            verticalLineUserControl1.Text = "verticalLineUserControl1";
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 56);
            myLabelControl1.Margin = new Padding(0, 0, 7, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 2);
            myLabelControl1.Size = new System.Drawing.Size(81, 17);
            myLabelControl1.TabIndex = 2;
            myLabelControl1.Text = "Beschreibung:";
            // 
            // longDescriptionControl
            // 
            longDescriptionControl.ArticleID = 0;
            myNormalTablePanel1.SetColumn(longDescriptionControl, 0);
            longDescriptionControl.Dock = DockStyle.Fill;
            longDescriptionControl.FieldDefinition = null;
            longDescriptionControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            longDescriptionControl.FontsChanged = false;
            longDescriptionControl.IsFormMainWindow = false;
            longDescriptionControl.IsModified = false;
            longDescriptionControl.Location = new System.Drawing.Point(0, 76);
            longDescriptionControl.Margin = new Padding(0, 0, 0, 6);
            longDescriptionControl.Name = "longDescriptionControl";
            longDescriptionControl.Padding = new Padding(1, 1, 1, 1);
            myNormalTablePanel1.SetRow(longDescriptionControl, 3);
            longDescriptionControl.Size = new System.Drawing.Size(397, 224);
            longDescriptionControl.TabIndex = 3;
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 0);
            nameTextBox.Dock = DockStyle.Top;
            nameTextBox.Location = new System.Drawing.Point(0, 20);
            nameTextBox.Margin = new Padding(0, 0, 0, 6);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.MaxLength = 255;
            nameTextBox.Properties.NullValuePrompt = "Artikelbezeichnung";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.ShowAlways;
            myNormalTablePanel1.SetRow(nameTextBox, 1);
            nameTextBox.Size = new System.Drawing.Size(397, 30);
            nameTextBox.TabIndex = 1;
            nameTextBox.EditValueChanged += new EventHandler(articleNumberTextBox_EditValueChanged_1);
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonDelete2, buttonView, buttonProperties, buttonShowDetails });
            barManager.MaxItemId = 13;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(548, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 449);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(548, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 449);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(548, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 449);
            // 
            // buttonDelete2
            // 
            buttonDelete2.Caption = "Löschen";
            buttonDelete2.Id = 1;
            buttonDelete2.Name = "buttonDelete2";
            // 
            // buttonView
            // 
            buttonView.Caption = "Ansicht";
            buttonView.Id = 4;
            buttonView.Name = "buttonView";
            // 
            // buttonProperties
            // 
            buttonProperties.Caption = "Eigenschaften";
            buttonProperties.Id = 11;
            buttonProperties.Name = "buttonProperties";
            // 
            // buttonShowDetails
            // 
            buttonShowDetails.Caption = "Details";
            buttonShowDetails.Id = 12;
            buttonShowDetails.Name = "buttonShowDetails";
            // 
            // buttonGrundpreis
            // 
            buttonGrundpreis.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonGrundpreis.Appearance.Options.UseFont = true;
            rightTablePanel.SetColumn(buttonGrundpreis, 0);
            buttonGrundpreis.Dock = DockStyle.Fill;
            buttonGrundpreis.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            buttonGrundpreis.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonGrundpreis.Location = new System.Drawing.Point(0, 114);
            buttonGrundpreis.Margin = new Padding(0, 0, 0, 0);
            buttonGrundpreis.MinimumSize = new System.Drawing.Size(0, 26);
            buttonGrundpreis.Name = "buttonGrundpreis";
            rightTablePanel.SetRow(buttonGrundpreis, 4);
            buttonGrundpreis.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonGrundpreis.Size = new System.Drawing.Size(107, 26);
            buttonGrundpreis.TabIndex = 11;
            buttonGrundpreis.TabStop = false;
            buttonGrundpreis.Text = "GRUNDPREIS";
            // 
            // outerTablePanel
            // 
            outerTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 4F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F) });
            outerTablePanel.Controls.Add(rightTablePanel);
            outerTablePanel.Controls.Add(myNormalTablePanel1);
            outerTablePanel.Controls.Add(verticalLineUserControl1);
            outerTablePanel.Dock = DockStyle.Fill;
            outerTablePanel.Location = new System.Drawing.Point(0, 0);
            outerTablePanel.Name = "outerTablePanel";
            outerTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            outerTablePanel.Size = new System.Drawing.Size(548, 449);
            outerTablePanel.TabIndex = 28;
            // 
            // rightTablePanel
            // 
            rightTablePanel.AutoSize = true;
            outerTablePanel.SetColumn(rightTablePanel, 4);
            rightTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            rightTablePanel.Controls.Add(legalEntityLabel);
            rightTablePanel.Controls.Add(legalEntityControl);
            rightTablePanel.Controls.Add(priceLabel);
            rightTablePanel.Controls.Add(priceControl);
            rightTablePanel.Controls.Add(buttonGrundpreis);
            rightTablePanel.Controls.Add(myLabelControl5);
            rightTablePanel.Controls.Add(isActiveCheckBox);
            rightTablePanel.Controls.Add(weightControl);
            rightTablePanel.Controls.Add(vatFactorComboBox);
            rightTablePanel.Controls.Add(labelControl22);
            rightTablePanel.Controls.Add(nonReducedPriceControl);
            rightTablePanel.Controls.Add(eanTextBox);
            rightTablePanel.Controls.Add(vatLabel);
            rightTablePanel.Controls.Add(myLabelControl4);
            rightTablePanel.Controls.Add(myLabelControl2);
            rightTablePanel.Controls.Add(articleNumberTextBox);
            rightTablePanel.Dock = DockStyle.Fill;
            rightTablePanel.Location = new System.Drawing.Point(441, 0);
            rightTablePanel.Name = "rightTablePanel";
            outerTablePanel.SetRow(rightTablePanel, 0);
            rightTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            rightTablePanel.Size = new System.Drawing.Size(107, 449);
            rightTablePanel.TabIndex = 29;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            outerTablePanel.SetColumn(myNormalTablePanel1, 0);
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(myLabelControl7);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(longDescriptionControl);
            myNormalTablePanel1.Controls.Add(myLabelControl9);
            myNormalTablePanel1.Controls.Add(descriptionTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            outerTablePanel.SetRow(myNormalTablePanel1, 0);
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(397, 449);
            myNormalTablePanel1.TabIndex = 30;
            // 
            // ShopArticleCoreEditControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(outerTablePanel);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ShopArticleCoreEditControl";
            Size = new System.Drawing.Size(548, 449);
            Load += new EventHandler(ShopArticleCoreEditControl_Load);
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)isActiveCheckBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)weightControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)weightControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)eanTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)eanTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)articleNumberTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)articleNumberTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)nonReducedPriceControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nonReducedPriceControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)priceControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)priceControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)vatFactorComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)longDescriptionControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)outerTablePanel).EndInit();
            outerTablePanel.ResumeLayout(false);
            outerTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)rightTablePanel).EndInit();
            rightTablePanel.ResumeLayout(false);
            rightTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
