/*
 * Shows an article in a popup dialog and picks a dedicated content editor from the editor type,
 * which is taken from the article style or, failing that, from the article itself.
 * OnParametersSetAsync copies the Article and ContextInformation parameters into Model, sizes the
 * popup once and creates the EditContext once. BuildRenderTree then draws the popup shell: an item
 * strip or plain header, the editor body, an optional "more" area and the footer buttons. The
 * rendered editor is captured in activeContent, and every item command (select, add, delete, move,
 * drag and drop, context menu) delegates to it. On OK, validation first makes the editor save into
 * the article and collects the editor's messages, field-value checks and article validation; the
 * article is then stored and the modal closes with the stored ID.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;
using NorvoFen.Main.PageContent.UI.Articles.Common.Main;
using NorvoFen.Main.PageContent.UI.Articles.Core;
using NorvoFen.Main.PageContent.UI.Symlink;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;
using DevExpress.Blazor;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.PageHeader;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Shop;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Tabs;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core
{
    /// <summary>
    /// Zeigt den articleType-Dialog im Popup mit dedizierten Editoren.
    /// </summary>
    public sealed class ArticleEditDedicatedComponent : ArticleEditComponentBase<
			ArticleEditDedicatedComponentModel, ArticleEditDedicatedComponentResult>
    {
		#region vars
        
		/// <summary>
		/// OnParametersSetAsync fills this with the article and context information. The
		/// EditContext is built over it, and every validation message in this class is attached to
		/// its Article.Name member.
		/// </summary>
		protected override ArticleEditDedicatedComponentModel Model { get; } = new();

		/// <summary>
		/// The modal returns this object on OK. HidePopupOK sets ArticleId to the stored article's
		/// ID, or to 0 when there is no article.
		/// </summary>
		protected override ArticleEditDedicatedComponentResult Results { get; } = new();

        /// <summary>
        /// Set by the component reference capture in addContentEditor, so it stays null until the
        /// first render has finished. Properties that read it fall back to defaults while it is
        /// null, and item commands then do nothing.
        /// </summary>
        private ArticleEditDedicatedContentComponentBase? activeContent;

        /// <summary>
        /// Makes initiallyFill compute the popup sizes only once per component instance, although
        /// OnParametersSetAsync runs every time parameters arrive.
        /// </summary>
        private bool _modelFilled;

        /// <summary>
        /// Toggled by the footer button. It is passed to the content editors (HtmlForm always gets
        /// true) and opens the shell "more" area only for editors without an inline more area.
        /// </summary>
        private bool showMore;

        /// <summary>
        /// Captured from the DxContextMenu that BuildRenderTree renders first. OpenItemContextMenu
        /// shows it only once the capture has happened.
        /// </summary>
        private DxContextMenu? itemContextMenu;

        /// <summary>
        /// Each default is a CSS min() expression, so the popup never exceeds the stated share of
        /// the viewport. initiallyFill uses the HtmlForm set as is and uses the other values as
        /// fallbacks when the style sets no custom size.
        /// </summary>
        private const string DefaultPopupArticleWidth = "min(90vw, 860px)";
        private const string DefaultPopupArticleHeight = "min(90vh, 760px)";
        private const string DefaultPopupEmbeddedHtmlHeight = "min(94vh, 820px)";
        private const string DefaultPopupArticleMinWidth = "min(90vw, 720px)";
        private const string DefaultPopupArticleMinHeight = "min(90vh, 560px)";
        private const string DefaultPopupHtmlFormWidth = "min(94vw, 1080px)";
        private const string DefaultPopupHtmlFormHeight = "min(90vh, 820px)";
        private const string DefaultPopupHtmlFormMinWidth = "min(92vw, 820px)";
        private const string DefaultPopupHtmlFormMinHeight = "min(90vh, 620px)";

        /// <summary>
        /// Working popup sizes. initiallyFill overwrites them once, and BuildRenderTree passes them
        /// on, the height and max height going through PopupArticleHeight and
        /// PopupArticleMaxHeight.
        /// </summary>
        private string popupArticleWidth = DefaultPopupArticleWidth;
        private string popupArticleHeight = DefaultPopupArticleHeight;
        private string popupArticleMaxHeight = "var(--zp-popup-max-height)";
        private string popupArticleMinWidth = DefaultPopupArticleMinWidth;
        private string popupArticleMinHeight = DefaultPopupArticleMinHeight;

        /// <summary>
        /// Recomputed on every render through getTitle, so it follows changes to the style or
        /// widget name.
        /// </summary>
        private string title
        {
			get
			{
				return getTitle();
			}
		}

        private string EditorLabel
        {
            get
            {
                // The content editor's own label wins. The switch only applies before the editor
                // is captured or when it returns null. The text serves as the item strip's
                // aria-label and as the heading of the plain header.
                return activeContent?.EditorLabel ?? EditorType switch
                {
                    ArticleEditorType.SomeElements => "Tabs",
                    ArticleEditorType.SomeHeaderElements => "Header-Elemente",
                    ArticleEditorType.GenericListElements => "Listenelemente",
                    ArticleEditorType.HtmlForm => "Formularfelder",
                    ArticleEditorType.ShopProductInfo => "Shop-Artikeldetails",
                    ArticleEditorType.ShopBasketEntryInfo => "Shop-Warenkorb",
                    ArticleEditorType.ShopCategoryInfo => "Shop-Kategorie",
                    ArticleEditorType.ShopProductList => "Shop-Artikel",
                    ArticleEditorType.ShopSearchResult => "Shop-Suchergebnisse",
                    ArticleEditorType.ShopWithdrawalButton => "Shop-Widerrufsbutton",
                    _ => "Inhalt"
                };
            }
        }

        private string AddButtonText
        {
            get
            {
                // Same precedence as EditorLabel: the editor's text first, then a type-based
                // default.
                return activeContent?.AddButtonText ?? EditorType switch
                {
                    ArticleEditorType.SomeHeaderElements => "Header hinzufügen",
                    ArticleEditorType.GenericListElements => "Element hinzufügen",
                    ArticleEditorType.HtmlForm => "Textfeld hinzufügen",
                    _ => "Hinzufügen"
                };
            }
        }
        private string FormGridRows
        {
            get
            {
                // Builds the form's grid rows in render order. An auto row is added for the
                // validation summary when there are errors and one for the symlink info when it
                // applies, followed by the main row and, when the shell more area is shown, a
                // trailing auto row. Example: errors, a symlink article and an open more area
                // under a non-shop editor give "auto auto minmax(220px, 1fr) auto".
                return (HasValidationErrors ? "auto " : string.Empty)
                    + (IsSymlinkOrTargetArticle ? "auto " : string.Empty)
                    + MainContentGridRow
                    + ShellMoreGridRow;
            }
        }

        private ArticleEditorType EditorType
        {
			get
			{
				// A non-null EditorType on a WebArticleStyle overrides the article's own value.
				// Without an article the result is Nothing, which makes buildEditorContent show
				// the info message. Almost every layout property here branches on this value on
				// each read.
				var styleEditorType = (Model.Article?.ArticleStyle as WebArticleStyle)?.EditorType;
				if (styleEditorType != null)
				{
					return styleEditorType.Value;
				}

				return Model.Article?.EditorType ?? ArticleEditorType.Nothing;
			}
        }

        private bool CanAddItem
        {
            get
            {
                // Before an editor is captured, the six shop widget types show no add button and
                // all other types do.
                return activeContent?.CanAddItem ?? (!UsesShopWidgetEditor);
            }
        }

        private int CurrentItemCount
        {
            get
            {
                // Defaults to 0, so the strip renders no item buttons until the editor is
                // captured.
                return activeContent?.CurrentItemCount ?? 0;
            }
        }

        private int SelectedItemIndex
        { 
            get
            {
                // -1 means no selection, so no strip button is highlighted.
                return activeContent?.SelectedItemIndex ?? -1;
            }
        }

        private bool UsesTopItemStrip
        {
            get
            {
                // Header, tab and generic list editors get the clickable item strip. It also gates
                // the context menu in OpenItemContextMenu.
                return EditorType switch
                {
                    ArticleEditorType.SomeHeaderElements
                    or ArticleEditorType.SomeElements
                    or ArticleEditorType.GenericListElements => true,
                    _ => false
                };
            }
        }

        private bool CanDragItems
        {
            get
            {
                // Dragging needs at least two items because a single item has nowhere to move.
                // This flag also sets the draggable attribute and decides whether the extra
                // half-size drop targets are rendered.
                return UsesTopItemStrip && CurrentItemCount > 1;
            }
        }

        /// <summary>
        /// Item targeted by the context menu; -1 means none. OpenItemContextMenu sets it, and
        /// HideItemContextMenu resets it. Every strip command and any click in the body call
        /// HideItemContextMenu.
        /// </summary>
        private int contextItemIndex = -1;

        /// <summary>
        /// Index of the item being dragged, or -1 while no drag is in progress.
        /// </summary>
        private int draggedItemIndex = -1;

        /// <summary>
        /// The gap last entered during a drag, from 0 (before the first item) to CurrentItemCount
        /// (after the last), or -1 before any gap is entered. Drops that land outside a gap use
        /// this value.
        /// </summary>
        private int dragInsertionIndex = -1;

        private bool ContentManagesOwnHeader
        {
            get
            {
                // The HtmlForm editor draws its own header, so HasContentHeader suppresses the
                // shell header for it.
                return EditorType is ArticleEditorType.HtmlForm;
            }
        }

        private bool UsesInlineMoreArea
        {
            get
            {
                // These editors show their advanced content inside themselves through the ShowMore
                // parameter, so showMore never opens the shell more area for them.
                return EditorType switch
                {
                    ArticleEditorType.SomeHeaderElements
                    or ArticleEditorType.SomeElements
                    or ArticleEditorType.HtmlForm => true,
                    _ => false
                };
            }
        }

        private bool HasShellMoreArea
        {
            get
            {
                return showMore && !UsesInlineMoreArea;
            }
        }

        private bool HasContentHeader
        {
            get
            {
                // Examples: GenericListElements gets the item strip, Nothing gets the plain
                // header, shop widgets get no header row, and HtmlForm gets none because it draws
                // its own.
                return !ContentManagesOwnHeader && (UsesTopItemStrip || ShowsPlainEditorHeader);
            }
        }

        private bool UsesShopWidgetEditor
        {
            get
            {
                // These six types all map to ShopWidgetArticleEditDedicatedContent in
                // buildEditorContent. Keep both lists in step when a type is added.
                return EditorType switch
                {
                    ArticleEditorType.ShopProductInfo
                    or ArticleEditorType.ShopBasketEntryInfo
                    or ArticleEditorType.ShopCategoryInfo
                    or ArticleEditorType.ShopProductList
                    or ArticleEditorType.ShopSearchResult
                    or ArticleEditorType.ShopWithdrawalButton => true,
                    _ => false
                };
            }
        }

        private bool RendersGlobalFieldsInMainContent
        {
            get
            {
                // For this type the shell more area leaves out ArticleSurfaceEditorComponent
                // through HasGlobalFieldsInShell.
                return EditorType is ArticleEditorType.ShopWithdrawalButton;
            }
        }

        private bool UsesBlockShellMoreFields
        {
            get
            {
                // Adds the block-fields modifier class to the shell more area for the generic list
                // editor.
                return EditorType is ArticleEditorType.GenericListElements;
            }
        }

        private bool ShowsPlainEditorHeader
        {
            get
            {
                // Every non-shop editor without an item strip gets a heading with the label and an
                // optional add button.
                return !UsesShopWidgetEditor;
            }
        }

        private bool ShowAdvancedToggle
        {
            get
            {
                // HtmlForm gets no advanced toggle, since its content always receives ShowMore
                // true. FooterCss then aligns the buttons to the end instead of spreading them.
                return EditorType is not ArticleEditorType.HtmlForm;
            }
        }

        private string FooterCss
        {
            get
            {
                return ShowAdvancedToggle
                    ? "d-flex flex-grow-1 justify-content-between"
                    : "d-flex flex-grow-1 justify-content-end";
            }
        }

        private string ContentFrameCss
        {
            get
            {
                // HtmlForm fills the frame without the padding and gap the other editors get.
                return EditorType is ArticleEditorType.HtmlForm
                    ? "zp-css-grid"
                    : "pt-3 pb-3 gap-3 zp-css-grid";
            }
        }

        private string ContentFrameStyle
        {
            get
            {
                // The frame has an auto row for the header only when HasContentHeader is true.
                // Otherwise the body takes the single row.
                return EditorType is ArticleEditorType.HtmlForm
                    ? "--zp-grid-rows: minmax(0, 1fr)"
                    : HasContentHeader
                        ? "--zp-grid-rows: auto minmax(0, 1fr)"
                        : "--zp-grid-rows: minmax(0, 1fr)";
            }
        }

        private string PopupArticleHeight
        {
            get
            {
                // The popup grows when the shell more area shows global fields and the editor type
                // defines an expanded height. max() keeps the configured height if it is larger,
                // and min() caps the result at the viewport limit. Example: ShopCategoryInfo (760)
                // with the default height gives "min(90vh, max(760px, min(90vh, 760px)))".
                return HasShellMoreArea && HasGlobalFieldsInShell && ExpandedHeightPixels > 0
                    ? $"min({ExpandedPopupViewportLimit}, max({ExpandedHeightPixels}px, {popupArticleHeight}))"
                    : popupArticleHeight;
            }
        }

        private string PopupArticleMaxHeight
        {
            get
            {
                // Same condition as PopupArticleHeight. The max height becomes the viewport limit
                // so the expanded height is not cut by the usual max-height variable.
                return HasShellMoreArea && HasGlobalFieldsInShell && ExpandedHeightPixels > 0
                    ? ExpandedPopupViewportLimit
                    : popupArticleMaxHeight;
            }
        }

        private string ContentBodyCss
        {
            get
            {
                // The arms are tested in order, so HtmlForm and SomeHeaderElements get their own
                // classes before the UsesInlineMoreArea arm, which therefore only catches
                // SomeElements. Non-shop editors that reach the last arm get no overflow class at
                // all.
                return EditorType switch
                {
                    ArticleEditorType.HtmlForm => "overflow-hidden h-100 d-flex flex-column zp-dedicated-content-body--inline",
                    ArticleEditorType.SomeHeaderElements => "ps-3 pe-3 overflow-auto h-100 zp-scrollbar-gutter-auto zp-dedicated-content-body--inline",
                    _ when UsesInlineMoreArea => "ps-3 pe-3 overflow-hidden h-100 d-flex flex-column zp-dedicated-content-body--inline",
                    ArticleEditorType.GenericListElements => "ps-3 pe-3 overflow-auto h-100 zp-scrollbar-gutter-auto",
                    _ => UsesShopWidgetEditor
                        ? "ps-3 pe-3 overflow-auto zp-scrollbar-gutter-auto"
                        : "ps-3 pe-3 zp-scrollbar-gutter-auto"
                };
            }
        }

        private string ShellMoreAreaCss
        {
            get
            {
                // Appends modifiers to the base class. The standard-only modifier marks an area
                // that shows only the advanced settings, without global fields.
                return "ps-3 pe-3 pb-3 zp-scrollbar-gutter-auto zp-dedicated-shell-more"
                    + (HasGlobalFieldsInShell ? string.Empty : " zp-dedicated-shell-more--standard-only")
                    + (UsesBlockShellMoreFields ? " zp-dedicated-shell-more--block-fields" : string.Empty)
                    + (UsesShopWidgetEditor ? " zp-dedicated-shell-more--shop-widget" : string.Empty)
                    + ShellMoreEditorCss;
            }
        }

        private bool IsContextMoveUpDisabled
        {
            get
            {
                // Moving up is disabled for the first item and when there is no target.
                return contextItemIndex <= 0;
            }
        }
        private bool IsContextMoveDownDisabled
        {
            get
            {
                // Moving down is disabled for the last item. Example: with three items and target
                // 2, down is disabled while up and delete stay enabled.
                return contextItemIndex < 0 || (contextItemIndex >= CurrentItemCount - 1);
            }
        }

        private bool IsContextDeleteDisabled
        {
            get
            {
                // Delete is disabled when only one item is left, so the menu can never empty the
                // list.
                return contextItemIndex < 0 || CurrentItemCount <= 1;
            }
        }

        /// <summary>
        /// Id given to the EditForm in buildBody.
        /// </summary>
        private const string formId = "ArticleEditDedicatedForm";

        /// <summary>
        /// Added as a valueless attribute to each element built in this class, so the component's
        /// scoped stylesheet rules also match elements created in C#.
        /// </summary>
        private const string cssScopeAttribute = "b-0vlwz4frqn";
		#endregion

		#region private methods

        private bool HasGlobalFields
        {
            get
            {
                // True when the flattened field definitions contain at least one non-null entry
                // that is not GUI only and has a name. checkDynamicFieldsIsValid applies the same
                // filter when it picks the fields to check.
                return (Model.Article?.ArticleStyle?.GetFieldDefinitionsDeepFlat()
                    ?? new List<WebStyleFieldDefinitionBase>())
                    .Any(x => x != null && !x.IsForGuiOnly && !string.IsNullOrWhiteSpace(x.Name));
            }
        }

        private bool HasGlobalFieldsInShell
        {
            get
            {
                return HasGlobalFields && !RendersGlobalFieldsInMainContent;
            }
        }

        private int ExpandedHeightPixels
        {
            get
            {
                // The shop value wins. Both sources are nonzero only for different editor types,
                // so at most one of them applies.
                return ShopExpandedHeightPixels > 0
                    ? ShopExpandedHeightPixels
                    : GenericListExpandedHeightPixels;
            }
        }

        private int ShopExpandedHeightPixels
        {
            get
            {
                // Fixed expanded heights for three shop types. All other types get 0, which leaves
                // the popup height unchanged.
                return EditorType switch
                {
                    ArticleEditorType.ShopBasketEntryInfo => 620,
                    ArticleEditorType.ShopCategoryInfo => 760,
                    ArticleEditorType.ShopProductList => 620,
                    _ => 0
                };
            }
        }

        private int GenericListExpandedHeightPixels
        {
            get
            {
                if (EditorType != ArticleEditorType.GenericListElements)
                {
                    return 0;
                }

                // Reads the configured field-area heights from the article style.
                var configurationSettings = ConfigurationSettingsController.Read(
                    (WebArticleStyle?)Model.Article?.ArticleStyle);
                // Negative configured heights are treated as 0.
                var globalFieldsAreaHeight = Math.Max(configurationSettings?.GlobalFieldsAreaHeight ?? 0, 0);
                var localFieldsAreaHeight = Math.Max(configurationSettings?.LocalFieldsAreaHeight ?? 0, 0);
                // Both areas must have a positive height. Otherwise nothing is expanded.
                if (globalFieldsAreaHeight <= 0 || localFieldsAreaHeight <= 0)
                {
                    return 0;
                }

                // Adds 520 px to the two areas and clamps the sum to 780..1400. Example: 200 + 150
                // + 520 = 870 is kept, while 100 + 100 + 520 = 720 is raised to 780.
                return Math.Clamp(localFieldsAreaHeight + globalFieldsAreaHeight + 520, 780, 1400);
            }
        }

        private string ExpandedPopupViewportLimit
        {
            get
            {
                // Both branches give 90vh, so the expanded height is capped at 90% of the viewport
                // height for every editor type.
                if (EditorType != ArticleEditorType.GenericListElements)
                {
                    return "90vh";
                }

                return "90vh";
            }
        }

        private string ShellMoreEditorCss
        {
            get
            {
                // The leading space is needed because ShellMoreAreaCss appends this value
                // directly.
                return EditorType switch
                {
                    ArticleEditorType.GenericListElements => " zp-dedicated-shell-more--generic-list",
                    ArticleEditorType.ShopBasketEntryInfo => " zp-dedicated-shell-more--shop-basket",
                    _ => string.Empty
                };
            }
        }

        private string MainContentGridRow
        {
            get
            {
                // With the shell more area open under a non-shop editor, the main row keeps at
                // least 220 px so the more area cannot squeeze the editor away. Shop editors, and
                // layouts without the area, let the row shrink to zero.
                return HasShellMoreArea && UsesShopWidgetEditor
                    ? "minmax(0, 1fr)"
                    : HasShellMoreArea
                        ? "minmax(220px, 1fr)"
                        : "minmax(0, 1fr)";
            }
        }

        private string ShellMoreGridRow
        {
            get
            {
                // The leading space separates this row from MainContentGridRow in FormGridRows.
                return HasShellMoreArea
                    ? " auto"
                    : string.Empty;
            }
        }

        protected override async Task OnParametersSetAsync()
        {
			// Lets the base class apply its parameters first, so Article and ContextInformation
			// are current.
			await base.OnParametersSetAsync();

			// Copied on every parameter set. initiallyFill runs after this assignment so that
			// EditorType can see the article.
			Model.Article = Article;
			Model.ContextInformation = ContextInformation;
			initiallyFill();
			// The EditContext and message store are created only once, so validation state
			// survives later parameter sets and the validation handler is subscribed a single
			// time. A second subscription would run every check twice.
			if (EditContext == null)
			{
				EditContext = new EditContext(Model);
				EditContext.OnValidationRequested += HandleValidationRequested;
				MessageStore = new ValidationMessageStore(EditContext);
                AttachValidationStateTracking(EditContext);
			}
		}

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Component references are only assigned once a render has finished. This extra render
            // after the first lets the strip, labels and counts read from the freshly captured
            // activeContent.
            if (firstRender)
            {
                await InvokeAsync(StateHasChanged);
            }
        }

		private void initiallyFill()
		{
			// Also returns when the article arrives in a later parameter set, so sizes computed
			// from the first article are kept.
			if (_modelFilled)
			{
				return;
			}
			_modelFilled = true;

			var style = (WebArticleStyle?)Model.Article?.ArticleStyle;
			// HtmlForm uses fixed sizes and ignores the style's dialog size settings.
			if (EditorType == ArticleEditorType.HtmlForm)
			{
				popupArticleWidth = DefaultPopupHtmlFormWidth;
				popupArticleHeight = DefaultPopupHtmlFormHeight;
				popupArticleMaxHeight = "var(--zp-popup-max-height)";
				popupArticleMinWidth = DefaultPopupHtmlFormMinWidth;
				popupArticleMinHeight = DefaultPopupHtmlFormMinHeight;
			}
			else
			{
				popupArticleWidth = getSizeCss(style, true, DefaultPopupArticleWidth);
				// Tab and header element editors (UsesEmbeddedHtmlEditor) get a taller default, a
				// minimum of 760 px for custom heights and a 94vh viewport cap. Other editors use
				// 90vh.
				popupArticleHeight = getSizeCss(style, false, UsesEmbeddedHtmlEditor ? DefaultPopupEmbeddedHtmlHeight : DefaultPopupArticleHeight, getMinimumDialogHeightPixels(),
					UsesEmbeddedHtmlEditor ? "94vh" : null);
				popupArticleMaxHeight = UsesEmbeddedHtmlEditor ? "94vh" : "var(--zp-popup-max-height)";
				popupArticleMinWidth = getMinimumSizeCss(style, true, DefaultPopupArticleMinWidth);
				// The embedded-editor minimum height is fixed and ignores the style.
				popupArticleMinHeight = UsesEmbeddedHtmlEditor
					? "min(90vh, 680px)"
					: getMinimumSizeCss(style, false, DefaultPopupArticleMinHeight);
			}
		}

		/// <summary>
		/// Runs when EditContext.Validate is called. The steps go in order: clear old messages, let
		/// the editor write its state into the article, add the editor's own messages, check the
		/// dynamic field values, then call the article's Validate. A ValidationException from
		/// Validate only adds its message. Any other exception, including one thrown by the field
		/// checks, is logged and added as a message, and the checks after it are skipped.
		/// </summary>
		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
        {
            try
            {
                MessageStore?.Clear();
				// Saving before the checks makes them see the values currently in the editor
				// instead of stale article data.
				activeContent?.Save();

                foreach (var message in activeContent?.ValidateContent() ?? Array.Empty<string>())
                {
                    MessageStore?.Add(() => Model.Article.Name, message);
                }

				checkDynamicFieldsIsValid();

				try
				{
					Model.Article?.Validate();
				}
                catch (ValidationException validationException)
                {
                    MessageStore?.Add(() => Model.Article.Name, validationException.Message);
                }
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogError(exception);
                MessageStore?.Add(() => Model.Article.Name, exception.Message);
            }
        }

        private void checkDynamicFieldsIsValid()
        {
            // Returns without checking when there is no article or when its provider has no
            // Values.
            var article = Model.Article;
            var values = ((IDynamicDialogPartProvider?)article)?.Values;
            if (article == null || values == null)
            {
                return;
            }

            foreach (var fieldDefinition in article.ArticleStyle?.GetFieldDefinitionsDeepFlat()
                ?? new List<WebStyleFieldDefinitionBase>())
            {
                // GUI-only and unnamed fields carry no stored value, so they are skipped, matching
                // HasGlobalFields.
                if (fieldDefinition.IsForGuiOnly || string.IsNullOrWhiteSpace(fieldDefinition.Name))
                {
                    continue;
                }

                // Checks the value collection as a whole for this field first. Link field types
                // stop there, and all others also get the single-value check on values[Name].
                DataExchangeController.CheckValidateValues(values, article.Name ?? string.Empty, fieldDefinition);
                if (fieldDefinition.FieldType is StyleFieldType.ArticleLink or StyleFieldType.ArticleLink2)
                {
                    continue;
                }

                DataExchangeController.CheckValidateValue(values[fieldDefinition.Name], article.Name, fieldDefinition, true);
            }
        }

        /// <summary>
        /// Stores the whole article, then records its ID. If storing throws, the error is logged
        /// and shown through the message store, the validation state is marked changed so the
        /// summary appears, and the dialog stays open with DidOkOrCancel unset. The modal closes
        /// with Ok(Results) only after a successful store.
        /// </summary>
        private async Task HidePopupOK()
        {
            try
            {
                Model.Article?.Store(StoreInformation.All);
                Results.ArticleId = Model.Article?.ID ?? 0;
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogError(exception);
                MessageStore?.Add(() => Model.Article.Name, exception.Message);
                EditContext?.NotifyValidationStateChanged();
                await InvokeAsync(StateHasChanged);
                return;
            }

            DidOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(Results));
        }

        /// <summary>
        /// Like the other item commands below, this hides the context menu first, delegates to the
        /// content editor (nothing happens while it is null) and re-renders so the strip shows the
        /// new count and selection.
        /// </summary>
        private async Task AddItem()
        {
            HideItemContextMenu();
            activeContent?.AddItem();
            await InvokeAsync(StateHasChanged);
        }

        private async Task DeleteSelectedItem()
        {
            HideItemContextMenu();
            activeContent?.DeleteSelectedItem();
            await InvokeAsync(StateHasChanged);
        }

        private async Task MoveSelectedItemUp()
        {
            HideItemContextMenu();
            activeContent?.MoveSelectedItemUp();
            await InvokeAsync(StateHasChanged);
        }

        private async Task MoveSelectedItemDown()
        {
            HideItemContextMenu();
            activeContent?.MoveSelectedItemDown();
            await InvokeAsync(StateHasChanged);
        }

        private async Task SelectItem(int index)
        {
            HideItemContextMenu();
            activeContent?.SelectItem(index);
            await InvokeAsync(StateHasChanged);
        }

        private string GetItemStripCss()
        {
            // Adds the dragging modifier while a drag is in progress.
            return "zp-dedicated-item-strip"
                + (draggedItemIndex >= 0 ? " zp-dedicated-item-strip--dragging" : string.Empty);
        }

        private string GetItemButtonCss(int index)
        {
            // The selected item gets the primary style and all others the outline style.
            return "btn btn-sm zp-dedicated-item-button "
                + (SelectedItemIndex == index ? "btn-primary" : "btn-outline-secondary");
        }

        private string GetItemDragZoneCss(int index)
        {
            return "zp-dedicated-item-drag-zone"
                + (draggedItemIndex == index ? " zp-dedicated-item-drag-zone--dragging" : string.Empty);
        }

        private string GetItemDropSlotCss(int insertionIndex)
        {
            // Highlights a gap only when dropping there would actually move the item (see
            // IsEffectiveDropSlot).
            return "zp-dedicated-item-drop-slot"
                + (IsEffectiveDropSlot(insertionIndex) ? " zp-dedicated-item-drop-slot--active" : string.Empty);
        }

        private string GetItemButtonText(int index)
        {
            // Falls back to the 1-based position, for example "1" for index 0.
            return activeContent?.GetItemButtonText(index) ?? (index + 1).ToString();
        }

        private RenderFragment GetItemButtonContent(int index)
        {
            // Same 1-based fallback as GetItemButtonText, rendered as plain content.
            return activeContent?.GetItemButtonContent(index)
                ?? (builder => builder.AddContent(0, (index + 1).ToString()));
        }

        private async Task ToggleShowMode()
        {
            HideItemContextMenu();
            // Hides the context menu first, because the layout under it changes.
            showMore = !showMore;
            await InvokeAsync(StateHasChanged);
        }

        private string GetButtonCss()
        {
            // The active class reflects whether the more area is open.
            return "btn btn-outline-primary " + (showMore ? "active" : string.Empty);
        }

        /// <summary>
        /// Receives the content editor's Changed callback and re-renders the shell so counts,
        /// labels and selection follow edits made inside the editor.
        /// </summary>
        private async Task OnChildChanged()
        {
            await InvokeAsync(StateHasChanged);
        }

        private async Task OpenItemContextMenu(int index, MouseEventArgs args)
        {
            // Without an item strip, or for an index outside the items, only the previous target
            // is cleared.
            if (!UsesTopItemStrip || index < 0 || index >= CurrentItemCount)
            {
                HideItemContextMenu();
                return;
            }

            // The target is set and re-rendered before the menu is shown, so the items' Enabled
            // states are computed for this item.
            contextItemIndex = index;
            await InvokeAsync(StateHasChanged);
            if (itemContextMenu != null)
            {
                await itemContextMenu.ShowAsync(args);
            }
        }

        private void HideItemContextMenu()
        {
            contextItemIndex = -1;
        }

        /// <summary>
        /// Rejects the drag when dragging is not allowed or the index is out of range, and clears
        /// any drag state instead.
        /// </summary>
        private void StartItemDrag(int index, DragEventArgs _)
        {
            if (!CanDragItems || index < 0 || index >= CurrentItemCount)
            {
                EndItemDrag();
                return;
            }

            HideItemContextMenu();
            draggedItemIndex = index;
            // Clears any gap left over from an earlier drag, so a drop outside a gap cannot use
            // it.
            dragInsertionIndex = -1;
        }

        /// <summary>
        /// Called on dragenter and dragover of each drop target. It does nothing while no drag is
        /// running and accepts gaps from 0 to CurrentItemCount inclusive.
        /// </summary>
        private void EnterItemDropSlot(int insertionIndex, DragEventArgs _)
        {
            if (draggedItemIndex < 0 || insertionIndex < 0 || insertionIndex > CurrentItemCount)
            {
                return;
            }

            dragInsertionIndex = insertionIndex;
        }

        /// <summary>
        /// Drop on a gap element, which knows its own insertion index.
        /// </summary>
        private async Task DropItemAt(int insertionIndex, DragEventArgs _)
        {
            await DropItemAtCore(insertionIndex);
        }

        /// <summary>
        /// Drop on the strip, a drag zone or a button, which uses the last entered gap. If no gap
        /// was entered the index is -1, which DropItemAtCore rejects.
        /// </summary>
        private async Task DropItemAtActiveSlot(DragEventArgs _)
        {
            await DropItemAtCore(dragInsertionIndex);
        }

        private async Task DropItemAtCore(int insertionIndex)
        {
            var targetIndex = GetTargetIndexFromInsertionIndex(insertionIndex);
            // Invalid gaps and drops that leave the item in place only end the drag.
            if (draggedItemIndex < 0 || insertionIndex < 0 || insertionIndex > CurrentItemCount || targetIndex < 0 || draggedItemIndex == targetIndex)
            {
                EndItemDrag();
                await InvokeAsync(StateHasChanged);
                return;
            }

            // The content editor only moves its selected item, so the dragged item is selected
            // first and then moved to the target position.
            activeContent?.SelectItem(draggedItemIndex);
            activeContent?.MoveSelectedItemTo(targetIndex);
            EndItemDrag();
            await InvokeAsync(StateHasChanged);
        }

        private void EndItemDrag()
        {
            draggedItemIndex = -1;
            dragInsertionIndex = -1;
        }

        /// <summary>
        /// Insertion indices count gaps, while the result is the item's final position. When the
        /// dragged item lies before the gap, removing it shifts the gap left by one. With four
        /// items: dragging 1 to gap 3 gives 2, dragging 3 to gap 0 gives 0, and dragging 0 to gap 4
        /// gives 3. The clamp keeps the result within 0..CurrentItemCount-1.
        /// </summary>
        private int GetTargetIndexFromInsertionIndex(int insertionIndex)
        {
            if (draggedItemIndex < 0 || insertionIndex < 0)
            {
                return -1;
            }

            var targetIndex = draggedItemIndex < insertionIndex
                ? insertionIndex - 1
                : insertionIndex;

            return Math.Clamp(targetIndex, 0, CurrentItemCount - 1);
        }

        private bool IsEffectiveDropSlot(int insertionIndex)
        {
            // The gaps directly before and after the dragged item would leave it where it is, so
            // they are not highlighted. Example: while dragging item 2, gaps 2 and 3 stay plain.
            return draggedItemIndex >= 0
                && dragInsertionIndex == insertionIndex
                && insertionIndex != draggedItemIndex
                && insertionIndex != draggedItemIndex + 1;
        }

        private async Task MoveContextItemUp()
        {
            if (IsContextMoveUpDisabled)
            {
                return;
            }

            // Like the move down and delete commands below, this selects the targeted item first,
            // because the content editor only acts on its selected item, and clears the target
            // afterwards.
            activeContent?.SelectItem(contextItemIndex);
            activeContent?.MoveSelectedItemUp();
            HideItemContextMenu();
            await InvokeAsync(StateHasChanged);
        }

        private async Task MoveContextItemDown()
        {
            if (IsContextMoveDownDisabled)
            {
                return;
            }

            activeContent?.SelectItem(contextItemIndex);
            activeContent?.MoveSelectedItemDown();
            HideItemContextMenu();
            await InvokeAsync(StateHasChanged);
        }

        private async Task DeleteContextItem()
        {
            if (IsContextDeleteDisabled)
            {
                return;
            }

            activeContent?.SelectItem(contextItemIndex);
            activeContent?.DeleteSelectedItem();
            HideItemContextMenu();
            await InvokeAsync(StateHasChanged);
        }

		private async Task OnAdvancedMoreClick()
		{
			// Opens the separate advanced settings dialog on the same article and re-renders only
			// when that dialog was confirmed.
			var result = await AdvancedArticleSettingsEditComponentHelper.ShowAdvancedArticleSettingsEditComponent(Modal, Model.Article);
			if (result.Confirmed)
			{
				await InvokeAsync(StateHasChanged);
			}
		}

		#endregion

		private string getTitle()
		{
            // Precedence: the style's UINameIntelligent, then the style's widget name, then fixed
            // text. Whitespace-only names count as missing.
            var styleTitle = Model.Article?.GetStyle()?.UINameIntelligent;
            if (!string.IsNullOrWhiteSpace(styleTitle))
            { 
				return styleTitle;
			}

            var widgetName = Model.Article?.ArticleStyle?.WidgetName;
            if (!string.IsNullOrWhiteSpace(widgetName))
            {
				return widgetName;
			}

			return "Artikel bearbeiten";
		}

        private bool UsesEmbeddedHtmlEditor
        {
            get
            {
                // Tab and header element editors. initiallyFill gives them a taller default
                // height, a 760 px minimum and 94vh limits.
                return EditorType is ArticleEditorType.SomeHeaderElements or ArticleEditorType.SomeElements;
            }
        }

        private int? getMinimumDialogHeightPixels()
        {
            // Null means that getSizeCss applies no pixel floor.
            return UsesEmbeddedHtmlEditor ? 760 : null;
        }

        /// <summary>
        /// Returns the fallback when there is no style, when the custom size for this axis is off,
        /// or when the value is not positive. Pixel sizes are capped by the viewport limit (90vw or
        /// 90vh unless given) and raised to minimumPixelValue. Percentage heights with a minimum
        /// take the larger of the percentage and the minimum, capped. Other percentages are used
        /// plainly, and unknown types fall back. Examples: pixel height 600 with minimum 760 and
        /// limit 94vh gives "min(94vh, 760px)"; percentage height 70 with the same inputs gives
        /// "min(94vh, max(70%, 760px))"; pixel width 900 gives "min(90vw, 900px)".
        /// </summary>
        private static string getSizeCss(
            WebArticleStyle? style,
            bool isWidth,
            string fallback,
            int? minimumPixelValue = null,
            string? viewportLimit = null)
        {
            if (style == null)
            {
                return fallback;
            }

            var useCustomSize = isWidth
                ? style.UseDialogWidth
                : style.UseDialogHeight;
            var sizeType = isWidth
                ? style.DialogWidthType
                : style.DialogHeightType;
            var size = isWidth
                ? style.DialogWidthValue
                : style.DialogHeightValue;
            if (!useCustomSize || size <= 0)
            {
                return fallback;
            }

            return sizeType switch
            {
                DialogSizeType.Pixel =>
                    $"min({viewportLimit ?? $"90{(isWidth ? "vw" : "vh")}"}, {Math.Max(size, minimumPixelValue ?? 0)}px)",
                DialogSizeType.Percentage
                    when !isWidth
                        && minimumPixelValue is > 0 =>
                    $"min({viewportLimit ?? "90vh"}, max({size}%, {minimumPixelValue.Value}px))",
                DialogSizeType.Percentage
                    => $"{size}%",
                _ => fallback
            };
        }

        /// <summary>
        /// Reads the same style settings as getSizeCss, but applies no pixel floor and always uses
        /// a 90vw or 90vh cap. Example: pixel width 900 gives "min(90vw, 900px)", the same as the
        /// width, so the popup cannot be resized below the configured size.
        /// </summary>
        private static string getMinimumSizeCss(WebArticleStyle? style, bool isWidth, string fallback)
        {
            if (style == null)
            {
                return fallback;
            }

            var useCustomSize = isWidth
                ? style.UseDialogWidth
                : style.UseDialogHeight;
            var sizeType = isWidth
                ? style.DialogWidthType
                : style.DialogHeightType;
            var size = isWidth
                ? style.DialogWidthValue
                : style.DialogHeightValue;
            if (!useCustomSize || size <= 0)
            {
                return fallback;
            }

            return sizeType switch
            {
                DialogSizeType.Pixel
                    => $"min(90{(isWidth ? "vw" : "vh")}, {size}px)",
                DialogSizeType.Percentage
                    => $"{size}%",
                _ => fallback
            };
        }

		#region rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The context menu is rendered outside the popup and shared by all strip buttons. It
            // is shown on demand through the captured reference.
            builder.OpenComponent<DxContextMenu>(0);
            builder.AddAttribute(1, "Items", (RenderFragment)buildContextMenuItems);
            builder.AddComponentReferenceCapture(2, value => itemContextMenu = (DxContextMenu)value);
            builder.CloseComponent();

            // The popup is always visible because this component exists only while the dialog is
            // open. An outside click does not close it, and closing it runs OnPopupClosed. The
            // header shows title, and the body and footer are built by buildBody and buildFooter
            // on each popup render.
            builder.OpenComponent<RalvenorDxPopup>(3);
            builder.AddAttribute(4, "AllowResize", true);
            builder.AddAttribute(5, "Visible", true);
            builder.AddAttribute(6, "ShowHeader", true);
            builder.AddAttribute(7, "ShowFooter", true);
            builder.AddAttribute(8, "ShowCloseButton", true);
            builder.AddAttribute(9, "MinWidth", popupArticleMinWidth);
            builder.AddAttribute(10, "MinHeight", popupArticleMinHeight);
            builder.AddAttribute(11, "MaxWidth", "var(--zp-popup-max-width)");
            builder.AddAttribute(12, "MaxHeight", PopupArticleMaxHeight);
            builder.AddAttribute(13, "Width", popupArticleWidth);
            builder.AddAttribute(14, "Height", PopupArticleHeight);
            builder.AddAttribute(15, "AllowDrag", true);
            builder.AddAttribute(16, "Scrollable", false);
            builder.AddAttribute(17, "CloseOnOutsideClick", false);
            builder.AddAttribute(18, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
            builder.AddAttribute(19, "HeaderContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, title)));
            builder.AddAttribute(20, "BodyContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => buildBody));
            builder.AddAttribute(21, "FooterContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
            builder.CloseComponent();
        }

        private void buildContextMenuItems(RenderTreeBuilder builder)
        {
            // The Enabled states are read when the menu renders, which is why OpenItemContextMenu
            // re-renders before showing it. Left and right map to the up and down moves, because
            // the item strip is horizontal.
            addContextMenuItem(builder, 0, "Nach links", "bi bi-arrow-left", !IsContextMoveUpDisabled, false, MoveContextItemUp);
            addContextMenuItem(builder, 1, "Nach rechts", "bi bi-arrow-right", !IsContextMoveDownDisabled, false, MoveContextItemDown);
            addContextMenuItem(builder, 2, "Löschen", "bi bi-trash", !IsContextDeleteDisabled, true, DeleteContextItem);
        }

        private void addContextMenuItem(
            RenderTreeBuilder builder,
            int sequence,
            string text,
            string iconCssClass,
            bool enabled,
            bool beginGroup,
            Func<Task> click)
        {
            // A region gives each item its own sequence numbers starting at 0, so the three calls
            // cannot collide. BeginGroup is only added for items that request it.
            builder.OpenRegion(sequence);
            builder.OpenComponent<DxContextMenuItem>(0);
            builder.AddAttribute(1, "Text", text);
            builder.AddAttribute(2, "IconCssClass", iconCssClass);
            builder.AddAttribute(3, "Enabled", enabled);
            if (beginGroup)
            {
                builder.AddAttribute(4, "BeginGroup", true);
            }
            builder.AddAttribute(5, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, click));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void buildBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-100");
            builder.AddAttribute(2, "data-testid", "zp-dialog-article-edit-dedicated");
            // Any click in the body clears the context menu target.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideItemContextMenu));
            builder.AddAttribute(4, cssScopeAttribute);

            builder.OpenComponent<EditForm>(5);
            builder.AddAttribute(6, "id", formId);
            builder.AddAttribute(7, "class", "gap-3 zp-css-grid");
            builder.AddAttribute(8, "style", "--zp-grid-rows: " + FormGridRows + ";");
            builder.AddAttribute(9, "EditContext", EditContext);
            // Submitting the form goes through SubmitOkAsync with HidePopupOK, the same store and
            // close path as the OK button.
            builder.AddAttribute(10, "OnValidSubmit",
                EventCallback.Factory.Create<EditContext>(this, _ => SubmitOkAsync(HidePopupOK)));
            builder.AddAttribute(11, "ChildContent", (RenderFragment<EditContext>)(_ => buildFormContent));
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void buildFormContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DataAnnotationsValidator>(0);
            builder.CloseComponent();

            // The summary appears only with errors, which matches the optional first row in
            // FormGridRows.
            if (HasValidationErrors)
            {
                builder.OpenComponent<ValidationSummary>(1);
                builder.CloseComponent();
            }

            builder.OpenComponent<SymlinkInfoComponent>(2);
            builder.AddAttribute(3, "AttachedType", SymlinkInfoElementType.Article);
            builder.AddAttribute(4, "IsSymlinkOrTargetArticle", IsSymlinkOrTargetArticle);
            builder.CloseComponent();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", ContentFrameCss);
            builder.AddAttribute(7, "style", ContentFrameStyle);
            builder.AddAttribute(8, cssScopeAttribute);

            // The header row holds either the item strip or the plain header, never both, because
            // the strip is tested first.
            if (HasContentHeader)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "ps-3 pe-3");
                builder.AddAttribute(11, cssScopeAttribute);
                if (UsesTopItemStrip)
                {
                    builder.OpenRegion(12);
                    buildItemStrip(builder);
                    builder.CloseRegion();
                }
                else if (ShowsPlainEditorHeader)
                {
                    builder.OpenRegion(13);
                    buildPlainEditorHeader(builder);
                    builder.CloseRegion();
                }
                builder.CloseElement();
            }

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", ContentBodyCss);
            builder.AddAttribute(16, cssScopeAttribute);
            builder.OpenRegion(17);
            buildEditorContent(builder);
            builder.CloseRegion();
            builder.CloseElement();

            builder.CloseElement();

            // The optional last row of the form grid, matching ShellMoreGridRow.
            if (HasShellMoreArea)
            {
                builder.OpenRegion(18);
                buildShellMoreArea(builder);
                builder.CloseRegion();
            }
        }

        /// <summary>
        /// Per item, the strip renders a gap target with the item's index, then a drag zone holding
        /// the button and, when dragging is allowed, two half-size targets for the gaps before and
        /// after the item. A final gap at CurrentItemCount follows the last item. In HTML drag and
        /// drop an element only accepts a drop when dragenter and dragover are cancelled, which is
        /// why default prevention is set on every element here.
        /// </summary>
        private void buildItemStrip(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", GetItemStripCss());
            builder.AddAttribute(2, "role", "tablist");
            builder.AddAttribute(3, "aria-label", EditorLabel);
            builder.AddEventPreventDefaultAttribute(4, "ondragenter", true);
            builder.AddEventPreventDefaultAttribute(5, "ondragover", true);
            // A drop on the strip outside any gap uses the last entered gap.
            builder.AddAttribute(6, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, DropItemAtActiveSlot));
            builder.AddEventPreventDefaultAttribute(7, "ondrop", true);
            builder.AddAttribute(8, cssScopeAttribute);

            for (var i = 0; i < CurrentItemCount; i++)
            {
                // Copying the loop variable gives each lambda this iteration's value. A for loop
                // shares one variable, so capturing i would leave every handler with the final
                // count.
                var index = i;

                // Gap before item index.
                addDropTarget(builder, 9, GetItemDropSlotCss(index), index);

                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", GetItemDragZoneCss(index));
                builder.AddAttribute(12, "draggable", CanDragItems ? "true" : "false");
                builder.AddAttribute(13, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, args => StartItemDrag(index, args)));
                builder.AddEventPreventDefaultAttribute(14, "ondragenter", true);
                builder.AddEventPreventDefaultAttribute(15, "ondragover", true);
                builder.AddAttribute(16, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, DropItemAtActiveSlot));
                builder.AddEventPreventDefaultAttribute(17, "ondrop", true);
                builder.AddAttribute(18, "ondragend", EventCallback.Factory.Create<DragEventArgs>(this, EndItemDrag));
                builder.AddAttribute(19, cssScopeAttribute);

                builder.OpenElement(20, "button");
                builder.AddAttribute(21, "type", "button");
                builder.AddAttribute(22, "class", GetItemButtonCss(index));
                builder.AddAttribute(23, "draggable", CanDragItems ? "true" : "false");
                builder.AddAttribute(24, "role", "tab");
                // aria-selected mirrors the same selection that GetItemButtonCss highlights.
                builder.AddAttribute(25, "aria-selected", SelectedItemIndex == index);
                builder.AddAttribute(26, "title", "Element per Drag & Drop verschieben oder per Rechtsklick weitere Aktionen öffnen");
                builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectItem(index)));
                builder.AddAttribute(28, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, args => StartItemDrag(index, args)));
                builder.AddEventPreventDefaultAttribute(29, "ondragenter", true);
                builder.AddEventPreventDefaultAttribute(30, "ondragover", true);
                builder.AddAttribute(31, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, DropItemAtActiveSlot));
                builder.AddEventPreventDefaultAttribute(32, "ondrop", true);
                builder.AddAttribute(33, "ondragend", EventCallback.Factory.Create<DragEventArgs>(this, EndItemDrag));
                // Right-click opens the shared context menu for this item and suppresses the
                // browser's own menu.
                builder.AddAttribute(34, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, args => OpenItemContextMenu(index, args)));
                builder.AddEventPreventDefaultAttribute(35, "oncontextmenu", true);
                builder.AddAttribute(36, cssScopeAttribute);
                builder.AddContent(37, GetItemButtonContent(index));
                builder.CloseElement();

                if (CanDragItems)
                {
                    // These halves make dropping on an item insert before or after it, using gaps
                    // index and index + 1.
                    addDropTarget(builder, 38, "zp-dedicated-item-drop-half zp-dedicated-item-drop-half--before", index);
                    addDropTarget(builder, 39, "zp-dedicated-item-drop-half zp-dedicated-item-drop-half--after", index + 1);
                }

                builder.CloseElement();
            }

            // Trailing gap, so an item can be moved behind the last one.
            addDropTarget(builder, 40, GetItemDropSlotCss(CurrentItemCount), CurrentItemCount);

            if (CanAddItem)
            {
                // Icon-only button, so AddButtonText serves as its title and aria-label.
                builder.OpenElement(41, "button");
                builder.AddAttribute(42, "type", "button");
                builder.AddAttribute(43, "class", "btn btn-outline-secondary btn-sm zp-dedicated-item-add");
                builder.AddAttribute(44, "title", AddButtonText);
                builder.AddAttribute(45, "aria-label", AddButtonText);
                builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddItem));
                builder.AddAttribute(47, cssScopeAttribute);
                addIcon(builder, 48, "bi bi-plus-lg zp-btn-only-icon");
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        private void addDropTarget(RenderTreeBuilder builder, int sequence, string cssClass, int insertionIndex)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            // Both dragenter and dragover record the gap, so it stays current while the pointer
            // moves within the target. A drop here uses this target's own index.
            builder.AddAttribute(2, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, args => EnterItemDropSlot(insertionIndex, args)));
            builder.AddEventPreventDefaultAttribute(3, "ondragenter", true);
            builder.AddAttribute(4, "ondragover", EventCallback.Factory.Create<DragEventArgs>(this, args => EnterItemDropSlot(insertionIndex, args)));
            builder.AddEventPreventDefaultAttribute(5, "ondragover", true);
            builder.AddAttribute(6, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, args => DropItemAt(insertionIndex, args)));
            builder.AddEventPreventDefaultAttribute(7, "ondrop", true);
            builder.AddAttribute(8, cssScopeAttribute);
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void buildPlainEditorHeader(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-center justify-content-between gap-2 mb-2");
            builder.AddAttribute(2, cssScopeAttribute);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "fw-semibold");
            builder.AddAttribute(5, cssScopeAttribute);
            builder.AddContent(6, EditorLabel);
            builder.CloseElement();

            // Shown only when adding is allowed, which after capture is up to the content editor.
            if (CanAddItem)
            {
                builder.OpenElement(7, "button");
                builder.AddAttribute(8, "type", "button");
                builder.AddAttribute(9, "class", "btn btn-outline-secondary btn-sm");
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddItem));
                builder.AddAttribute(11, cssScopeAttribute);
                addIcon(builder, 12, "bi bi-plus-lg");
                builder.AddContent(13, " ");
                builder.AddContent(14, AddButtonText);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        private void buildEditorContent(RenderTreeBuilder builder)
        {
            // Each editor type has its own sequence number, so a change of type creates a new
            // component instead of reusing the previous one. HtmlForm always gets ShowMore true,
            // since it has no footer toggle.
            switch (EditorType)
            {
                case ArticleEditorType.SomeElements:
                    addContentEditor<TabsArticleEditDedicatedContent>(builder, 0, showMore);
                    break;
                case ArticleEditorType.SomeHeaderElements:
                    addContentEditor<PageHeaderArticleEditDedicatedContent>(builder, 1, showMore);
                    break;
                case ArticleEditorType.GenericListElements:
                    addContentEditor<GenericListArticleEditDedicatedContent>(builder, 2, showMore);
                    break;
                case ArticleEditorType.HtmlForm:
                    addContentEditor<HtmlFormArticleEditDedicatedContent>(builder, 3, true);
                    break;
                case ArticleEditorType.ShopProductInfo:
                case ArticleEditorType.ShopBasketEntryInfo:
                case ArticleEditorType.ShopCategoryInfo:
                case ArticleEditorType.ShopSearchResult:
                case ArticleEditorType.ShopProductList:
                case ArticleEditorType.ShopWithdrawalButton:
                    addContentEditor<ShopWidgetArticleEditDedicatedContent>(builder, 4, showMore);
                    break;
                // Types without a dedicated editor, including Nothing, get an info message, and
                // activeContent stays null.
                default:
                    builder.OpenElement(5, "div");
                    builder.AddAttribute(6, "class", "alert alert-info mb-0");
                    builder.AddAttribute(7, cssScopeAttribute);
                    builder.AddContent(8, "Für diesen Artikeltyp gibt es keinen dedizierten Editor.");
                    builder.CloseElement();
                    break;
            }
        }

        /// <summary>
        /// Passes the article, the ShowMore state, the Changed and MoreClick callbacks to the
        /// editor, and captures its reference as activeContent for all item commands and labels.
        /// </summary>
        private void addContentEditor<TContent>(RenderTreeBuilder builder, int sequence, bool showMoreValue)
            where TContent : ArticleEditDedicatedContentComponentBase
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TContent>(0);
            builder.AddAttribute(1, "Article", Model.Article);
            builder.AddAttribute(2, "ShowMore", showMoreValue);
            builder.AddAttribute(3, "Changed", EventCallback.Factory.Create(this, OnChildChanged));
            builder.AddAttribute(4, "MoreClick", EventCallback.Factory.Create(this, OnAdvancedMoreClick));
            builder.AddComponentReferenceCapture(5, value => activeContent = (TContent)value);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void buildShellMoreArea(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ShellMoreAreaCss);
            builder.AddAttribute(2, cssScopeAttribute);

            // The surface editor for global fields appears only when such fields exist and the
            // editor type does not show them itself. The advanced settings always follow.
            if (HasGlobalFieldsInShell)
            {
                builder.OpenComponent<ArticleSurfaceEditorComponent>(3);
                builder.AddAttribute(4, "Style", Model.Article?.ArticleStyle);
                builder.AddAttribute(5, "Provider", (IDynamicDialogPartProvider?)Model.Article);
                builder.CloseComponent();
            }

            builder.OpenComponent<AdvancedArticleSettingsComponent>(6);
            builder.AddAttribute(7, "Article", Model.Article);
            builder.AddAttribute(8, "MoreClick", EventCallback.Factory.Create(this, OnAdvancedMoreClick));
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void buildFooter(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", FooterCss);
            builder.AddAttribute(2, cssScopeAttribute);

            // The toggle's aria-pressed follows showMore, and so does the active class from
            // GetButtonCss.
            if (ShowAdvancedToggle)
            {
                builder.OpenElement(3, "button");
                builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleShowMode));
                builder.AddAttribute(5, "class", GetButtonCss());
                builder.AddAttribute(6, "style", "min-width: 0;");
                builder.AddAttribute(7, "title", "Erweiterte Einstellungen");
                builder.AddAttribute(8, "aria-pressed", showMore);
                builder.AddAttribute(9, cssScopeAttribute);
                addIcon(builder, 10, "zp-btn-only-icon bi bi-sliders");
                builder.CloseElement();
            }

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, cssScopeAttribute);

            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "btn btn-primary");
            // OK is disabled while IsOkButtonBusy is true. It hands HidePopupOK to
            // ValidateAndSubmitOkAsync instead of calling it directly.
            builder.AddAttribute(16, "disabled", IsOkButtonBusy);
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitOkAsync(HidePopupOK)));
            builder.AddAttribute(18, cssScopeAttribute);
            builder.AddContent(19, "OK");
            builder.CloseElement();

            builder.AddContent(20, " ");

            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "class", "btn btn-secondary");
            // Cancel leaves the article unstored and goes through HidePopupCancel.
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupCancel()));
            builder.AddAttribute(24, cssScopeAttribute);
            builder.AddContent(25, "Abbrechen");
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// A region isolates the icon's sequence numbers. The method can be static because
        /// cssScopeAttribute is a constant.
        /// </summary>
        private static void addIcon(RenderTreeBuilder builder, int sequence, string cssClass)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "i");
            builder.AddAttribute(1, "class", cssClass);
            builder.AddAttribute(2, cssScopeAttribute);
            builder.CloseElement();
            builder.CloseRegion();
        }

		#endregion
    }
}
