/*
 * Shows a resizable popup where the article overview's filter, sorting and SQL settings are edited
 * on three tabs, and writes the result back into the model's provider value dictionary. Each tab
 * component is captured by reference when it renders; after that, validation, value loading and
 * value saving go through those references. The footer OK button validates the edit context, and
 * each tab checks itself and saves its changes. HidePopupOK then copies the tab values into the
 * dictionary, adds the derived SQL filter and sort code, and closes the modal with an Ok result.
 * Cancel, the close button and disposal cancel the modal instead, and only the first of these
 * acts.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration.Content;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration;

public sealed class ArticleOverviewConfigurationComponentModel;
public sealed class ArticleOverviewConfigurationComponentResult;

public sealed class ArticleOverviewConfigurationComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Parameter]
	public ArticleSurfaceEditorModel Model { get; set; } = default!;

	[Parameter]
	public FieldCreationAndExchangeCombinedInformation Info { get; set; } = default!;

	[CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = default!;

	[Inject] private MainFormContext Context { get; set; } = default!;

	/// <summary>
	/// Set on the first OnParametersSetAsync call so that later parameter updates do not rebuild
	/// the edit context or reload values.
	/// </summary>
	private bool everInitialized;
	private EditContext editContext = default!;
	private ValidationMessageStore messageStore = default!;

	/// <summary>
	/// One shared instance that the edit context validates and that every tab receives as its
	/// InternalModel parameter.
	/// </summary>
	private ArticleOverviewConfigurationComponentModel InternalModel { get; } = new();
	private readonly ArticleOverviewConfigurationComponentResult results = new();

	private AoConfigurationFilterContentComponent filterComponent = default!;
	private AoConfigurationSortingContentComponent sortingComponent = default!;
	private AoConfigurationSqlContentComponent sqlComponent = default!;

	private int activeTabIndex = 0;
	/// <summary>
	/// Becomes true once OK succeeds or cancel runs, so a later Closed event or DisposeAsync does
	/// not cancel the modal a second time.
	/// </summary>
	private bool didOkOrCancel;

	private void updateUi()
	{
	}

	private void initiallyFill()
	{
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (everInitialized == false)
		{
			everInitialized = true;

			initiallyFill();
			updateUi();

			if (editContext == null)
			{
				editContext = new EditContext(InternalModel);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}

			// Uses an empty dictionary when Model or its Provider is null, and passes it only to
			// tab components that are already captured.
			SetValues(Model?.Provider?.Values ?? []);
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			var project = MainHost.Instance.Project;
			var fieldCalculator = new WebArticleOverviewFilterCalculator(project, Info?.FieldDefinition, []);
			// Opens the SQL tab (index 2) when the field definition uses custom SQL filtering and
			// sorting, otherwise the Filter tab (index 0); the calculator gets an empty value
			// dictionary here.
			activeTabIndex = fieldCalculator.UseCustomSqlFilterAndSort ? 2 : 0;
		}
	}

	/// <summary>
	/// Runs when the edit context is validated; any message added to the store makes validation
	/// fail, so EditForm does not raise OnValidSubmit.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();

			// All validity checks run before any tab saves, but the tabs still save even when a
			// check has added messages.
			filterComponent?.CheckIsValid(messageStore);
			sortingComponent?.CheckIsValid(messageStore);
			sqlComponent?.CheckIsValid(messageStore);

			filterComponent?.SaveChanges();
			sortingComponent?.SaveChanges();
			sqlComponent?.SaveChanges();
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex);
			messageStore?.Add(() => Info, ex.Message);
		}
	}

	private void SetValues(StringObjectDictionary valuesToReadFrom)
	{
		filterComponent?.SetValues(valuesToReadFrom);
		sortingComponent?.SetValues(valuesToReadFrom);
		sqlComponent?.SetValues(valuesToReadFrom);
	}

	/// <summary>
	/// The tabs must write their values first, because the calculator built below reads this same
	/// dictionary to derive the SQL code.
	/// </summary>
	private void GetValues(StringObjectDictionary valuesToWriteTo)
	{
		filterComponent?.GetValues(valuesToWriteTo);
		sortingComponent?.GetValues(valuesToWriteTo);
		sqlComponent?.GetValues(valuesToWriteTo);

		var project = MainHost.Instance.Project;
		var fieldCalculator = new WebArticleOverviewFilterCalculator(project, Info?.FieldDefinition, valuesToWriteTo);

		var name = Info?.FieldDefinition?.Name;
		// For a field named "Overview1" this sets the keys "Overview1Filter" and "Overview1Sort";
		// if the name is null, string concatenation makes the keys just "Filter" and "Sort".
		valuesToWriteTo[name + "Filter"] = fieldCalculator.GetSqlFilterCode();
		valuesToWriteTo[name + "Sort"] = fieldCalculator.GetSqlSortCode();
	}

	private const string formId = "ArticleOverviewConfigurationEditForm";

	private async Task HidePopupOK()
	{
		try
		{
			GetValues(Model?.Provider?.Values ?? []);
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogError(ex);
			messageStore?.Add(() => Info, ex.Message);
			// Returning here leaves didOkOrCancel false and the popup open, so the user sees the
			// error and can try again.
			return;
		}

		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup being closed by its close button, when neither OK nor Abbrechen has run.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (didOkOrCancel == false)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (didOkOrCancel == false)
		{
			await HidePopupCancel();
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		// Closed is the only way a close through the popup's own controls reaches the modal
		// service, so it is routed to the cancel logic.
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(17, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(0, "Artikelübersicht")));
		builder.AddComponentParameter(18, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddComponentParameter(19, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "h-100");

		builder.OpenComponent<EditForm>(2);
		builder.AddComponentParameter(3, "id", formId);
		builder.AddComponentParameter(4, "EditContext", editContext);
		builder.AddComponentParameter(5, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
		builder.AddComponentParameter(6, "ChildContent", (RenderFragment<EditContext>)(_ => renderFormContent));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(0);
		builder.CloseComponent();

		builder.OpenComponent<ValidationSummary>(1);
		builder.CloseComponent();

		builder.OpenComponent<DxTabs>(2);
		builder.AddComponentParameter(3, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(4, "TabsPosition", TabsPosition.Left);
		// The index is kept in a field and updated by the changed callback, so the selected tab
		// stays selected across re-renders.
		builder.AddComponentParameter(5, "ActiveTabIndex", activeTabIndex);
		builder.AddComponentParameter(6, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, index => activeTabIndex = index));
		builder.AddComponentParameter(7, "ChildContent", (RenderFragment)renderTabPages);
		builder.CloseComponent();
	}

	private void renderTabPages(RenderTreeBuilder builder)
	{
		addTabPage<AoConfigurationFilterContentComponent>(builder, 0, "Filter", component => filterComponent = component);
		addTabPage<AoConfigurationSortingContentComponent>(builder, 1, "Sortierung", component => sortingComponent = component);
		addTabPage<AoConfigurationSqlContentComponent>(builder, 2, "SQL", component => sqlComponent = component);
	}

	/// <summary>
	/// Builds one tab page whose content component gets the same Model, Info and InternalModel and
	/// hands its instance to capture, which stores it in the matching field.
	/// </summary>
	private void addTabPage<TContent>(RenderTreeBuilder builder, int region, string text, Action<TContent> capture)
		where TContent : IComponent
	{
		// Each call opens its own region, so the repeated sequence numbers 0 to 4 inside the tab
		// do not clash between the three tabs.
		builder.OpenRegion(region);

		builder.OpenComponent<DxTabPage>(0);
		builder.AddComponentParameter(1, "Text", text);
		builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
		{
			content.OpenComponent<TContent>(0);
			content.AddComponentParameter(1, "Model", Model);
			content.AddComponentParameter(2, "Info", Info);
			content.AddComponentParameter(3, "InternalModel", InternalModel);
			// Until a tab's content has rendered, its field stays null and the ?. calls in the
			// validation and value methods skip it.
			content.AddComponentReferenceCapture(4, reference => capture((TContent)reference));
			content.CloseComponent();
		}));
		builder.CloseComponent();

		builder.CloseRegion();
	}

	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "type", "button");
		builder.AddAttribute(2, "class", "btn btn-primary");
		// The footer lies outside the EditForm in the body, so OK cannot be a submit button; it
		// passes the edit context and HidePopupOK to the base helper instead.
		builder.AddAttribute(3, "onclick",
			EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
		builder.AddContent(4, "OK");
		builder.CloseElement();

		builder.OpenElement(5, "button");
		builder.AddAttribute(6, "class", "btn btn-secondary");
		builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(8, "Abbrechen");
		builder.CloseElement();
	}
}
