/*
 * Lets the user edit five colors of a web article: background active and inactive, text active and
 * inactive, and border. Each spin-edit placeholder from the designer is passed to
 * ColorSelectHelper.CreateColorEditor, which outputs the matching color editor field.
 * FillItemToControls and FillControlsToItem move values between those editors and the article's
 * Values under the keys "color_back_active", "color_back_inactive", "color_text_active",
 * "color_text_inactive" and "color_border". Initialize must run before either fill method, because
 * both use _article and the editor fields it sets up.
 */
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Tabs
{
    public partial class ConfigureColorsControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// These stay null until InitiallyFillLists has run, so the fill methods must not be called
        /// before then.
        /// </summary>
        private ColorSelectWithFormUserControl _backColorActiveEditor = null;
        private ColorSelectWithFormUserControl _backColorInactiveEditor = null;
        private ColorSelectWithFormUserControl _textColorActiveEditor = null;
        private ColorSelectWithFormUserControl _textColorInactiveEditor = null;
        private ColorSelectWithFormUserControl _borderColorEditor = null;

        private WebArticle? _article = null;
        private DropDownButton? _owningButton = null;

        public ConfigureColorsControl()
        {
            InitializeComponent();

            // The grid setting is read from configuration only at runtime, so the designer keeps
            // its default.
            if (!DesignModeHelper.IsDesignMode)
            {
                mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public void Initialize(WebArticle article, DropDownButton owningButton)
        {
            _article = article;
            _owningButton = owningButton;
            // The article and button are stored before the editors are built, so the callbacks
            // handed out here can reach _owningButton.
            InitiallyFillLists();
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // All five editors get the same pair of callbacks, which hide and reshow the owning
            // button's dropdown around the color dialog.
            ColorSelectHelper.CreateColorEditor(placeholderBackColorActive, out _backColorActiveEditor, BeforeColorSelectDialog, AfterColorSelectDialog);
            ColorSelectHelper.CreateColorEditor(placeholderBackColorInactive, out _backColorInactiveEditor, BeforeColorSelectDialog, AfterColorSelectDialog);
            ColorSelectHelper.CreateColorEditor(placeholderTextColorActive, out _textColorActiveEditor, BeforeColorSelectDialog, AfterColorSelectDialog);
            ColorSelectHelper.CreateColorEditor(placeholderTextColorInactive, out _textColorInactiveEditor, BeforeColorSelectDialog, AfterColorSelectDialog);
            ColorSelectHelper.CreateColorEditor(placeholderBorderColor, out _borderColorEditor, BeforeColorSelectDialog, AfterColorSelectDialog);
        }

        private void AfterColorSelectDialog()
        {
            // With no owning button set, both callbacks do nothing.
            _owningButton?.ShowDropDown();
        }

        private void BeforeColorSelectDialog()
        {
            _owningButton?.HideDropDown();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            WebArticleStyle? style = (WebArticleStyle?)_article?.ArticleStyle;
            // The article style is passed along with each key to GetValueOrDefault.
            _backColorActiveEditor.ControlValue = _article.Values.GetValueOrDefault("color_back_active", style);
            _backColorInactiveEditor.ControlValue = _article.Values.GetValueOrDefault("color_back_inactive", style);
            _textColorActiveEditor.ControlValue = _article.Values.GetValueOrDefault("color_text_active", style);
            _textColorInactiveEditor.ControlValue = _article.Values.GetValueOrDefault("color_text_inactive", style);
            _borderColorEditor.ControlValue = _article.Values.GetValueOrDefault("color_border", style);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            // The indexer adds a key that is absent and overwrites one that is present, using the
            // same five keys that FillItemToControls reads.
            _article.Values["color_back_active"] = _backColorActiveEditor.ControlValue;
            _article.Values["color_back_inactive"] = _backColorInactiveEditor.ControlValue;
            _article.Values["color_text_active"] = _textColorActiveEditor.ControlValue;
            _article.Values["color_text_inactive"] = _textColorInactiveEditor.ControlValue;
            _article.Values["color_border"] = _borderColorEditor.ControlValue;
        }
    }
}
