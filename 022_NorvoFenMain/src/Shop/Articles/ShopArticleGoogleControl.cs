/*
 * Edits an article's search-engine title and description, per language, through text boxes bound
 * to language switch controls. Initialize stores the article, binds each box to a text taken from
 * the article's multi-language texts, and makes each edit trigger a UI update. When the shop
 * settings report the simple online shop, it also hides the switch column and widens the boxes.
 * FillControlsToItemAsync later merges the title control's text group back into the stored article
 * and then validates it, so Initialize has to run first.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using static NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.ShopArticleModelExtensions;

namespace NorvoFen.Main.Shop.Articles
{
    /// <summary>
    /// Control für die Google-Hinweise des Artikels
    /// </summary>
    public partial class ShopArticleGoogleControl : DevExpressXtraUserControlBase
    {
        #region Attributes & Properties

        /// <summary>
        /// Aktuelles Datenobjekt
        /// </summary>
        private ShopArticleModel _model;

        #endregion

        #region Constructors
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ShopArticleGoogleControl()
        {
            InitializeComponent();
        }
        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Initialisierungsfunktion
        /// </summary>
        /// <param name="model">Artikel</param>
        public void Initialize(ShopArticleModel model)
        {
            // Kept for FillControlsToItemAsync, which writes the edited texts back into this same
            // instance.
            this._model = model;
            var shopContext = MainHost.Instance.ShopContext;

            // The title box is bound to the "SeoName" entry of the article's multi-language text.
            // Every value change calls notifyNeedUpdateUI.
            nameLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new ConnectBindingInformation[]
                {
                    new ConnectBindingInformation()
                    {
                        BindedControl = nameTextBox,
                        BindedText = _model.ToMultiLanguageText()["SeoName"]
                    }
                },
                DisplayKind = DisplayKind.Language,
                OnEditValueChanged = notifyNeedUpdateUI
            });

            // The description box is bound the same way to "SeoDescription". Only this binding
            // sets IgnoreModifyCheck.
            descriptionLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new ConnectBindingInformation[]
                {
                    new ConnectBindingInformation()
                    {
                        BindedControl = descriptionTextBox,
                        BindedText = _model.ToMultiLanguageText()["SeoDescription"]
                    }
                },
                DisplayKind = DisplayKind.Language,
                OnEditValueChanged = notifyNeedUpdateUI,
                IgnoreModifyCheck = true
            });

            bool useSimpleOnlineShop = new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop;
            // In simple online shop mode the table column holding both switch controls is turned
            // off.
            if (useSimpleOnlineShop)
            {
                nameLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);
                descriptionLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);

                // Padding is a struct, so the margin is copied, changed and assigned back. With
                // the switch column gone, the right margin drops from 4 to 0, giving (0, 0, 0, 6),
                // so the box reaches the panel edge.
                Padding nameTextBoxSafeMargin = nameTextBox.Margin;
                nameTextBoxSafeMargin.Right = 0;
                nameTextBox.Margin = nameTextBoxSafeMargin;

                Padding descriptionTextBoxSafeMargin = descriptionTextBox.Margin;
                descriptionTextBoxSafeMargin.Right = 0;
                descriptionTextBox.Margin = descriptionTextBoxSafeMargin;

                nameLegalEntityControl.SimulateSelectedIndexChanged();
            }
        }

        /// <summary>
        /// UpdateUI-Funktion
        /// </summary>
        /// <param name="information">Wird verwendet, wenn ein UpdateUI schon im Flow ist</param>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when CanDoUpdateUI accepts this control's UuiController
            // for the given information.
            if (information.CanDoUpdateUI(base.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        /// <summary>
        /// Controls der Bildschirmmaske in Artikel-Datenobjekt schreiben
        /// </summary>
        public async Task FillControlsToItemAsync()
        {
            // Null when Initialize has not run. In that case nothing is merged, and only
            // ValidateItem runs.
            ShopArticleModel item = _model;
            if (item != null)
            {
                // Only the group from the title's switch control is read here, with true passed,
                // and then merged into the article using the shop context.
                MultiLanguageTextGroup nameGroup = await nameLegalEntityControl.GetBindedTextGroupAsync(true);
                item.FromMultiLanguageText(nameGroup, MainHost.Instance.ShopContext);
            }
            ValidateItem();
        }

        /// <summary>
        /// Lösst aus, dass UpdateUI auf den Control ausgeführt wird
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            // First marks the control as needing an update, then runs the update at once with no
            // flow information.
            base.NotifyNeedUpdateUI();
            base.PerformUpdateUI(null);
        }

        #endregion // Methods

        #region Properties
        /// <summary>
        /// Always true; nothing here ever blocks storing.
        /// </summary>
        public bool CanStore => true;
        #endregion
    }
}
