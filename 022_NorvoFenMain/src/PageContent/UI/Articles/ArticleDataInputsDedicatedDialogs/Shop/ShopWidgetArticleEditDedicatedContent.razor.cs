/*
 * Edits the settings of a shop widget placed in a page article. Depending on the editor type it
 * shows a headline input, a promoted-article picker, a category picker with a detail-page link,
 * inline style fields for the revocation button, and a display-template combo box. All chosen
 * values live in the article itself, mostly in its Values dictionary under the keys "article",
 * "category" and "detailPage", so the properties here are thin views over that article. Load runs
 * the edit guard, fills three option lists and notifies the host; the dialogs opened from the two
 * context menus store a new selection, refill the matching list and notify again. ValidateContent
 * reports a missing article or detail page, and Save writes a short excerpt into a field named by
 * the editor type's details attribute. Display names come from the cached option lists first and
 * otherwise from the shop store.
 */
#nullable disable
#pragma warning disable 1591

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Shop
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Blazored.Modal.Services;
    using global::Microsoft.AspNetCore.Components;
    using global::Microsoft.AspNetCore.Components.Web;
    using global::Zeta.VoyagerLibrary.Core.Common;
    using global::NorvoFen.Main.AppHost;
    using global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
    using global::NorvoFen.Main.Shop.UI.Articles;
    using global::NorvoFen.Main.Shop.UI.Categories;
    using global::NorvoFen.Main.Shop.UI.CategoriesAndArticles;
    using global::NorvoFen.RuntimeBase.Html;
    using global::NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
    using global::NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
    using global::NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
    using global::NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
    using global::NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
    using global::NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
#nullable restore
    /// <summary>
    /// Shared by every shop editor type; the editor type decides which sections BuildRenderTree
    /// renders and which option lists Load fills.
    /// </summary>
    public sealed class ShopWidgetArticleEditDedicatedContent : global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core.ArticleEditDedicatedContentComponentBase
    {
        /// <summary>
        /// Both menu fields are set by the reference captures in BuildRenderTree once the menus
        /// have rendered, so they are null until then; the Show methods check for that before
        /// calling ShowAsync.
        /// </summary>
        private global::DevExpress.Blazor.DxContextMenu shopArticleActionsMenu;
        private global::DevExpress.Blazor.DxContextMenu shopCategoryActionsMenu;

        /// <summary>
        /// Injected modal service passed to every helper that opens a selection, edit or management
        /// dialog.
        /// </summary>
        [Inject]
        private IModalService Modal { get; set; }

        /// <summary>
        /// Any type not listed here, including the enum default, falls back to "Shop";
        /// writeShopWidgetExcerpt also uses this label as its last fallback.
        /// </summary>
        public override string EditorLabel => EditorType switch
        {
            ArticleEditorType.ShopArticleDetails => "Shop-Artikeldetails",
            ArticleEditorType.ShopCart => "Shop-Warenkorb",
            ArticleEditorType.ShopCategory => "Shop-Kategorie",
            ArticleEditorType.ShopPromotedArticle => "Shop-Artikel",
            ArticleEditorType.ShopSearchResults => "Shop-Suchergebnisse",
            ArticleEditorType.ShopRevocationButton => "Shop-Widerrufsbutton",
            _ => "Shop"
        };

        /// <summary>
        /// Shop widgets never offer adding items, whatever the editor type.
        /// </summary>
        public override bool CanAddItem => false;

        /// <summary>
        /// The style's editor type wins when a style is present; without a style the article's own
        /// editor type is used, and without an article the enum default, which maps to the "Shop"
        /// label.
        /// </summary>
        private ArticleEditorType EditorType
        {
            get
            {
                var style = ArticleStyle;
                if (style == null)
                {
                    return Article?.EditorType ?? default;
                }

                return style.EditorType;
            }
        }

        private bool IsShopCategoryWidget => EditorType == ArticleEditorType.ShopCategory;

        private bool IsShopPromotedArticleWidget => EditorType == ArticleEditorType.ShopPromotedArticle;

        private bool IsShopSearchResultsWidget => EditorType == ArticleEditorType.ShopSearchResults;

        private bool IsShopRevocationButtonWidget => EditorType == ArticleEditorType.ShopRevocationButton;

        /// <summary>
        /// Ids of zero or below count as no selection; zero is also the id of the placeholder
        /// entries in the option lists.
        /// </summary>
        private bool HasSelectedShopArticle => SelectedShopArticleId > 0;

        private bool HasSelectedShopCategory => SelectedShopCategoryId > 0;

        /// <summary>
        /// Only the revocation button gets inline style fields, and only when its style defines at
        /// least one field; with no style the section stays hidden.
        /// </summary>
        private bool ShowsInlineWidgetJsonFields
        {
            get
            {
                if (!IsShopRevocationButtonWidget)
                {
                    return false;
                }

                var style = ArticleStyle;
                return style != null && style.FieldDefinitions.Count != 0;
            }
        }

        /// <summary>
        /// Needs both a template-using editor type and at least one template with a non-blank
        /// internal name; an empty list hides the combo box entirely.
        /// </summary>
        private bool ShowShopItemTemplateSelection => ShopWidgetUsesItemTemplate && shopItemTemplateOptions.Count > 0;

        /// <summary>
        /// Goes through the id overload, so the cached option name such as "Tasse (A-1)" is
        /// preferred over a fresh store lookup.
        /// </summary>
        private string SelectedShopArticleDisplayName =>
            HasSelectedShopArticle ? getShopArticleDisplayName(SelectedShopArticleId) : "Kein Artikel ausgewählt";

        private string SelectedShopArticleMetaText =>
            HasSelectedShopArticle
                ? "Der Artikel kann hier gewechselt oder direkt in der Shop-Verwaltung bearbeitet werden."
                : "Bitte wählen Sie einen Shop-Artikel aus.";

        /// <summary>
        /// Shows the full parent path, for example "Damen » Schuhe", while an id of zero shows
        /// "Alle Kategorien".
        /// </summary>
        private string SelectedShopCategoryDisplayName =>
            HasSelectedShopCategory ? getShopCategoryPathDisplayName(SelectedShopCategoryId) : "Alle Kategorien";

        private string SelectedShopCategoryMetaText =>
            HasSelectedShopCategory
                ? "Die Kategorie kann hier gewechselt oder direkt in der Shop-Verwaltung bearbeitet werden."
                : "Ohne Auswahl werden alle Kategorien berücksichtigt.";

        /// <summary>
        /// Covers all six shop types named in EditorLabel; only types that fall into its "Shop"
        /// fallback are excluded.
        /// </summary>
        private bool ShopWidgetUsesItemTemplate =>
            EditorType is ArticleEditorType.ShopArticleDetails
                or ArticleEditorType.ShopCart
                or ArticleEditorType.ShopCategory
                or ArticleEditorType.ShopSearchResults
                or ArticleEditorType.ShopPromotedArticle
                or ArticleEditorType.ShopRevocationButton;

        /// <summary>
        /// Reads and writes the article's headline directly; without an article the getter returns
        /// null and the setter does nothing.
        /// </summary>
        private HeadlineInformation ShopWidgetHeadline
        {
            get => Article?.HeadlineInformation;
            set
            {
                if (Article != null)
                {
                    Article.HeadlineInformation = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as the headline: the combo box binding and the single-option auto-select
        /// both write straight into the article.
        /// </summary>
        private string ShopItemTemplateName
        {
            get => Article?.ItemTemplateName;
            set
            {
                if (Article != null)
                {
                    Article.ItemTemplateName = value;
                }
            }
        }

        /// <summary>
        /// Opens the article menu at the position of the button's mouse event.
        /// </summary>
        private async Task ShowShopArticleActions(MouseEventArgs args)
        {
            if (shopArticleActionsMenu != null)
            {
                await shopArticleActionsMenu.ShowAsync(args);
            }
        }

        private async Task ShowShopCategoryActions(MouseEventArgs args)
        {
            if (shopCategoryActionsMenu != null)
            {
                await shopCategoryActionsMenu.ShowAsync(args);
            }
        }

        /// <summary>
        /// Stored in the article's Values under "article"; the setter writes the int and the getter
        /// converts whatever is stored back. Without an article the setter does nothing.
        /// </summary>
        private int SelectedShopArticleId
        {
            get => ConvertHelper.ToInt32(Article?.Values.GetValue("article", null));
            set
            {
                if (Article != null)
                {
                    Article.Values["article"] = value;
                }
            }
        }

        /// <summary>
        /// Same storage pattern under the "category" key; zero means no category is chosen.
        /// </summary>
        private int SelectedShopCategoryId
        {
            get => ConvertHelper.ToInt32(Article?.Values.GetValue("category", null));
            set
            {
                if (Article != null)
                {
                    Article.Values["category"] = value;
                }
            }
        }

        /// <summary>
        /// Each read wraps the stored "detailPage" string in a new result object. The setter stores
        /// an empty string for a null result or URL, which ValidateContent then reports as a
        /// missing detail page for category widgets.
        /// </summary>
        private UrlEnterResult ShopCategoryDetailPageUrl
        {
            get
            {
                if (Article == null)
                {
                    return null;
                }

                return new UrlEnterResult { Url = ConvertHelper.ToString(Article.Values.GetValue("detailPage", null)) };
            }
            set
            {
                if (Article != null)
                {
                    Article.Values["detailPage"] = value?.Url ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// A null result means the dialog closed without a choice and the selection stays.
        /// Otherwise the new id is stored and the article options are rebuilt so the cached names
        /// match the store before the host is notified.
        /// </summary>
        private async Task SelectShopArticle()
        {
            var result = await ShopCategoriesAndArticlesComponentHelper.ShowShopArticleSelectComponent(Modal, getSelectedShopArticleModel());
            if (result == null)
            {
                return;
            }

            SelectedShopArticleId = result.SelectedArticleId;
            fillShopArticleOptions();
            NotifyChanged();
        }

        /// <summary>
        /// With no selected id there is no model, so nothing opens.
        /// </summary>
        private async Task EditSelectedShopArticle()
        {
            var article = getSelectedShopArticleModel();
            if (article == null)
            {
                return;
            }

            // The list is rebuilt only when the dialog reports saved changes, so a renamed article
            // shows its new name in the summary and excerpt.
            var result = await ShopArticleComponentHelper.ShowShopArticleComponent(Modal, article, false, getShopArticleDisplayName(article), null);
            if (result?.SavedChanges == true)
            {
                fillShopArticleOptions();
                NotifyChanged();
            }
        }

        /// <summary>
        /// Opens the combined article and category management in Manage mode, passing the selected
        /// article model or null when none is chosen.
        /// </summary>
        private async Task OpenShopArticleManagement()
        {
            var result = await ShopCategoriesAndArticlesComponentHelper.ShowShopCategoriesAndArticlesComponent(
                Modal,
                "Artikel und Kategorien",
                getSelectedShopArticleModel(),
                null,
                ShopCategoriesAndArticlesComponentMode.Manage);
            // Closing without saved changes leaves the lists and the host untouched.
            if (result?.SavedChanges != true)
            {
                return;
            }

            fillShopArticleOptions();
            NotifyChanged();
        }

        /// <summary>
        /// Mirrors SelectShopArticle for categories: a null result keeps the current selection,
        /// otherwise the new id is stored and the category options are rebuilt.
        /// </summary>
        private async Task SelectShopCategory()
        {
            var result = await ShopCategoriesAndArticlesComponentHelper.ShowShopCategorySelectComponent(Modal, getSelectedShopCategoryModel());
            if (result == null)
            {
                return;
            }

            SelectedShopCategoryId = result.SelectedCategoryId;
            fillShopCategoryOptions();
            NotifyChanged();
        }

        /// <summary>
        /// Needs an existing category model; with no selected id nothing opens, and only saved
        /// changes trigger a rebuild of the category list.
        /// </summary>
        private async Task EditSelectedShopCategory()
        {
            var category = getSelectedShopCategoryModel();
            if (category == null)
            {
                return;
            }

            var result = await ShopCategoryComponentHelper.ShowShopCategoryComponent(Modal, category, false, getShopCategoryDisplayName(category));
            if (result?.SavedChanges != true)
            {
                return;
            }

            fillShopCategoryOptions();
            NotifyChanged();
        }

        /// <summary>
        /// The guard call comes first. The template list is filled before the article and category
        /// lists, and notification comes last, after all three lists and any auto-selected template
        /// are in place.
        /// </summary>
        public override void Load()
        {
            global::NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.ShopArticleEditGuard.CheckThrowCannotEdit();
            fillShopItemTemplateOptions();
            fillShopArticleOptions();
            fillShopCategoryOptions();
            NotifyChanged();
        }

        /// <summary>
        /// Without an article there is nothing to store. Headline and template name are only
        /// written for the editor types that show those inputs.
        /// </summary>
        public override void Save()
        {
            var article = Article;
            if (article == null)
            {
                return;
            }

            if (IsShopSearchResultsWidget)
            {
                article.HeadlineInformation = ShopWidgetHeadline;
            }

            if (ShopWidgetUsesItemTemplate)
            {
                article.ItemTemplateName = ShopItemTemplateName;
            }

            // The excerpt is written last, after the headline and template name are set on the
            // article.
            writeShopWidgetExcerpt(article);
        }

        /// <summary>
        /// Lazy iterator: each check applies only to its own editor type, so at most one message is
        /// yielded for any widget.
        /// </summary>
        public override IEnumerable<string> ValidateContent()
        {
            // A promoted-article widget left on the placeholder entry (id 0) fails here.
            if (IsShopPromotedArticleWidget && SelectedShopArticleId <= 0)
            {
                yield return "Bitte wählen Sie einen Artikel aus.";
            }

            if (IsShopCategoryWidget &&
                string.IsNullOrWhiteSpace(ConvertHelper.ToString(Article?.Values.GetValue("detailPage", null))))
            {
                yield return "Bitte wählen Sie eine Detailseite aus.";
            }
        }

        /// <summary>
        /// The target field name comes from the editor type's details attribute; a blank name means
        /// this type keeps no excerpt, and the method returns without writing.
        /// </summary>
        private void writeShopWidgetExcerpt(WebArticle article)
        {
            var fieldName = ArticleEditorTypeDetailsAttribute.Get(EditorType).FormatStringFieldName;
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                return;
            }

            // Example: a selected article named "Tasse" with number "A-1" writes "Tasse (A-1)".
            // With id 0 the cached placeholder matches, so its text is written.
            if (IsShopPromotedArticleWidget)
            {
                article.Values[fieldName] = getShopArticleDisplayName(SelectedShopArticleId);
                return;
            }

            // Writes only the category's own name, not its path. With id 0 the placeholder
            // matches, so "Alle Kategorien" is written, trimmed like every cached category name.
            if (IsShopCategoryWidget)
            {
                article.Values[fieldName] = getShopCategoryDisplayName(SelectedShopCategoryId);
                return;
            }

            if (IsShopSearchResultsWidget)
            {
                // Search-results widgets use the article name with its HTML converted to plain
                // text.
                article.Values[fieldName] = ProducerHtmlHelper.ConvertHtmlToPlainText(article.Name);
                return;
            }

            // All other types use the style's UI name, or the editor label when there is no style
            // or no name; for example, a cart widget without a style writes "Shop-Warenkorb".
            article.Values[fieldName] = article.GetStyle()?.UINameIntelligent ?? EditorLabel;
        }

        /// <summary>
        /// Rebuilt from scratch on every call, so repeated loads do not duplicate entries.
        /// </summary>
        private void fillShopItemTemplateOptions()
        {
            shopItemTemplateOptions.Clear();

            // Templates are looked up by the article's style name; with no article a null style
            // name is passed.
            var names = new ItemTemplateManager(MainHost.Instance.ScopedTemplateContentReadController)
                .GetItemTemplateNames(Article?.StyleName, false);

            // The shown text falls back from the UI name to the internal name. Entries whose
            // stored value (the internal name) is blank are dropped, because they could not be
            // stored in the article.
            shopItemTemplateOptions.AddRange(
                names
                    .Select(value => new ShopItemTemplateOption(
                        value.UIName ?? value.InternalName ?? string.Empty,
                        value.InternalName ?? string.Empty))
                    .Where(x => !string.IsNullOrWhiteSpace(x.Value)));

            // With exactly one usable template and none stored yet, that template is chosen
            // automatically; an existing choice is never overwritten.
            if (ShopWidgetUsesItemTemplate &&
                shopItemTemplateOptions.Count == 1 &&
                string.IsNullOrWhiteSpace(ShopItemTemplateName))
            {
                ShopItemTemplateName = shopItemTemplateOptions[0].Value;
            }
        }

        /// <summary>
        /// The list is always cleared, but it is only refilled for promoted-article widgets; other
        /// types keep it empty, so name lookups for them go to the store.
        /// </summary>
        private void fillShopArticleOptions()
        {
            shopArticleOptions.Clear();
            if (!IsShopPromotedArticleWidget)
            {
                return;
            }

            // Placeholder entry with id 0, matching the "no selection" meaning of
            // HasSelectedShopArticle.
            shopArticleOptions.Add(new ShopSelectOption(0, "Bitte wählen"));

            var controller = new ShopArticleController(MainHost.Instance.ShopContext);
            // Entries are sorted by the same display name they show, so numbered and unnamed
            // articles sort by their fallback text. A null article id becomes 0.
            shopArticleOptions.AddRange(
                controller.GetAll(null)
                    .OrderBy(x => getShopArticleDisplayName(x))
                    .Select(article => new ShopSelectOption(article.Id.GetValueOrDefault(), getShopArticleDisplayName(article))));
        }

        /// <summary>
        /// Filled only for category widgets; the id-0 entry stands for all categories.
        /// </summary>
        private void fillShopCategoryOptions()
        {
            shopCategoryOptions.Clear();
            if (!IsShopCategoryWidget)
            {
                return;
            }

            shopCategoryOptions.Add(new ShopSelectOption(0, "Alle Kategorien"));

            var controller = new ShopCategoryController(MainHost.Instance.ShopContext);
            // Starts the depth-first walk at the root categories with depth 0.
            addShopCategoryOptions(controller, controller.GetRootCategories(), 0);
        }

        /// <summary>
        /// Depth-first recursion places each child directly below its parent. Indentation is two
        /// spaces per level: depth 0 has none, depth 2 gets four, as in "    Schuhe". The store is
        /// queried once per category for its children.
        /// </summary>
        private void addShopCategoryOptions(ShopCategoryController controller, IEnumerable<ShopCategoryModel> categories, int depth)
        {
            foreach (var category in categories)
            {
                var indent = depth > 0 ? new string(' ', depth * 2) : string.Empty;
                shopCategoryOptions.Add(new ShopSelectOption(category.Id.GetValueOrDefault(), indent + getShopCategoryDisplayName(category)));
                addShopCategoryOptions(controller, controller.GetChildCategories(category.Id.GetValueOrDefault()), depth + 1);
            }
        }

        /// <summary>
        /// A fresh store lookup on each call; ids of zero or below return null without a query.
        /// </summary>
        private ShopArticleModel getSelectedShopArticleModel()
        {
            if (SelectedShopArticleId > 0)
            {
                return new ShopArticleController(MainHost.Instance.ShopContext).GetArticleById(SelectedShopArticleId);
            }

            return null;
        }

        private ShopCategoryModel getSelectedShopCategoryModel()
        {
            if (SelectedShopCategoryId > 0)
            {
                return new ShopCategoryController(MainHost.Instance.ShopContext).GetCategoryById(SelectedShopCategoryId);
            }

            return null;
        }

        /// <summary>
        /// Cache first, then the store, then a generic label. The cache only holds entries for
        /// promoted-article widgets, so other types always reach the store or the fallback.
        /// </summary>
        private string getShopArticleDisplayName(int articleId)
        {
            var option = shopArticleOptions.FirstOrDefault(x => x.Id == articleId);
            if (option != null)
            {
                return option.Name;
            }

            var article = new ShopArticleController(MainHost.Instance.ShopContext).GetArticleById(articleId);
            if (article != null)
            {
                return getShopArticleDisplayName(article);
            }

            return "Shop-Artikel";
        }

        /// <summary>
        /// Uses the first language with a non-blank name. Name and number give "Tasse (A-1)";
        /// number only gives "A-1"; neither gives "Artikel 7" for id 7.
        /// </summary>
        private static string getShopArticleDisplayName(ShopArticleModel article)
        {
            var name = article.Languages?.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.Name))?.Name;

            if (string.IsNullOrWhiteSpace(name))
            {
                if (!string.IsNullOrWhiteSpace(article.Number))
                {
                    return article.Number;
                }

                return $"Artikel {article.Id.GetValueOrDefault()}";
            }

            if (!string.IsNullOrWhiteSpace(article.Number))
            {
                return name + " (" + article.Number + ")";
            }

            return name;
        }

        /// <summary>
        /// Trim removes the indentation added by addShopCategoryOptions, so "    Schuhe" becomes
        /// "Schuhe" before it reaches the excerpt or a dialog.
        /// </summary>
        private string getShopCategoryDisplayName(int categoryId)
        {
            var option = shopCategoryOptions.FirstOrDefault(x => x.Id == categoryId);
            if (option != null)
            {
                return option.Name.Trim();
            }

            var category = new ShopCategoryController(MainHost.Instance.ShopContext).GetCategoryById(categoryId);
            if (category != null)
            {
                return getShopCategoryDisplayName(category);
            }

            return "Shop-Kategorie";
        }

        /// <summary>
        /// Uses the first language with a non-blank name, otherwise "Kategorie 12" for id 12.
        /// </summary>
        private static string getShopCategoryDisplayName(ShopCategoryModel category)
        {
            var name = category.Languages?.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.Name))?.Name;

            if (!string.IsNullOrWhiteSpace(name))
            {
                return name;
            }

            return $"Kategorie {category.Id.GetValueOrDefault()}";
        }

        /// <summary>
        /// Static and independent of the option cache, so the path always reflects the current
        /// store. Ids of zero or below return the all-categories text without a query.
        /// </summary>
        private static string getShopCategoryPathDisplayName(int categoryId)
        {
            if (categoryId <= 0)
            {
                return "Alle Kategorien";
            }

            var shopContext = MainHost.Instance.ShopContext;
            var categoryController = new ShopCategoryController(shopContext);
            var legalEntityController = new ShopLegalEntityController(shopContext);
            // The default legal entity supplies the language code used for each name on the path.
            var defaultEntity = legalEntityController.GetDefaultEntity();

            var category = categoryController.GetCategoryById(categoryId);
            if (category == null)
            {
                return "Shop-Kategorie";
            }

            var parts = new List<string>();
            while (category != null)
            {
                // Reads the name in the default entity's language; a blank name falls back to the
                // first non-blank language name or the id label.
                var name = ShopCategoryModelExtensions.GetLanguage(category, defaultEntity.LanguageCode, shopContext).Name;
                // Inserting at the front puts the root first, so walking up from "Schuhe" to its
                // parent "Damen" yields "Damen » Schuhe".
                parts.Insert(0, string.IsNullOrWhiteSpace(name) ? getShopCategoryDisplayName(category) : name);
                // Moves to the parent; a null parent id is looked up as 0, and the walk ends as
                // soon as a lookup returns null.
                category = categoryController.GetCategoryById(category.ParentId.GetValueOrDefault());
            }

            // Blank parts are dropped before joining, so no empty segments appear between
            // separators.
            return string.Join(" » ", parts.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        #pragma warning disable 1998
        /// <summary>
        /// Renders the two context menus first, then one container. Each of the first four
        /// conditional blocks depends on a different editor type, so at most one of them appears,
        /// followed by the template combo box when it applies. The numeric arguments are Blazor
        /// sequence numbers, which its diffing uses to match output positions between renders.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Article actions menu: choose another article, edit the selected one, or open the
            // management view, which starts a new item group.
            __builder.OpenComponent<global::DevExpress.Blazor.DxContextMenu>(0);
            __builder.AddAttribute(1, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::DevExpress.Blazor.DxContextMenuItem>(2);
                __builder2.AddComponentParameter(3, "Text", "Anderer Artikel");
                __builder2.AddComponentParameter(4, "IconCssClass", "bi bi-arrow-left-right");
                __builder2.AddComponentParameter(5, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, SelectShopArticle));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(6, "\r\n\t\t");
                __builder2.OpenComponent<global::DevExpress.Blazor.DxContextMenuItem>(7);
                __builder2.AddComponentParameter(8, "Text", "Bearbeiten");
                __builder2.AddComponentParameter(9, "IconCssClass", "bi bi-pencil");
                // Editing is disabled until an article id above zero is stored.
                __builder2.AddComponentParameter(10, "Enabled", HasSelectedShopArticle);
                __builder2.AddComponentParameter(11, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, EditSelectedShopArticle));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(12, "\r\n\t\t");
                __builder2.OpenComponent<global::DevExpress.Blazor.DxContextMenuItem>(13);
                __builder2.AddComponentParameter(14, "Text", "In Artikelverwaltung anzeigen");
                __builder2.AddComponentParameter(15, "IconCssClass", "bi bi-box-arrow-up-right");
                __builder2.AddComponentParameter(16, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, OpenShopArticleManagement));
                __builder2.AddComponentParameter(17, "BeginGroup", true);
                __builder2.CloseComponent();
            }
            ));
            // Stores the rendered menu so ShowShopArticleActions can open it from the section's
            // button.
            __builder.AddComponentReferenceCapture(18, (__value) => {
                shopArticleActionsMenu = (global::DevExpress.Blazor.DxContextMenu)__value;
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(19, "\r\n\r\n");
            // Category actions menu with choose and edit entries; it has no management entry.
            __builder.OpenComponent<global::DevExpress.Blazor.DxContextMenu>(20);
            __builder.AddAttribute(21, "Items", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::DevExpress.Blazor.DxContextMenuItem>(22);
                __builder2.AddComponentParameter(23, "Text", "Kategorie wählen");
                __builder2.AddComponentParameter(24, "IconCssClass", "bi bi-arrow-left-right");
                __builder2.AddComponentParameter(25, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, SelectShopCategory));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(26, "\r\n\t\t");
                __builder2.OpenComponent<global::DevExpress.Blazor.DxContextMenuItem>(27);
                __builder2.AddComponentParameter(28, "Text", "Bearbeiten");
                __builder2.AddComponentParameter(29, "IconCssClass", "bi bi-pencil");
                // Editing is disabled until a category id above zero is stored.
                __builder2.AddComponentParameter(30, "Enabled", HasSelectedShopCategory);
                __builder2.AddComponentParameter(31, "Click", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, EditSelectedShopCategory));
                __builder2.CloseComponent();
            }
            ));
            // Stores the rendered menu so ShowShopCategoryActions can open it.
            __builder.AddComponentReferenceCapture(32, (__value) => {
                shopCategoryActionsMenu = (global::DevExpress.Blazor.DxContextMenu)__value;
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(33, "\r\n\r\n");
            __builder.OpenElement(34, "div");
            __builder.AddAttribute(35, "class", "d-flex flex-column gap-3 zp-shop-widget-editor");
            __builder.AddAttribute(36, "data-testid", "zp-shop-widget-editor");
            __builder.AddAttribute(37, "b-pvy2e8u4fj");
            // The headline binding writes straight into the article through ShopWidgetHeadline.
            if (IsShopSearchResultsWidget)
            {
                __builder.OpenComponent<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline.HeadlineComponent>(38);
                __builder.AddComponentParameter(39, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.HeadlineInformation>(ShopWidgetHeadline));
                __builder.AddComponentParameter(40, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ShopWidgetHeadline = __value, ShopWidgetHeadline));
                __builder.CloseComponent();
            }
            if (IsShopPromotedArticleWidget)
            {
                __builder.OpenElement(41, "section");
                __builder.AddAttribute(42, "class", "zp-shop-selection-section");
                __builder.AddAttribute(43, "aria-label", "Diesen Artikel anzeigen");
                __builder.AddAttribute(44, "b-pvy2e8u4fj");
                __builder.AddMarkupContent(45, "<div class=\"fw-semibold mb-2\" b-pvy2e8u4fj>Diesen Artikel anzeigen</div>\r\n\t\t\t");
                __builder.OpenElement(46, "div");
                __builder.AddAttribute(47, "class", "zp-shop-selection-block");
                __builder.AddAttribute(48, "b-pvy2e8u4fj");
                __builder.OpenElement(49, "div");
                __builder.AddAttribute(50, "class", "zp-shop-selection-summary");
                __builder.AddAttribute(51, "b-pvy2e8u4fj");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "zp-shop-selection-title");
                __builder.AddAttribute(54, "b-pvy2e8u4fj");
                // Summary title and helper text switch between the selected and the empty state.
                __builder.AddContent(55, SelectedShopArticleDisplayName);
                __builder.CloseElement();
                __builder.AddMarkupContent(56, "\r\n\t\t\t\t\t");
                __builder.OpenElement(57, "div");
                __builder.AddAttribute(58, "class", "zp-shop-selection-meta");
                __builder.AddAttribute(59, "b-pvy2e8u4fj");
                __builder.AddContent(60, SelectedShopArticleMetaText);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(61, "\r\n\t\t\t\t");
                __builder.OpenElement(62, "div");
                __builder.AddAttribute(63, "class", "zp-shop-selection-actions");
                __builder.AddAttribute(64, "b-pvy2e8u4fj");
                __builder.OpenElement(65, "button");
                __builder.AddAttribute(66, "type", "button");
                __builder.AddAttribute(67, "class", "btn btn-outline-secondary btn-sm zp-shop-selection-action-menu");
                __builder.AddAttribute(68, "title", "Artikel-Aktionen");
                __builder.AddAttribute(69, "aria-label", "Artikel-Aktionen");
                // Opens the article actions menu instead of a dialog; the dialogs start from the
                // menu items.
                __builder.AddAttribute(70, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ShowShopArticleActions));
                __builder.AddAttribute(71, "b-pvy2e8u4fj");
                __builder.AddMarkupContent(72, "<i class=\"zp-btn-only-icon bi bi-pencil\" b-pvy2e8u4fj></i>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            if (IsShopCategoryWidget)
            {
                __builder.OpenElement(73, "section");
                __builder.AddAttribute(74, "class", "zp-shop-selection-section");
                __builder.AddAttribute(75, "aria-label", "Kategorie");
                __builder.AddAttribute(76, "b-pvy2e8u4fj");
                __builder.AddMarkupContent(77, "<div class=\"fw-semibold mb-2\" b-pvy2e8u4fj>Kategorie</div>\r\n\t\t\t");
                __builder.OpenElement(78, "div");
                __builder.AddAttribute(79, "class", "zp-shop-selection-block");
                __builder.AddAttribute(80, "b-pvy2e8u4fj");
                __builder.OpenElement(81, "div");
                __builder.AddAttribute(82, "class", "zp-shop-selection-summary");
                __builder.AddAttribute(83, "b-pvy2e8u4fj");
                __builder.OpenElement(84, "div");
                __builder.AddAttribute(85, "class", "zp-shop-selection-title");
                __builder.AddAttribute(86, "b-pvy2e8u4fj");
                __builder.AddContent(87, SelectedShopCategoryDisplayName);
                __builder.CloseElement();
                __builder.AddMarkupContent(88, "\r\n\t\t\t\t\t");
                __builder.OpenElement(89, "div");
                __builder.AddAttribute(90, "class", "zp-shop-selection-meta");
                __builder.AddAttribute(91, "b-pvy2e8u4fj");
                __builder.AddContent(92, SelectedShopCategoryMetaText);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(93, "\r\n\t\t\t\t");
                __builder.OpenElement(94, "div");
                __builder.AddAttribute(95, "class", "zp-shop-selection-actions");
                __builder.AddAttribute(96, "b-pvy2e8u4fj");
                __builder.OpenElement(97, "button");
                __builder.AddAttribute(98, "type", "button");
                __builder.AddAttribute(99, "class", "btn btn-outline-secondary btn-sm zp-shop-selection-action-menu");
                __builder.AddAttribute(100, "title", "Kategorie-Aktionen");
                __builder.AddAttribute(101, "aria-label", "Kategorie-Aktionen");
                __builder.AddAttribute(102, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ShowShopCategoryActions));
                __builder.AddAttribute(103, "b-pvy2e8u4fj");
                __builder.AddMarkupContent(104, "<i class=\"zp-btn-only-icon bi bi-pencil\" b-pvy2e8u4fj></i>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.OpenElement(105, "div");
                __builder.AddAttribute(106, "b-pvy2e8u4fj");
                __builder.AddMarkupContent(107, "<label class=\"form-label\" b-pvy2e8u4fj>Detailseite</label>\r\n\t\t\t");
                // Binds the detail page link; changes go through ShopCategoryDetailPageUrl into
                // the article's "detailPage" value.
                __builder.OpenComponent<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.UrlEnterComponent>(108);
                __builder.AddComponentParameter(109, "Information", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterInformation>(shopDetailPageUrlEnterInformation));
                __builder.AddComponentParameter(110, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult>(ShopCategoryDetailPageUrl));
                __builder.AddComponentParameter(111, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ShopCategoryDetailPageUrl = __value, ShopCategoryDetailPageUrl));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            if (ShowsInlineWidgetJsonFields)
            {
                __builder.OpenElement(112, "div");
                __builder.AddAttribute(113, "class", "zp-shop-widget-json-fields");
                __builder.AddAttribute(114, "data-testid", "zp-shop-revocation-button-fields");
                __builder.AddAttribute(115, "b-pvy2e8u4fj");
                // The article itself serves as the dialog part provider, so field values edited
                // here land in the article.
                __builder.OpenComponent<global::NorvoFen.Main.PageContent.UI.Articles.Common.Main.ArticleSurfaceEditorComponent>(116);
                __builder.AddComponentParameter(117, "Style", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.IArticleStyleLike>(ArticleStyle));
                __builder.AddComponentParameter(118, "Provider", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::NorvoFen.RuntimeBusinessLogic.Webbing.Misc.IDynamicDialogPartProvider>(Article));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            if (ShowShopItemTemplateSelection)
            {
                __builder.OpenElement(119, "div");
                __builder.AddAttribute(120, "class", "zp-form-control");
                __builder.AddAttribute(121, "b-pvy2e8u4fj");
                // Shows template names but stores the internal name. User input is off, so only
                // listed templates can be chosen; the null text appears while nothing is stored.
                __builder.OpenComponent<global::DevExpress.Blazor.DxComboBox<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Shop.ShopWidgetArticleEditDedicatedContent.ShopItemTemplateOption, string>>(122);
                __builder.AddComponentParameter(123, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Shop.ShopWidgetArticleEditDedicatedContent.ShopItemTemplateOption>>(shopItemTemplateOptions));
                __builder.AddComponentParameter(124, "TextFieldName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(nameof(ShopItemTemplateOption.Name)));
                __builder.AddComponentParameter(125, "ValueFieldName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(nameof(ShopItemTemplateOption.Value)));
                __builder.AddComponentParameter(126, "AllowUserInput", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder.AddComponentParameter(127, "NullText", "Darstellung wählen");
                __builder.AddComponentParameter(128, "CssClass", "w-100");
                __builder.AddComponentParameter(129, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ShopItemTemplateName));
                __builder.AddComponentParameter(130, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ShopItemTemplateName = __value, ShopItemTemplateName));
                __builder.AddComponentParameter(131, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>(() => ShopItemTemplateName));
                __builder.CloseComponent();
                __builder.AddMarkupContent(132, "\r\n\t\t\t");
                __builder.AddMarkupContent(133, "<label b-pvy2e8u4fj>Darstellung</label>");
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        #pragma warning restore 1998

        /// <summary>
        /// Caches rebuilt by the fill methods and read by the name lookups and the combo box;
        /// readonly so the bound list instance never changes.
        /// </summary>
        private readonly List<ShopItemTemplateOption> shopItemTemplateOptions = new List<ShopItemTemplateOption>();
        private readonly List<ShopSelectOption> shopArticleOptions = new List<ShopSelectOption>();
        private readonly List<ShopSelectOption> shopCategoryOptions = new List<ShopSelectOption>();

        /// <summary>
        /// Limits the detail page picker to site pages and articles with an optional link target;
        /// external URLs and file, image and link assets are turned off.
        /// </summary>
        private readonly UrlEnterInformation shopDetailPageUrlEnterInformation = new UrlEnterInformation
        {
            CanSelectFileAssets = false,
            CanEnterExternalUrl = false,
            CanSelectImageAssets = false,
            CanSelectLinkAssets = false,
            HasNoLinkButton = false,
            CanEnterLinkTarget = true,
            CanSelectArticles = true,
            CanSelectPages = true
        };

        /// <summary>
        /// Name is the text shown in the combo box; Value is the internal template name stored in
        /// the article.
        /// </summary>
        private sealed record ShopItemTemplateOption(string Name, string Value);

        /// <summary>
        /// Id is the shop id, with 0 for the placeholder; Name may carry leading spaces for
        /// indented categories.
        /// </summary>
        private sealed record ShopSelectOption(int Id, string Name);
    }
}
#pragma warning restore 1591
