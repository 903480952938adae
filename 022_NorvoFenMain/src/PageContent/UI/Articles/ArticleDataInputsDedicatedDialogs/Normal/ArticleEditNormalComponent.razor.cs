using System.Linq.Expressions;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal.Content;
using NorvoFen.Main.PageContent.UI.Articles.Core;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using NorvoFen.Main.PageContent.UI.Symlink;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;


namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;

/// <summary>
/// Dialog for editing a normal article.
/// </summary>
public sealed class ArticleEditNormalComponent : ArticleEditComponentBase<ArticleEditNormalComponentModel, ArticleEditNormalComponentResult>
{
	[Inject]
	private MainFormContext Context { get; set; }

	private bool showMore;
	private bool showHeadline;
	private bool showHeadlineLabel;
	private ArticleEditNormalMainContentComponent mainComponent;

	private const string DefaultPopupArticleWidth  = "min(90vw, 720px)";
	private const string DefaultPopupArticleHeight = "min(90vh, 720px)";
	private const int    GlobalMinPx               = 720;

	private const string formId = "ArticleEditNormalForm";


	private string popupArticleWidth     = DefaultPopupArticleWidth;
	private string popupArticleHeight    = DefaultPopupArticleHeight;
	private string popupArticleMinWidth  = DefaultPopupArticleWidth;
	private string popupArticleMinHeight = DefaultPopupArticleHeight;

	protected override ArticleEditNormalComponentModel Model { get; } = new ArticleEditNormalComponentModel();
	protected override ArticleEditNormalComponentResult Results { get; } = new ArticleEditNormalComponentResult();

	private string title
	{
		get { return getTitle(); }
	}

	/// <summary>
	/// Generates a CSS grid row template based on the current visibility of validation, symlink, and "show more" sections.
	/// </summary>
	/// <remarks>This property dynamically builds a string for the <c>grid-template-rows</c> CSS property by
	/// including sections only if their corresponding features are active.</remarks>
	private string FormGridRows =>
		(HasValidationErrors ? "auto " : string.Empty) +
		(IsSymlinkOrTargetArticle ? "auto " : string.Empty) +
		"minmax(0, 1fr)" +
		(showMore ? " auto" : string.Empty);

	private void updateUi()
	{

	}

	private void initiallyFill()
	{
		var style = Model.Article?.ArticleStyle as WebArticleStyle;

		// A missing or non-web style hides the headline block and its label, and the dialog falls
		// back to the default sizes.
		this.showHeadline = style?.ShowHeadlineControl ?? false;
		this.showHeadlineLabel = style?.ShowHeadlineLabel ?? false;

		popupArticleWidth = getSizeCss(style, isWidth: true, fallback: DefaultPopupArticleWidth);
		popupArticleHeight = getSizeCss(style, isWidth: false, fallback: DefaultPopupArticleHeight);

		// The minimum sizes are derived from the final width and height, so both of those must be
		// set first.
		popupArticleMinWidth = MakeMinCssWidth(popupArticleWidth);
		popupArticleMinHeight = MakeMinCssHeight(popupArticleHeight);
	}

	/// <summary>
	/// Returns the CSS value for the article's dialog size based on the style configuration.
	/// </summary>
	/// <param name="style"> The article style used to determine the dialog size. May be <see langword="null"/> to return the fallback value. </param>
	/// <param name="isWidth"> <see langword="true"/> to get the width value; otherwise, <see langword="false"/> to get the height value. </param>
	/// <param name="fallback"> The CSS value to return if the style is <see langword="null"/>, size restrictions are not applied, or no valid size is
	/// specified. </param>
	/// <returns> A string containing the CSS value for the requested dimension. Returns <paramref name="fallback"/> if no valid
	/// size restriction exists in the style. </returns>
	private static string getSizeCss(WebArticleStyle style, bool isWidth, string fallback)
	{
		if (style is null)
		{
			return fallback;
		}

		// Width and height use separate style settings. A zero or negative value counts as unset
		// and yields the fallback.
		var useSize = isWidth ? style.UseDialogWidth : style.UseDialogHeight;
		var sizeType = isWidth ? style.DialogWidthType : style.DialogHeightType;
		var sizeValue = isWidth ? style.DialogWidthValue : style.DialogHeightValue;

		if (!useSize || sizeValue <= 0)
		{
			return fallback;
		}

		// Pixel sizes stay capped by the viewport, so a 1200 px width renders as "min(90vw,
		// 1200px)". Percentages pass through unchanged.
		return sizeType switch
		{
			DialogSizeType.Pixels => $"min(90{(isWidth ? "vw" : "vh")}, {sizeValue}px)",
			DialogSizeType.Percentage => $"{sizeValue}%",
			_ => fallback
		};
	}

	/// <summary>
	/// Attempts to extract a pixel value from a CSS 'min' or 'max' expression by locating the substring "px" and parsing
	/// the preceding numeric value.
	/// </summary>
	/// <remarks>
	/// This method expects the pixel value to appear between the last comma before the last 'px' unit and the unit itself.
	/// The extraction is case-insensitive with respect to the 'px' unit.
	/// </remarks>
	/// <param name="cssValue"> The CSS string containing a 'min' or 'max' expression with a pixel value, e.g. "min(90vw, 320px)". </param>
	/// <param name="px"> When this method returns, contains the extracted pixel value as an integer if successful; otherwise, 0. </param>
	/// <returns> true if a valid positive pixel value was successfully extracted from the expression; otherwise, false. </returns>
	private static bool TryExtractPxFromMinExpr(string cssValue, out int px)
	{
		px = 0;
		// Only the last "px" and the comma before it are read. An expression without a comma, such
		// as "720px", yields false.
		var pxIndex = cssValue.LastIndexOf("px", StringComparison.OrdinalIgnoreCase);
		if (pxIndex < 0)
		{
			return false;
		}

		var commaIndex = cssValue.LastIndexOf(",", pxIndex);
		if (commaIndex < 0)
		{
			return false;
		}

		var numberStr = cssValue.Substring(commaIndex + 1, pxIndex - (commaIndex + 1)).Trim();
		// A zero, negative or non-integer value fails, and px may then hold the parsed number
		// rather than 0.
		return int.TryParse(numberStr, out px) && px > 0;
	}

	/// <summary>
	/// Generates a minimum width CSS min() expression from a width CSS value, applying a global pixel cap
	/// or preserving percentage values.
	/// </summary>
	/// <remarks>
	/// The pixel value is read from between the last comma and the trailing 'px' unit, which is how
	/// <see cref="TryExtractPxFromMinExpr(string, out int)"/> resolves expressions such as <c>min(90vw, 320px)</c>.
	/// Percentage values are returned unchanged since they cannot be resolved without a parent container context.
	/// </remarks>
	/// <param name="cssValue"> The width CSS value to convert. Expected to be a CSS 'min()' expression (e.g. <c>"min(90vw, 320px)"</c>), 
	/// a percentage value (e.g. <c>"70%"</c>), or another valid CSS width value. </param>
	/// <returns>
	/// A CSS min() expression of the form <c>"min(90vw, Xpx)"</c> where <c>X</c> is the pixel value capped at 
	/// <see cref="GlobalMinPx"/>. If <paramref name="cssValue"/> is a percentage, it is returned unchanged.
	/// Falls back to <c>"min(90vw, GlobalMinPx)"</c> if no pixel or percentage value can be determined.
	/// </returns>
	private static string MakeMinCssWidth(string cssValue)
	{
		if (TryExtractPxFromMinExpr(cssValue, out var px))
		{
			// The minimum width never exceeds GlobalMinPx. "min(90vw, 1200px)" gives "min(90vw,
			// 720px)", while "min(90vw, 500px)" keeps 500px.
			return $"min(90vw, {Math.Min(px, GlobalMinPx)}px)";
		}

		if (cssValue.TrimEnd().EndsWith("%", StringComparison.Ordinal))
		{
			return cssValue;
		}

		// Reached for values with neither a pixel expression nor a percentage, so the minimum
		// becomes "min(90vw, 720px)".
		return $"min(90vw, {GlobalMinPx}px)";
	}

	private static string MakeMinCssHeight(string cssValue)
	{
		if (TryExtractPxFromMinExpr(cssValue, out var px))
		{
			// Unlike the width, the minimum height takes the style's pixel value uncapped, so a
			// 1200 px height also has a 1200 px minimum.
			return $"min(90vh, {px}px)";
		}

		if (cssValue.TrimEnd().EndsWith("%", StringComparison.Ordinal))
		{
			return cssValue;
		}

		return $"min(90vh, {GlobalMinPx}px)";
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// The model is refreshed from the parameters on every parameter set, before sizes and
		// headline flags are recomputed from its style.
		Model.Article = Article;
		Model.ContextInformation = ContextInformation;

		initiallyFill();
		updateUi();

		// The edit context is created once, so the handlers and message store are not attached
		// again on later parameter updates.
		if (EditContext is null)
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
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			MessageStore?.Clear();
			// Field errors from the content component are collected first. Then the article's own
			// validation adds its message under the Name field.
			mainComponent?.CheckIsValid(MessageStore);
			mainComponent?.SaveChanges();

			try
			{
				Model.Article?.Validate(true);
			}
			catch (ValidationException ex)
			{
				// Any failure is reported against Article.Name, so the message shows in the
				// validation summary instead of escaping the handler.
				MessageStore?.Add(() => Model.Article.Name, ex.Message);
			}
		}
		catch (Exception ex)
		{
			ex.LogError();
			MessageStore?.Add(() => Model.Article.Name, ex.Message);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			// If storing throws, the dialog stays open, shows the error, and sets neither the
			// result nor DidOkOrCancel.
			Model.Article?.Store(StoreInformation.All);
			Results.ArticleId = Model.Article?.ID ?? 0;
		}
		catch (Exception ex)
		{
			ex.LogError();
			MessageStore?.Add(() => Model.Article.Name, ex.Message);
			EditContext?.NotifyValidationStateChanged();
			await InvokeAsync(StateHasChanged);
			return;
		}

		// Set before closing so the base class can tell an explicit OK apart from other ways of
		// closing.
		DidOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(Results));
	}

	private async Task ToggleShowMode()
	{
		showMore = !showMore;
		await InvokeAsync(StateHasChanged);
	}

	private string GetButtonCss()
	{
		return "btn btn-outline-primary " +
			(showMore ? "active" : string.Empty);
	}

	private async Task OnAdvancedMoreClick()
	{
		await AdvancedArticleSettingsEditComponentHelper
			.ShowAdvancedArticleSettingsEditComponent(Modal, Model.Article);
	}

	private string getTitle()
	{
		// The title prefers the style's UI name, then the style's widget name, then a fixed German
		// caption.
		var result = Model.Article?.GetStyle()?.UINameIntelligent;

		if (!string.IsNullOrWhiteSpace(result))
		{
			return result;
		}

		result = Model.Article?.ArticleStyle?.WidgetName;

		if (!string.IsNullOrWhiteSpace(result))
		{
			return result;
		}

		return "Artikel bearbeiten";
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", popupArticleMinWidth);
		builder.AddComponentParameter(7, "MinHeight", popupArticleMinHeight);
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", popupArticleWidth);
		builder.AddComponentParameter(11, "Height", popupArticleHeight);
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", false);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "Closed",
			EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));

		// Templates ignore the popup info and render from the component's current state on each
		// render.
		RenderFragment<DevExpress.Blazor.IPopupElementInfo> headerTemplate = _ => renderHeader;
		RenderFragment<DevExpress.Blazor.IPopupElementInfo> bodyTemplate = _ => renderBody;
		RenderFragment<DevExpress.Blazor.IPopupElementInfo> footerTemplate = _ => renderFooter;

		builder.AddAttribute(16, "HeaderContentTemplate", headerTemplate);
		builder.AddAttribute(18, "BodyContentTemplate", bodyTemplate);
		builder.AddAttribute(51, "FooterContentTemplate", footerTemplate);
		builder.CloseComponent();
	}

	private void renderHeader(RenderTreeBuilder builder)
	{
		builder.AddContent(17, title);
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "h-100");

		builder.OpenComponent<EditForm>(21);
		builder.AddComponentParameter(22, "id", formId);
		builder.AddComponentParameter(23, "class", "gap-3 zp-css-grid");
		// The outer grid adds an auto row for each visible optional section: the validation
		// summary, the symlink info and the advanced settings. The content row takes the rest.
		builder.AddComponentParameter(24, "style", $"--zp-grid-rows: {FormGridRows};");
		builder.AddComponentParameter(25, "EditContext", EditContext);
		builder.AddComponentParameter(26, "OnValidSubmit",
			EventCallback.Factory.Create<EditContext>(this, async _ => await SubmitOkAsync(HidePopupOK)));

		RenderFragment<EditContext> formContent = _ => renderFormContent;
		builder.AddAttribute(27, "ChildContent", formContent);
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(28);
		builder.CloseComponent();

		if (HasValidationErrors)
		{
			builder.OpenComponent<ValidationSummary>(29);
			builder.CloseComponent();
		}

		builder.OpenComponent<SymlinkInfoComponent>(30);
		builder.AddComponentParameter(31, "AttachedType", SymlinkInfoElementType.Article);
		builder.AddComponentParameter(32, "IsSymlinkOrTargetArticle", IsSymlinkOrTargetArticle);
		builder.CloseComponent();

		builder.OpenElement(34, "div");
		builder.AddAttribute(35, "class", "pt-3 pb-3 gap-3 zp-css-grid h-100 overflow-hidden");
		// The inner grid gets an auto row for the headline only when it is shown, so the scrolling
		// content always fills the remaining space.
		builder.AddAttribute(36, "style", "--zp-grid-rows: " + (showHeadline ? "auto minmax(0, 1fr)" : "minmax(0, 1fr)"));

		if (showHeadline)
		{
			builder.OpenElement(37, "div");
			builder.AddAttribute(38, "class", "ps-3 pe-3");

			if (showHeadlineLabel)
			{
				builder.AddMarkupContent(39, "<div>Name</div>");
			}

			builder.OpenComponent<HeadlineComponent>(40);
			// Model.Article is read without a null check here. This relies on showHeadline being
			// true only when an article with a web style is set.
			builder.AddComponentParameter(41, "Value", Model.Article.HeadlineInformation);
			builder.AddComponentParameter(42, "ValueChanged",
				EventCallback.Factory.Create<HeadlineInformation>(this, value => Model.Article.HeadlineInformation = value));
			builder.CloseComponent();

			builder.CloseElement();
		}

		builder.OpenElement(43, "div");
		builder.AddAttribute(44, "class", "ps-3 pe-3 overflow-auto h-100 zp-scrollbar-gutter-auto");

		builder.OpenComponent<ArticleEditNormalMainContentComponent>(45);
		builder.AddComponentParameter(46, "Model", Model);
		// The captured reference lets validation call CheckIsValid and SaveChanges on the content
		// component. It stays null until the first render.
		builder.AddComponentReferenceCapture(47, component => mainComponent = (ArticleEditNormalMainContentComponent)component);
		builder.CloseComponent();

		builder.CloseElement();
		builder.CloseElement();

		if (showMore)
		{
			builder.OpenComponent<AdvancedArticleSettingsComponent>(48);
			builder.AddComponentParameter(49, "Article", Model.Article);
			builder.AddComponentParameter(50, "MoreClick", EventCallback.Factory.Create(this, OnAdvancedMoreClick));
			builder.CloseComponent();
		}
	}

	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(52, "div");
		builder.AddAttribute(53, "class", "d-flex flex-grow-1 justify-content-between");

		builder.OpenElement(54, "button");
		builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleShowMode));
		builder.AddAttribute(56, "class", GetButtonCss());
		builder.AddAttribute(57, "style", "min-width: 0;");
		builder.AddAttribute(58, "title", "Erweiterte Einstellungen");
		builder.AddAttribute(59, "aria-pressed", showMore);
		builder.AddMarkupContent(60, "<i class=\"zp-btn-only-icon bi bi-sliders\"></i>");
		builder.CloseElement();

		builder.OpenElement(62, "div");

		builder.OpenElement(63, "button");
		builder.AddAttribute(64, "type", "button");
		builder.AddAttribute(65, "class", "btn btn-primary");
		builder.AddAttribute(66, "disabled", IsOkButtonBusy);
		// OK runs validation before submitting, and the button stays disabled while the base class
		// reports the OK action as busy.
		builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitOkAsync(HidePopupOK)));
		builder.AddContent(68, "OK");
		builder.CloseElement();

		builder.AddMarkupContent(69, " ");

		builder.OpenElement(70, "button");
		builder.AddAttribute(71, "class", "btn btn-secondary");
		builder.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupCancel()));
		builder.AddContent(73, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}
}

/// <summary>
/// Helper methods for showing the normal article edit modal.
/// </summary>
public static class ArticleEditNormalComponentHelper
{
	/// <summary>
	/// Shows the normal article edit component modal.
	/// </summary>
	public static async Task<Blazored.Modal.Services.ModalResult> ShowArticleEditNormalComponent(
		this Blazored.Modal.Services.IModalService modal,
		RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article,
		long? formFieldId = null,
		ArticleEditFormContextInformation? contextInformation = null)
	{
		// The modal is shown inside the ref-count guard, and the guarded call returns only after
		// the dialog has closed.
		return await NorvoFen.Main.UI.Modals.ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var modalOptions = new Blazored.Modal.ModalOptions
			{
				UseCustomLayout = true
			};

			var parameters = new Blazored.Modal.ModalParameters
			{
				{ nameof(ArticleEditNormalComponent.Article), article },
				{ nameof(ArticleEditNormalComponent.FormFeldId), formFieldId },
				{ nameof(ArticleEditNormalComponent.ContextInformation), contextInformation }
			};

			// The empty title relies on the custom layout, since the popup header renders its own
			// title.
			var modalResult = modal.Show<ArticleEditNormalComponent>(string.Empty, parameters, modalOptions);
			var result = await modalResult.Result;
			return result;
		});
	}
}
