/*
 * Edits a shop category's SEO title and description in two text boxes. Initialize keeps the model
 * and connects each language switch control to its text box, seeded with the model's
 * multi-language text for SeoName or SeoDescription. In simple online shop mode it hides the
 * switch controls instead. FillControlsToItemAsync writes the name switch control's text group
 * back into the model and then validates. Initialize must run first, because _model is set only
 * there.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.Categories
{
    public partial class ShopCategoryGoogleControl : DevExpressXtraUserControlBase
    {

        private ShopCategoryModel _model;

        public ShopCategoryGoogleControl()
        {
            InitializeComponent();
        }

        public void Initialize(ShopCategoryModel model)
        {

            _model = model;

            var shopContext = MainHost.Instance.ShopContext;

            // nameLegalEntityControl
            this.nameLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new[]
                {
                            new ConnectBindingInformation
                            {
                                // The property name is the key into the model's multi-language
                                // text, so renaming SeoName on the model changes which entry is
                                // bound here.
                                BindedControl = nameTextBox,
                                BindedText = _model.ToMultiLanguageText()[nameof(_model.SeoName)]
                            }
                },
                DisplayKind = DisplayKind.Language,
                OnEditValueChanged = notifyNeedUpdateUI,
            });

            // descriptionLegalEntityControl
            this.descriptionLegalEntityControl.ConnectWith(new ConnectInformation()
            {
                BindingInformation = new[]
                {
                            new ConnectBindingInformation
                            {
                                BindedControl = descriptionTextBox,
                                BindedText = _model.ToMultiLanguageText()[nameof(_model.SeoDescription)]
                            }
                },
                DisplayKind = DisplayKind.Language,
                OnEditValueChanged = notifyNeedUpdateUI,
                IgnoreModifyCheck = true
            });

            // Setup SimpleOnline mode
            var shopSettingsController = new ShopSettingsController(shopContext);
            // Only simple online shop mode changes the layout here; otherwise both switch controls
            // stay in column 2 beside the text boxes.
            if (shopSettingsController.CalculatedUseSimpleOnlineShop)
            {

                // nameLegalEntityControl
                nameLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);

                // descriptionLegalEntityControl
                descriptionLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);

                // Padding is a struct, so Margin returns a copy. The copy is changed and assigned
                // back, which drops the right gap that spaced the box from the now hidden switch
                // column.
                var nameMargin = nameTextBox.Margin;
                nameMargin.Right = 0;
                nameTextBox.Margin = nameMargin;

                var descriptionMargin = descriptionTextBox.Margin;
                descriptionMargin.Right = 0;
                descriptionTextBox.Margin = descriptionMargin;

                nameLegalEntityControl.SimulateSelectedIndexChanged();

            }
        }

        public bool CanStore => true;

        /// <summary>
        /// Each edit in either switch control both flags that the UI needs updating and runs the
        /// update at once.
        /// </summary>
        void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        }


        public async Task FillControlsToItemAsync()
        {

            ShopCategoryModel model = _model;
            // With no model, nothing is copied back, but ValidateItem still runs.
            if (model != null)
            {

                var textGroup = await nameLegalEntityControl.GetBindedTextGroupAsync(true);
                model.FromMultiLanguageText(textGroup, MainHost.Instance.ShopContext);
            }

            ValidateItem();
        }
    }
}
