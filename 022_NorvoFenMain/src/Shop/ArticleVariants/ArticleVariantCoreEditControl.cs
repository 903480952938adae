/*
 * Edits one shop article variant: its article number, EAN, weight, a price and a regular price per
 * legal entity, a per-variant base price (Grundpreis) and images. The constructor lays out the
 * editors and registers this control with GrundpreisControlHelper through the IGrundpreisControl
 * interface. Initialize must then be given the model, because FillItemToControls and
 * FillControlsToItem skip the model fields while it is null. Most field edits call
 * notifyNeedUpdateUI, which goes through DoUpdateUI to a full base-price recalculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Grundpreis;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.ArticleVariants
{
    /// <summary>
    /// The interface is implemented explicitly, so the base-price editors and values can only be
    /// reached by casting to IGrundpreisControl, not through the class itself.
    /// </summary>
    public class ArticleVariantCoreEditControl : DevExpressXtraUserControlBase, NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl
    {
        /// <summary>
        /// Stays null until Initialize runs; every fill method checks it before touching the model.
        /// </summary>
        private NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleVariantModel _model;

        private System.ComponentModel.IContainer components;
        private LegalEntitySwitchControl legalEntityControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit priceControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl legalEntityLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl priceLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit articleNumberTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit eanTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit weightControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl22;
        private ShopArticleVariantImageEditControl imageControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl nonReducedPriceLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit nonReducedPriceControl;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl lineUserControl1;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl lineUserControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl grundpreisBasiseinheitLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit grundpreisBasiseinheitValueControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit grundpreisCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl grundpreisMasseinheitLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit grundpreisMasseinheitValueControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit grundpreisMasseinheitUnitControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit grundpreisBasiseinheitUnitControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl grundpreisLabel;
        private MyNormalTablePanel child1TablePanel;
        private MyNormalTablePanel child2TablePanel;
        private MyNormalTablePanel mainTablePanel;

        /// <summary>
        /// A plain auto-property; nothing in this class assigns it.
        /// </summary>
        DevExpressXtraUserControlBase NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.Owner { get; set; }
        /// <summary>
        /// Reads the spin edit live, so base-price calculations use the price currently entered,
        /// not the value stored in the model.
        /// </summary>
        decimal NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.Preis => this.priceControl.Value;
        /// <summary>
        /// Falls back to an empty string when no legal entity is selected, so callers never get
        /// null.
        /// </summary>
        string NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.CurrencyCode => this.legalEntityControl.SelectedLegalEntity?.CurrencyCode ?? string.Empty;
        NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisCheckEdit => grundpreisCheckEdit;
        NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisLabel => grundpreisLabel;
        NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisMasseinheitValueControl => grundpreisMasseinheitValueControl;
        NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisMasseinheitLabel => grundpreisMasseinheitLabel;
        NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisMasseinheitUnitControl => grundpreisMasseinheitUnitControl;
        NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisBasiseinheitValueControl => grundpreisBasiseinheitValueControl;
        NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisBasiseinheitLabel => grundpreisBasiseinheitLabel;
        NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit NorvoFen.Main.Shop.Grundpreis.IGrundpreisControl.GrundpreisBasiseinheitUnitControl => grundpreisBasiseinheitUnitControl;

        /// <summary>
        /// Only exposed here; no code in this class assigns it.
        /// </summary>
        public NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis.ShopCalculatedGrundpreis LatestCalculationResult { get; set; }

        public ArticleVariantCoreEditControl()
        {
            this.InitializeComponent();

            // At design time the grid setting, the kg unit and the base-price registration are
            // skipped, and only the designer layout applies.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.mainTablePanel.ShowGrid = NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
                this.child1TablePanel.ShowGrid = NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
                this.child2TablePanel.ShowGrid = NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();

                // Weight always shows kg, while both price editors take their unit from the
                // selected legal entity in updateUnitLabel.
                NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEditForCurrencyAndCoConfigurator.ConfigureForCurrencyAndCo(this.weightControl, "kg");

                // Registration happens before any model is loaded, so the helper is already
                // attached when Initialize and the fill methods run.
                NorvoFen.Main.Shop.Grundpreis.GrundpreisControlHelper.Initialize(this, this);
            }
        }

        public void Initialize(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleVariantModel model)
        {
            _model = model;

            var shopContext = MainHost.Instance.ShopContext;
            // Binds both price editors to the model's "Price" and "NonReducedPrice" multi-language
            // texts, keyed by the legal entity switch; FillControlsToItem reads them back through
            // GetBindedTextGroup. Each selection change reruns updateUnitLabel so the currency
            // suffix follows the entity.
            this.legalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new[]
                {
                    new ConnectBindingInformation() { BindedControl = priceControl, BindedText = _model.ToMultiLanguageText(shopContext)["Price"], PropertyMode = PropertyMode.LanguageCode },
                    new ConnectBindingInformation() { BindedControl = nonReducedPriceControl, BindedText = _model.ToMultiLanguageText(shopContext)["NonReducedPrice"], PropertyMode = PropertyMode.LanguageCode }
                },
                OnSelectedLegalEntityChanged = updateUnitLabel,
                DisplayKind = DisplayKind.All
            });

            this.imageControl.Initialize(_model);

            // In simple-shop mode the legal entity row is hidden and the dependent controls move
            // up one row: price goes from row 1 to 0 and regular price from 2 to 1. The article
            // number column is not moved, so article number stays beside price.
            if (new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop)
            {
                this.legalEntityLabel.Visible = false;
                this.legalEntityControl.Visible = false;
                this.legalEntityDependentControls.ForEach(c =>
                {
                    this.child1TablePanel.SetRow(c, this.child1TablePanel.GetRow(c) - 1);
                });

                // With the switch hidden, the selection path is triggered explicitly and the
                // currency unit is applied directly, so the price editors still get a currency.
                this.legalEntityControl.SimulateSelectedIndexChanged();
                updateUnitLabel();
            }
        }

        public void NeedRecalculateValues()
        {
            NorvoFen.Main.Shop.Grundpreis.GrundpreisControlHelper.RecalcEverything(this);
        }

        /// <summary>
        /// Lets a caller read the image editor's current height.
        /// </summary>
        public int ImageControlHeight => this.imageControl.Height;

        /// <summary>
        /// Builds a new list on every access; it holds the six controls of the first two columns
        /// that depend on a legal entity.
        /// </summary>
        private List<Control> legalEntityDependentControls => new(6)
        {
            this.legalEntityLabel,
            this.legalEntityControl,
            this.priceLabel,
            this.priceControl,
            this.nonReducedPriceLabel,
            this.nonReducedPriceControl
        };

        private void updateUnitLabel()
        {
            // Holds a currency code despite the variable name; an empty string is passed on when
            // nothing is selected.
            var langCode = this.legalEntityControl.SelectedLegalEntity?.CurrencyCode ?? string.Empty;
            NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEditForCurrencyAndCoConfigurator.ConfigureForCurrencyAndCo(this.priceControl, langCode);
            NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEditForCurrencyAndCoConfigurator.ConfigureForCurrencyAndCo(this.nonReducedPriceControl, langCode);
        }

        /// <summary>
        /// Null number or EAN shows as an empty box. Prices are not set here because they arrive
        /// through the legal entity binding.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            if (this._model != null)
            {
                articleNumberTextBox.Text = this._model.Number ?? string.Empty;
                eanTextBox.Text = this._model.Ean ?? string.Empty;
                weightControl.Value = this._model.Weight;

                NorvoFen.Main.Shop.Grundpreis.GrundpreisStoreHelper.FillItemToControls(this._model, this);
            }
        }

        /// <summary>
        /// Prices from the binding group are written first, then the trimmed number and EAN, the
        /// weight and finally the base-price fields. ValidateItem runs even when no model is set.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (this._model != null)
            {
                this._model.FromMultiLanguageText(this.legalEntityControl.GetBindedTextGroup(true), MainHost.Instance.ShopContext);
                this._model.Number = this.articleNumberTextBox.Text.Trim();
                this._model.Ean = this.eanTextBox.Text.Trim();
                this._model.Weight = this.weightControl.Value;

                NorvoFen.Main.Shop.Grundpreis.GrundpreisStoreHelper.FillControlsToItem(this, this._model);
            }

            this.ValidateItem();
        }

        /// <summary>
        /// A whitespace-only article number counts as blank and blocks storing, as does any refusal
        /// from the base-price helper.
        /// </summary>
        public bool CanStore => !string.IsNullOrWhiteSpace(articleNumberTextBox.Text) && NorvoFen.Main.Shop.Grundpreis.GrundpreisControlHelper.CanStore(this);

        /// <summary>
        /// Marks the UI as needing an update and then performs it at once, which ends in
        /// DoUpdateUI.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            this.NotifyNeedUpdateUI();
            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// Recalculation runs before the base update, so the refreshed base-price values are in
        /// place when the base class updates the UI; nothing happens if the controller declines.
        /// </summary>
        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(base.UuiController))
            {
                this.NeedRecalculateValues();
                base.DoUpdateUI(information);
            }
        }

        private void articleNumberTextBox_EditValueChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void eanTextBox_EditValueChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void legalEntityControl_TextHasChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        /// <summary>
        /// Shared by the price and regular price editors; both are subscribed in
        /// InitializeComponent.
        /// </summary>
        private void priceControl_EditValueChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void weightControl_EditValueChanged(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        private void imageControl_NeedUpdateUI(object sender, EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }

        /// <summary>
        /// Row 0 of mainTablePanel is the 2-pixel row that holds lineUserControl1.
        /// </summary>
        public void HideTopLine()
        {
            this.lineUserControl1.SetParentTablePanelRowVisibility(false, true);
            this.mainTablePanel.Rows[0].Visible = false;
        }

        private void mySimpleSvgPictureControl2_Click(object sender, EventArgs e)
        {
            // The help icon next to the base-price checkbox runs this online command.
            MainHost.Instance.ExecuteOnlineCommand("ShopGrundpreisFuerVarianteHelp", null);
        }

        /// <summary>
        /// Returns the vertical pixels between the bottom of the lowest control and the inner
        /// bottom edge of mainTablePanel. For example, with a panel bottom of 700 on screen,
        /// padding 0 and a control bottom of 668, the gap is 32.
        /// </summary>
        public int GetGap()
        {
            int tablePanelBottomInScreen = mainTablePanel.RectangleToScreen(mainTablePanel.ClientRectangle).Bottom;
            // The bottom padding is converted to the current DPI before subtracting, so both
            // values are in the same screen pixels.
            tablePanelBottomInScreen -= NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, mainTablePanel.Padding.Bottom, 0f);

            Control descriptionControl = this.mainTablePanel.GetBottommostControl();
            if (descriptionControl == null)
            {
                // With no controls in the panel there is nothing to measure, so the gap is zero.
                return 0;
            }

            int descriptionBottomInScreen = descriptionControl.RectangleToScreen(descriptionControl.ClientRectangle).Bottom;
            int gap = tablePanelBottomInScreen - descriptionBottomInScreen;

            return gap;
        }

        protected override void Dispose(bool disposing)
        {
            // The component container owns the tooltip controller and releases it here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The mainTablePanel rows, top to bottom, are: line (row 0), first field grid (row 2),
        /// line (row 4), base-price checkbox and help icon (row 6), base-price text (row 8), unit
        /// grid (row 10), separator (row 12), image heading (row 14) and image editor (row 16). No
        /// change handlers are attached to the base-price editors in this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleVariantCoreEditControl));
            this.priceControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.legalEntityLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.priceLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.articleNumberTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.eanTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.weightControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.labelControl22 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.nonReducedPriceLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.nonReducedPriceControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.imageControl = new ShopArticleVariantImageEditControl();
            this.legalEntityControl = new LegalEntitySwitchControl();
            this.separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.myLabelBoldControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            this.lineUserControl1 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.lineUserControl2 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.grundpreisBasiseinheitLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.grundpreisBasiseinheitValueControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.grundpreisCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.grundpreisMasseinheitLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.grundpreisMasseinheitValueControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.toolTipController = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
            this.mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.grundpreisMasseinheitUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.grundpreisBasiseinheitUnitControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.grundpreisLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.child1TablePanel = new MyNormalTablePanel();
            this.child2TablePanel = new MyNormalTablePanel();
            this.mainTablePanel = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.priceControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.articleNumberTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.articleNumberTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eanTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eanTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonReducedPriceControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonReducedPriceControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitUnitControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.child1TablePanel)).BeginInit();
            this.child1TablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.child2TablePanel)).BeginInit();
            this.child2TablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // priceControl
            // 
            this.child1TablePanel.SetColumn(this.priceControl, 1);
            this.priceControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.priceControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.priceControl.Location = new System.Drawing.Point(99, 36);
            this.priceControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.priceControl.MaxWidth = 0;
            this.priceControl.MinWidth = 10;
            this.priceControl.Name = "priceControl";
            this.priceControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.priceControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.priceControl.Properties.Appearance.Options.UseFont = true;
            this.priceControl.Properties.Appearance.Options.UseForeColor = true;
            this.priceControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.priceControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.priceControl.Properties.AutoHeight = false;
            this.priceControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.child1TablePanel.SetRow(this.priceControl, 1);
            this.priceControl.Size = new System.Drawing.Size(107, 30);
            this.priceControl.TabIndex = 3;
            this.priceControl.EditValueChanged += new System.EventHandler(this.priceControl_EditValueChanged);
            // 
            // legalEntityLabel
            // 
            this.legalEntityLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntityLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.legalEntityLabel.Appearance.Options.UseFont = true;
            this.legalEntityLabel.Appearance.Options.UseForeColor = true;
            this.child1TablePanel.SetColumn(this.legalEntityLabel, 0);
            this.legalEntityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.legalEntityLabel.IsGrayed = false;
            this.legalEntityLabel.Location = new System.Drawing.Point(0, 9);
            this.legalEntityLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.legalEntityLabel.Name = "legalEntityLabel";
            this.child1TablePanel.SetRow(this.legalEntityLabel, 0);
            this.legalEntityLabel.Size = new System.Drawing.Size(55, 17);
            this.legalEntityLabel.TabIndex = 0;
            this.legalEntityLabel.Text = "Mandant:";
            // 
            // priceLabel
            // 
            this.priceLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.priceLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.priceLabel.Appearance.Options.UseFont = true;
            this.priceLabel.Appearance.Options.UseForeColor = true;
            this.child1TablePanel.SetColumn(this.priceLabel, 0);
            this.priceLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.priceLabel.IsGrayed = false;
            this.priceLabel.Location = new System.Drawing.Point(0, 42);
            this.priceLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.priceLabel.Name = "priceLabel";
            this.child1TablePanel.SetRow(this.priceLabel, 1);
            this.priceLabel.Size = new System.Drawing.Size(31, 17);
            this.priceLabel.TabIndex = 2;
            this.priceLabel.Text = "Preis:";
            // 
            // articleNumberTextBox
            // 
            this.child1TablePanel.SetColumn(this.articleNumberTextBox, 4);
            this.articleNumberTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.articleNumberTextBox.Location = new System.Drawing.Point(320, 0);
            this.articleNumberTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.articleNumberTextBox.Name = "articleNumberTextBox";
            this.articleNumberTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.articleNumberTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.articleNumberTextBox.Properties.Appearance.Options.UseFont = true;
            this.articleNumberTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.articleNumberTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.articleNumberTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.articleNumberTextBox.Properties.AutoHeight = false;
            this.articleNumberTextBox.Properties.MaxLength = 255;
            this.articleNumberTextBox.Properties.NullValuePrompt = null;
            this.articleNumberTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.child1TablePanel.SetRow(this.articleNumberTextBox, 0);
            this.articleNumberTextBox.Size = new System.Drawing.Size(107, 30);
            this.articleNumberTextBox.TabIndex = 7;
            this.articleNumberTextBox.EditValueChanged += new System.EventHandler(this.articleNumberTextBox_EditValueChanged);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.child1TablePanel.SetColumn(this.myLabelControl2, 3);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(226, 6);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl2.Name = "myLabelControl2";
            this.child1TablePanel.SetRow(this.myLabelControl2, 0);
            this.myLabelControl2.Size = new System.Drawing.Size(87, 17);
            this.myLabelControl2.TabIndex = 6;
            this.myLabelControl2.Text = "Artikelnummer:";
            // 
            // myLabelControl4
            // 
            this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl4.Appearance.Options.UseFont = true;
            this.myLabelControl4.Appearance.Options.UseForeColor = true;
            this.child1TablePanel.SetColumn(this.myLabelControl4, 3);
            this.myLabelControl4.IsGrayed = false;
            this.myLabelControl4.Location = new System.Drawing.Point(226, 42);
            this.myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl4.Name = "myLabelControl4";
            this.child1TablePanel.SetRow(this.myLabelControl4, 1);
            this.myLabelControl4.Size = new System.Drawing.Size(28, 17);
            this.myLabelControl4.TabIndex = 8;
            this.myLabelControl4.Text = "EAN:";
            // 
            // eanTextBox
            // 
            this.child1TablePanel.SetColumn(this.eanTextBox, 4);
            this.eanTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.eanTextBox.Location = new System.Drawing.Point(320, 36);
            this.eanTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.eanTextBox.Name = "eanTextBox";
            this.eanTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.eanTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.eanTextBox.Properties.Appearance.Options.UseFont = true;
            this.eanTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.eanTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.eanTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.eanTextBox.Properties.AutoHeight = false;
            this.eanTextBox.Properties.MaxLength = 255;
            this.eanTextBox.Properties.NullValuePrompt = null;
            this.eanTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.child1TablePanel.SetRow(this.eanTextBox, 1);
            this.eanTextBox.Size = new System.Drawing.Size(107, 30);
            this.eanTextBox.TabIndex = 9;
            this.eanTextBox.EditValueChanged += new System.EventHandler(this.eanTextBox_EditValueChanged);
            // 
            // weightControl
            // 
            this.child1TablePanel.SetColumn(this.weightControl, 4);
            this.weightControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.weightControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.weightControl.Location = new System.Drawing.Point(320, 72);
            this.weightControl.Margin = new System.Windows.Forms.Padding(0);
            this.weightControl.MaxWidth = 0;
            this.weightControl.MinWidth = 10;
            this.weightControl.Name = "weightControl";
            this.weightControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.weightControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.weightControl.Properties.Appearance.Options.UseFont = true;
            this.weightControl.Properties.Appearance.Options.UseForeColor = true;
            this.weightControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.weightControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.weightControl.Properties.AutoHeight = false;
            this.weightControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.weightControl.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.child1TablePanel.SetRow(this.weightControl, 2);
            this.weightControl.Size = new System.Drawing.Size(107, 30);
            this.weightControl.TabIndex = 11;
            this.weightControl.EditValueChanged += new System.EventHandler(this.weightControl_EditValueChanged);
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl22.Appearance.Options.UseFont = true;
            this.labelControl22.Appearance.Options.UseForeColor = true;
            this.child1TablePanel.SetColumn(this.labelControl22, 3);
            this.labelControl22.IsGrayed = false;
            this.labelControl22.Location = new System.Drawing.Point(226, 78);
            this.labelControl22.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl22.Name = "labelControl22";
            this.child1TablePanel.SetRow(this.labelControl22, 2);
            this.labelControl22.Size = new System.Drawing.Size(48, 17);
            this.labelControl22.TabIndex = 10;
            this.labelControl22.Text = "Gewicht:";
            // 
            // nonReducedPriceLabel
            // 
            this.nonReducedPriceLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nonReducedPriceLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nonReducedPriceLabel.Appearance.Options.UseFont = true;
            this.nonReducedPriceLabel.Appearance.Options.UseForeColor = true;
            this.child1TablePanel.SetColumn(this.nonReducedPriceLabel, 0);
            this.nonReducedPriceLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nonReducedPriceLabel.IsGrayed = false;
            this.nonReducedPriceLabel.Location = new System.Drawing.Point(0, 78);
            this.nonReducedPriceLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.nonReducedPriceLabel.Name = "nonReducedPriceLabel";
            this.child1TablePanel.SetRow(this.nonReducedPriceLabel, 2);
            this.nonReducedPriceLabel.Size = new System.Drawing.Size(92, 17);
            this.nonReducedPriceLabel.TabIndex = 4;
            this.nonReducedPriceLabel.Text = "Regulärer Preis:";
            // 
            // nonReducedPriceControl
            // 
            this.child1TablePanel.SetColumn(this.nonReducedPriceControl, 1);
            this.nonReducedPriceControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.nonReducedPriceControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.nonReducedPriceControl.Location = new System.Drawing.Point(99, 72);
            this.nonReducedPriceControl.Margin = new System.Windows.Forms.Padding(0);
            this.nonReducedPriceControl.MaxWidth = 0;
            this.nonReducedPriceControl.MinWidth = 10;
            this.nonReducedPriceControl.Name = "nonReducedPriceControl";
            this.nonReducedPriceControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nonReducedPriceControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nonReducedPriceControl.Properties.Appearance.Options.UseFont = true;
            this.nonReducedPriceControl.Properties.Appearance.Options.UseForeColor = true;
            this.nonReducedPriceControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nonReducedPriceControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nonReducedPriceControl.Properties.AutoHeight = false;
            this.nonReducedPriceControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.child1TablePanel.SetRow(this.nonReducedPriceControl, 2);
            this.nonReducedPriceControl.Size = new System.Drawing.Size(107, 30);
            this.nonReducedPriceControl.TabIndex = 5;
            this.nonReducedPriceControl.EditValueChanged += new System.EventHandler(this.priceControl_EditValueChanged);
            // 
            // imageControl
            // 
            this.imageControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.imageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.imageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.imageControl.Appearance.Options.UseBackColor = true;
            this.imageControl.Appearance.Options.UseFont = true;
            this.imageControl.Appearance.Options.UseForeColor = true;
            this.imageControl.AutoScrollPositionX = 0;
            this.imageControl.AutoScrollPositionY = 0;
            this.imageControl.AutoSize = true;
            this.mainTablePanel.SetColumn(this.imageControl, 0);
            this.mainTablePanel.SetColumnSpan(this.imageControl, 2);
            this.imageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageControl.Location = new System.Drawing.Point(0, 409);
            this.imageControl.Margin = new System.Windows.Forms.Padding(0);
            this.imageControl.Name = "imageControl";
            this.mainTablePanel.SetRow(this.imageControl, 16);
            this.imageControl.Size = new System.Drawing.Size(479, 259);
            this.imageControl.TabIndex = 22;
            this.imageControl.NeedUpdateUI += new System.EventHandler(this.imageControl_NeedUpdateUI);
            // 
            // legalEntityControl
            // 
            this.legalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.legalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.legalEntityControl.Appearance.Options.UseBackColor = true;
            this.legalEntityControl.Appearance.Options.UseFont = true;
            this.legalEntityControl.Appearance.Options.UseForeColor = true;
            this.legalEntityControl.AutoScrollPositionX = 0;
            this.legalEntityControl.AutoScrollPositionY = 0;
            this.legalEntityControl.AutoSize = true;
            this.child1TablePanel.SetColumn(this.legalEntityControl, 1);
            this.legalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.legalEntityControl.Location = new System.Drawing.Point(99, 0);
            this.legalEntityControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.legalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            this.legalEntityControl.MinimumSize = new System.Drawing.Size(107, 26);
            this.legalEntityControl.Name = "legalEntityControl";
            this.child1TablePanel.SetRow(this.legalEntityControl, 0);
            this.legalEntityControl.Size = new System.Drawing.Size(107, 26);
            this.legalEntityControl.TabIndex = 1;
            this.legalEntityControl.TextHasChanged += new System.EventHandler(this.legalEntityControl_TextHasChanged);
            // 
            // separatorLine
            // 
            this.separatorLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mainTablePanel.SetColumn(this.separatorLine, 0);
            this.mainTablePanel.SetColumnSpan(this.separatorLine, 2);
            this.separatorLine.Location = new System.Drawing.Point(0, 350);
            this.separatorLine.Margin = new System.Windows.Forms.Padding(0);
            this.separatorLine.Name = "separatorLine";
            this.mainTablePanel.SetRow(this.separatorLine, 12);
            this.separatorLine.Size = new System.Drawing.Size(479, 1);
            this.separatorLine.TabIndex = 20;
            // 
            // myLabelBoldControl1
            // 
            this.myLabelBoldControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.myLabelBoldControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelBoldControl1.Appearance.Options.UseFont = true;
            this.myLabelBoldControl1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelBoldControl1, 0);
            this.mainTablePanel.SetColumnSpan(this.myLabelBoldControl1, 2);
            this.myLabelBoldControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelBoldControl1.IsGrayed = false;
            this.myLabelBoldControl1.Location = new System.Drawing.Point(0, 372);
            this.myLabelBoldControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelBoldControl1.Name = "myLabelBoldControl1";
            this.mainTablePanel.SetRow(this.myLabelBoldControl1, 14);
            this.myLabelBoldControl1.Size = new System.Drawing.Size(24, 17);
            this.myLabelBoldControl1.TabIndex = 21;
            this.myLabelBoldControl1.Text = "Bild";
            // 
            // lineUserControl1
            // 
            this.mainTablePanel.SetColumn(this.lineUserControl1, 0);
            this.mainTablePanel.SetColumnSpan(this.lineUserControl1, 2);
            this.lineUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineUserControl1.Location = new System.Drawing.Point(0, 0);
            this.lineUserControl1.Margin = new System.Windows.Forms.Padding(0);
            this.lineUserControl1.Name = "lineUserControl1";
            this.mainTablePanel.SetRow(this.lineUserControl1, 0);
            this.lineUserControl1.Size = new System.Drawing.Size(479, 1);
            this.lineUserControl1.TabIndex = 21;
            // 
            // lineUserControl2
            // 
            this.mainTablePanel.SetColumn(this.lineUserControl2, 0);
            this.mainTablePanel.SetColumnSpan(this.lineUserControl2, 2);
            this.lineUserControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineUserControl2.Location = new System.Drawing.Point(0, 164);
            this.lineUserControl2.Margin = new System.Windows.Forms.Padding(0);
            this.lineUserControl2.Name = "lineUserControl2";
            this.mainTablePanel.SetRow(this.lineUserControl2, 4);
            this.lineUserControl2.Size = new System.Drawing.Size(479, 1);
            this.lineUserControl2.TabIndex = 22;
            // 
            // grundpreisBasiseinheitLabel
            // 
            this.grundpreisBasiseinheitLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisBasiseinheitLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisBasiseinheitLabel.Appearance.Options.UseFont = true;
            this.grundpreisBasiseinheitLabel.Appearance.Options.UseForeColor = true;
            this.child2TablePanel.SetColumn(this.grundpreisBasiseinheitLabel, 3);
            this.child2TablePanel.SetColumnSpan(this.grundpreisBasiseinheitLabel, 2);
            this.grundpreisBasiseinheitLabel.IsGrayed = false;
            this.grundpreisBasiseinheitLabel.Location = new System.Drawing.Point(213, 0);
            this.grundpreisBasiseinheitLabel.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.grundpreisBasiseinheitLabel.Name = "grundpreisBasiseinheitLabel";
            this.child2TablePanel.SetRow(this.grundpreisBasiseinheitLabel, 0);
            this.grundpreisBasiseinheitLabel.Size = new System.Drawing.Size(70, 17);
            this.grundpreisBasiseinheitLabel.TabIndex = 17;
            this.grundpreisBasiseinheitLabel.Text = "Basiseinheit:";
            // 
            // grundpreisBasiseinheitValueControl
            // 
            this.child2TablePanel.SetColumn(this.grundpreisBasiseinheitValueControl, 3);
            this.grundpreisBasiseinheitValueControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisBasiseinheitValueControl.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.grundpreisBasiseinheitValueControl.Location = new System.Drawing.Point(213, 20);
            this.grundpreisBasiseinheitValueControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.grundpreisBasiseinheitValueControl.MaxWidth = 0;
            this.grundpreisBasiseinheitValueControl.MinWidth = 10;
            this.grundpreisBasiseinheitValueControl.Name = "grundpreisBasiseinheitValueControl";
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisBasiseinheitValueControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisBasiseinheitValueControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisBasiseinheitValueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisBasiseinheitValueControl.Properties.AutoHeight = false;
            this.grundpreisBasiseinheitValueControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.grundpreisBasiseinheitValueControl.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.child2TablePanel.SetRow(this.grundpreisBasiseinheitValueControl, 1);
            this.grundpreisBasiseinheitValueControl.Size = new System.Drawing.Size(107, 30);
            this.grundpreisBasiseinheitValueControl.TabIndex = 18;
            // 
            // grundpreisCheckEdit
            // 
            this.mainTablePanel.SetColumn(this.grundpreisCheckEdit, 0);
            this.grundpreisCheckEdit.Location = new System.Drawing.Point(0, 186);
            this.grundpreisCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.grundpreisCheckEdit.Name = "grundpreisCheckEdit";
            this.grundpreisCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.grundpreisCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisCheckEdit.Properties.AutoWidth = true;
            this.grundpreisCheckEdit.Properties.Caption = "Grundpreis für diese Variante anzeigen";
            this.mainTablePanel.SetRow(this.grundpreisCheckEdit, 6);
            this.grundpreisCheckEdit.Size = new System.Drawing.Size(252, 17);
            this.grundpreisCheckEdit.TabIndex = 12;
            // 
            // grundpreisMasseinheitLabel
            // 
            this.grundpreisMasseinheitLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisMasseinheitLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisMasseinheitLabel.Appearance.Options.UseFont = true;
            this.grundpreisMasseinheitLabel.Appearance.Options.UseForeColor = true;
            this.child2TablePanel.SetColumn(this.grundpreisMasseinheitLabel, 0);
            this.child2TablePanel.SetColumnSpan(this.grundpreisMasseinheitLabel, 2);
            this.grundpreisMasseinheitLabel.IsGrayed = false;
            this.grundpreisMasseinheitLabel.Location = new System.Drawing.Point(0, 0);
            this.grundpreisMasseinheitLabel.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.grundpreisMasseinheitLabel.Name = "grundpreisMasseinheitLabel";
            this.child2TablePanel.SetRow(this.grundpreisMasseinheitLabel, 0);
            this.grundpreisMasseinheitLabel.Size = new System.Drawing.Size(119, 17);
            this.grundpreisMasseinheitLabel.TabIndex = 14;
            this.grundpreisMasseinheitLabel.Text = "Maßeinheit Variante:";
            // 
            // grundpreisMasseinheitValueControl
            // 
            this.child2TablePanel.SetColumn(this.grundpreisMasseinheitValueControl, 0);
            this.grundpreisMasseinheitValueControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisMasseinheitValueControl.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.grundpreisMasseinheitValueControl.Location = new System.Drawing.Point(0, 20);
            this.grundpreisMasseinheitValueControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.grundpreisMasseinheitValueControl.MaxWidth = 0;
            this.grundpreisMasseinheitValueControl.MinWidth = 10;
            this.grundpreisMasseinheitValueControl.Name = "grundpreisMasseinheitValueControl";
            this.grundpreisMasseinheitValueControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisMasseinheitValueControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisMasseinheitValueControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisMasseinheitValueControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisMasseinheitValueControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisMasseinheitValueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisMasseinheitValueControl.Properties.AutoHeight = false;
            this.grundpreisMasseinheitValueControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.grundpreisMasseinheitValueControl.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
            this.child2TablePanel.SetRow(this.grundpreisMasseinheitValueControl, 1);
            this.grundpreisMasseinheitValueControl.Size = new System.Drawing.Size(107, 30);
            this.grundpreisMasseinheitValueControl.TabIndex = 15;
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 50000;
            this.toolTipController.InitialDelay = 200;
            // 
            // mySimpleSvgPictureControl2
            // 
            this.mainTablePanel.SetColumn(this.mySimpleSvgPictureControl2, 1);
            this.mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.mySimpleSvgPictureControl2.Location = new System.Drawing.Point(465, 186);
            this.mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
            this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            this.mainTablePanel.SetRow(this.mySimpleSvgPictureControl2, 6);
            this.mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 14);
            this.mySimpleSvgPictureControl2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl2.SvgImage")));
            this.mySimpleSvgPictureControl2.TabIndex = 20;
            this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            this.toolTipController.SetToolTip(this.mySimpleSvgPictureControl2, "Weitere Infos");
            this.mySimpleSvgPictureControl2.Click += new System.EventHandler(this.mySimpleSvgPictureControl2_Click);
            // 
            // grundpreisMasseinheitUnitControl
            // 
            this.child2TablePanel.SetColumn(this.grundpreisMasseinheitUnitControl, 1);
            this.grundpreisMasseinheitUnitControl.DisplayMember = null;
            this.grundpreisMasseinheitUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisMasseinheitUnitControl.Location = new System.Drawing.Point(111, 20);
            this.grundpreisMasseinheitUnitControl.Margin = new System.Windows.Forms.Padding(0);
            this.grundpreisMasseinheitUnitControl.MaxWidth = 0;
            this.grundpreisMasseinheitUnitControl.MinWidth = 0;
            this.grundpreisMasseinheitUnitControl.Name = "grundpreisMasseinheitUnitControl";
            this.grundpreisMasseinheitUnitControl.Properties.AllowFocused = false;
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisMasseinheitUnitControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisMasseinheitUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisMasseinheitUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisMasseinheitUnitControl.Properties.AutoHeight = false;
            this.grundpreisMasseinheitUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.grundpreisMasseinheitUnitControl.Properties.DropDownRows = 20;
            this.grundpreisMasseinheitUnitControl.Properties.NullValuePrompt = null;
            this.grundpreisMasseinheitUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.grundpreisMasseinheitUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.child2TablePanel.SetRow(this.grundpreisMasseinheitUnitControl, 1);
            this.grundpreisMasseinheitUnitControl.Size = new System.Drawing.Size(82, 30);
            this.grundpreisMasseinheitUnitControl.TabIndex = 16;
            // 
            // grundpreisBasiseinheitUnitControl
            // 
            this.child2TablePanel.SetColumn(this.grundpreisBasiseinheitUnitControl, 4);
            this.grundpreisBasiseinheitUnitControl.DisplayMember = null;
            this.grundpreisBasiseinheitUnitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grundpreisBasiseinheitUnitControl.Location = new System.Drawing.Point(324, 20);
            this.grundpreisBasiseinheitUnitControl.Margin = new System.Windows.Forms.Padding(0);
            this.grundpreisBasiseinheitUnitControl.MaxWidth = 0;
            this.grundpreisBasiseinheitUnitControl.MinWidth = 0;
            this.grundpreisBasiseinheitUnitControl.Name = "grundpreisBasiseinheitUnitControl";
            this.grundpreisBasiseinheitUnitControl.Properties.AllowFocused = false;
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.Options.UseFont = true;
            this.grundpreisBasiseinheitUnitControl.Properties.Appearance.Options.UseForeColor = true;
            this.grundpreisBasiseinheitUnitControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.grundpreisBasiseinheitUnitControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.grundpreisBasiseinheitUnitControl.Properties.AutoHeight = false;
            this.grundpreisBasiseinheitUnitControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.grundpreisBasiseinheitUnitControl.Properties.DropDownRows = 20;
            this.grundpreisBasiseinheitUnitControl.Properties.NullValuePrompt = null;
            this.grundpreisBasiseinheitUnitControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.grundpreisBasiseinheitUnitControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.child2TablePanel.SetRow(this.grundpreisBasiseinheitUnitControl, 1);
            this.grundpreisBasiseinheitUnitControl.Size = new System.Drawing.Size(82, 30);
            this.grundpreisBasiseinheitUnitControl.TabIndex = 19;
            // 
            // grundpreisLabel
            // 
            this.grundpreisLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.grundpreisLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.grundpreisLabel.Appearance.Options.UseFont = true;
            this.grundpreisLabel.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.grundpreisLabel, 0);
            this.mainTablePanel.SetColumnSpan(this.grundpreisLabel, 2);
            this.grundpreisLabel.IsGrayed = false;
            this.grundpreisLabel.Location = new System.Drawing.Point(0, 223);
            this.grundpreisLabel.Margin = new System.Windows.Forms.Padding(0);
            this.grundpreisLabel.Name = "grundpreisLabel";
            this.mainTablePanel.SetRow(this.grundpreisLabel, 8);
            this.grundpreisLabel.Size = new System.Drawing.Size(96, 17);
            this.grundpreisLabel.TabIndex = 13;
            this.grundpreisLabel.Text = "Grundpreis: {GP}";
            // 
            // child1TablePanel
            // 
            this.child1TablePanel.AutoSize = true;
            this.child1TablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.child1TablePanel, 0);
            this.child1TablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.SetColumnSpan(this.child1TablePanel, 2);
            this.child1TablePanel.Controls.Add(this.legalEntityLabel);
            this.child1TablePanel.Controls.Add(this.priceLabel);
            this.child1TablePanel.Controls.Add(this.nonReducedPriceLabel);
            this.child1TablePanel.Controls.Add(this.legalEntityControl);
            this.child1TablePanel.Controls.Add(this.priceControl);
            this.child1TablePanel.Controls.Add(this.nonReducedPriceControl);
            this.child1TablePanel.Controls.Add(this.myLabelControl2);
            this.child1TablePanel.Controls.Add(this.myLabelControl4);
            this.child1TablePanel.Controls.Add(this.labelControl22);
            this.child1TablePanel.Controls.Add(this.articleNumberTextBox);
            this.child1TablePanel.Controls.Add(this.eanTextBox);
            this.child1TablePanel.Controls.Add(this.weightControl);
            this.child1TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.child1TablePanel.Location = new System.Drawing.Point(0, 22);
            this.child1TablePanel.Name = "child1TablePanel";
            this.mainTablePanel.SetRow(this.child1TablePanel, 2);
            this.child1TablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.child1TablePanel.Size = new System.Drawing.Size(479, 122);
            this.child1TablePanel.TabIndex = 23;
            // 
            // child2TablePanel
            // 
            this.child2TablePanel.AutoSize = true;
            this.child2TablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.child2TablePanel, 0);
            this.child2TablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.SetColumnSpan(this.child2TablePanel, 2);
            this.child2TablePanel.Controls.Add(this.grundpreisMasseinheitLabel);
            this.child2TablePanel.Controls.Add(this.grundpreisMasseinheitValueControl);
            this.child2TablePanel.Controls.Add(this.grundpreisMasseinheitUnitControl);
            this.child2TablePanel.Controls.Add(this.grundpreisBasiseinheitLabel);
            this.child2TablePanel.Controls.Add(this.grundpreisBasiseinheitValueControl);
            this.child2TablePanel.Controls.Add(this.grundpreisBasiseinheitUnitControl);
            this.child2TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.child2TablePanel.Location = new System.Drawing.Point(0, 260);
            this.child2TablePanel.Name = "child2TablePanel";
            this.mainTablePanel.SetRow(this.child2TablePanel, 10);
            this.child2TablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.child2TablePanel.Size = new System.Drawing.Size(479, 70);
            this.child2TablePanel.TabIndex = 24;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            this.mainTablePanel.Controls.Add(this.lineUserControl1);
            this.mainTablePanel.Controls.Add(this.child2TablePanel);
            this.mainTablePanel.Controls.Add(this.child1TablePanel);
            this.mainTablePanel.Controls.Add(this.lineUserControl2);
            this.mainTablePanel.Controls.Add(this.grundpreisCheckEdit);
            this.mainTablePanel.Controls.Add(this.imageControl);
            this.mainTablePanel.Controls.Add(this.myLabelBoldControl1);
            this.mainTablePanel.Controls.Add(this.separatorLine);
            this.mainTablePanel.Controls.Add(this.mySimpleSvgPictureControl2);
            this.mainTablePanel.Controls.Add(this.grundpreisLabel);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(21, 0);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Size = new System.Drawing.Size(479, 668);
            this.mainTablePanel.TabIndex = 25;
            // 
            // ArticleVariantCoreEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTablePanel);
            this.Name = "ArticleVariantCoreEditControl";
            this.Padding = new System.Windows.Forms.Padding(21, 0, 21, 20);
            this.Size = new System.Drawing.Size(521, 688);
            ((System.ComponentModel.ISupportInitialize)(this.priceControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.articleNumberTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.articleNumberTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eanTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eanTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonReducedPriceControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nonReducedPriceControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitValueControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitValueControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisMasseinheitUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grundpreisBasiseinheitUnitControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.child1TablePanel)).EndInit();
            this.child1TablePanel.ResumeLayout(false);
            this.child1TablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.child2TablePanel)).EndInit();
            this.child2TablePanel.ResumeLayout(false);
            this.child2TablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
