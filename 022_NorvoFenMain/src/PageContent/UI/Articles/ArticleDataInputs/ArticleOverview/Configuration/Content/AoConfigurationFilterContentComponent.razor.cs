/*
 * Edits a set of filter values: a count limit that a switch can replace with 0, optional start and
 * end dates, an area, and a list of pages that each carry a Deep flag. On the first parameter set,
 * the area list is built from a new page's template and the stored values are loaded through
 * SetValues. After that, the private state here is the only source of truth, and the editors and
 * the page grid change it directly. GetValues writes that state back as keys made from the field
 * definition's name plus a suffix, and adds filter and sort code from
 * WebArticleOverviewFilterCalculator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.Select;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using Blazored.Modal.Services;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration.Content;

public sealed class AoConfigurationFilterContentComponent : RalvenorComponentBase
{
	#region Private Fields
	/// <summary>
	/// Guards the one-time load in OnParametersSetAsync. Without it, every parameter update from
	/// the parent would reload from Model and discard the user's edits.
	/// </summary>
	private bool everInitialized;
	/// <summary>
	/// Row currently focused in the pages grid; null when nothing is focused or after a removal.
	/// OnDelete uses it and updateUi reads it.
	/// </summary>
	private PageInListViewModel focusedRowDataItem;
	/// <summary>
	/// Filled by the reference capture in renderPagesSection, so it stays null until the first
	/// render. Every use goes through ?.
	/// </summary>
	private DxGrid containedPagesGrid;
	/// <summary>
	/// Mirrors whether a row is focused and drives the Enabled state of the remove toolbar item.
	/// </summary>
	private bool canDelete;
	#endregion

	#region Parameters
	[Parameter]
	public ArticleSurfaceEditorModel Model { get; set; }

	[Parameter]
	public FieldCreationAndExchangeCombinedInformation Info { get; set; }

	[Parameter]
	public ArticleOverviewConfigurationComponentModel InternalModel { get; set; }
	#endregion

	#region Private Properties
	[Inject]
	private MainFormContext Context { get; set; }

	private int maxAnzahlArtikel { get; set; }
	private bool alleArtikel { get; set; }
	private bool useDateFrom { get; set; }
	private DateTime? dateFrom { get; set; }
	private bool useDateTo { get; set; }
	private DateTime? dateTo { get; set; }
	private InsensitiveString areaInsensitiveValue { get; set; }

	/// <summary>
	/// The first entry is always the all-areas item added in initiallyFill, followed by the
	/// template's areas.
	/// </summary>
	private List<AreaDataItemModel> areaDataItems { get; set; } = new List<AreaDataItemModel>();
	/// <summary>
	/// Mutated in place by OnNew and OnDelete, and replaced wholesale by SetValues.
	/// </summary>
	private List<PageInListViewModel> containedPages { get; set; } = new List<PageInListViewModel>();
	#endregion

	#region Private Methods
	private void initiallyFill()
	{
		// Areas come from the template of a freshly created page, not from any existing page. A
		// null template yields only the all-areas entry.
		var displayPageTemplateInfos = PageTemplateFileManager.GetPageTemplateInfo(MainHost.Instance.Project.PageManager.FactorNewPage());
		var areaInfos = displayPageTemplateInfos?.AreaInfos ?? Array.Empty<PageTemplateAreaInfo>();
		var res = new List<AreaDataItemModel>
		{
			new()
			{
				Name = WebArticleOverviewFilterCalculator.AllAreasName,
				Value = WebArticleOverviewFilterCalculator.AllAreasName
			}
		};
		foreach (var areaInfo in areaInfos)
		{
			// A null area or null name becomes an empty string for both display text and value.
			res.Add(new AreaDataItemModel
			{
				Name = areaInfo?.Name ?? string.Empty,
				Value = areaInfo?.Name ?? string.Empty
			});
		}

		areaDataItems = res;
	}

	private void updateUi()
	{
		// Must run after any change to focusedRowDataItem; otherwise the remove button keeps a
		// stale enabled state.
		canDelete = focusedRowDataItem != null;
	}
	#endregion

	#region Component Methods
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (!everInitialized)
		{
			everInitialized = true;

			initiallyFill();

			// Loads once from the model's provider. A missing provider yields an empty dictionary,
			// so every field takes its cleared or default state.
			SetValues(Model?.Provider?.Values ?? new StringObjectDictionary());
		}

		updateUi();
	}

	protected override Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			// Recomputes the flag only; it does not request another render by itself.
			updateUi();
		}
		
		return base.OnAfterRenderAsync(firstRender);
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Date order is enforced in GetValues by throwing, not here.
	/// </summary>
	public void CheckIsValid(ValidationMessageStore messageStore)
	{
		// nothing to do
	}

	public void SaveChanges()
	{
		// nothing to do
	}

	public void GetValues(StringObjectDictionary valuesToWriteTo)
	{
		// A switched-off date falls back to DateTime.MinValue. Whether that counts as a date is
		// left to DateTimeHelper.IsDateValid, which then decides between writing the date or an
		// empty string.
		var read = useDateFrom ? dateFrom.GetValueOrDefault() : DateTime.MinValue;
		var till = useDateTo ? dateTo.GetValueOrDefault() : DateTime.MinValue;
		
		// Only rejects when both dates are valid, so a single open-ended bound is always accepted.
		// The exception leaves valuesToWriteTo untouched, because no key has been written yet.
		if (DateTimeHelper.IsDateValid(read) && DateTimeHelper.IsDateValid(till) && read > till)
		{
			throw new ValidationException(Resources.Str_UIPageItems_TheStartDateMustBeLowerThanTheEndDate, null);
		}
		
		var fieldDefinitionName = Info?.FieldDefinition?.Name;
		valuesToWriteTo[fieldDefinitionName + "DateBegin"] = DateTimeHelper.IsDateValid(read) ? read : string.Empty;
		valuesToWriteTo[fieldDefinitionName + "DateEnd"] = DateTimeHelper.IsDateValid(till) ? till : string.Empty;
		valuesToWriteTo[fieldDefinitionName + "Area"] = areaInsensitiveValue?.Value;
		// 0 stands for the switch being on. SetValues turns a stored 0 back into that switch
		// state.
		valuesToWriteTo[fieldDefinitionName + "Count"] = alleArtikel ? 0 : maxAnzahlArtikel;
		
		var wePageIdentificator = string.Empty;
		var enhancedPageIdentificator = string.Empty;
		var pageObjectIdIdentificator = string.Empty;
		// Builds three parallel semicolon lists, adding a separator only once a list is non-empty.
		// Example: page 12 with Deep and page 40 without give Pages "12;40" and EnhancedPages
		// "12~1;40~0". PageObjectIDs is built the same way from BuildObjectIDString.
		foreach (var containedPage in containedPages)
		{
			if (!string.IsNullOrEmpty(wePageIdentificator))
			{
				wePageIdentificator += ";";
			}
			
			if (!string.IsNullOrEmpty(enhancedPageIdentificator))
			{
				enhancedPageIdentificator += ";";
			}
			
			if (!string.IsNullOrEmpty(pageObjectIdIdentificator))
			{
				pageObjectIdIdentificator += ";";
			}
			
			wePageIdentificator += containedPage.Page.ID.ToString(CultureInfo.InvariantCulture);
			enhancedPageIdentificator += $"{containedPage.Page.ID}~{(containedPage.Deep ? 1 : 0)}";
			pageObjectIdIdentificator += WebHelper.BuildObjectIDString(containedPage.Page.ObjectID, ObjectType.Page);
		}
		
		valuesToWriteTo[fieldDefinitionName + "Pages"] = wePageIdentificator;
		valuesToWriteTo[fieldDefinitionName + "EnhancedPages"] = enhancedPageIdentificator;
		valuesToWriteTo[fieldDefinitionName + "PageObjectIDs"] = pageObjectIdIdentificator;

		// The calculator is given the dictionary only after every other key for this call is set,
		// so it has to stay after the writes above.
		var awoFilterCalculator = new WebArticleOverviewFilterCalculator(MainHost.Instance.Project,Info?.FieldDefinition,valuesToWriteTo);
		valuesToWriteTo[fieldDefinitionName + "Filter"] = awoFilterCalculator.GetSqlFilterCode(null);
		valuesToWriteTo[fieldDefinitionName + "Sort"] = awoFilterCalculator.GetSqlSortCode();
	}

	public void SetValues(StringObjectDictionary valuesToReadFrom)
	{
		var fieldDefinitionName = Info?.FieldDefinition?.Name;
		// Each date is truncated to its day. Any value that IsDateValid rejects clears the date
		// and turns its switch off.
		var value = ConvertHelper.ToDateTime(valuesToReadFrom[fieldDefinitionName + "DateBegin"]);
		if (DateTimeHelper.IsDateValid(value))
		{
			dateFrom = value.Date;
			useDateFrom = true;
		}
		else
		{
			dateFrom = null;
			useDateFrom = false;
		}
		
		value = ConvertHelper.ToDateTime(valuesToReadFrom[fieldDefinitionName + "DateEnd"]);

		if (DateTimeHelper.IsDateValid(value))
		{
			dateTo = value.Date;
			useDateTo = true;
		}
		else
		{
			dateTo = null;
			useDateTo = false;
		}
		
		areaInsensitiveValue = ConvertHelper.ToString(valuesToReadFrom[fieldDefinitionName + "Area"], string.Empty) ?? string.Empty;
		// Clamped to 0..10000, matching the spin editor's range. Example: a stored 25 stays 25,
		// 20000 becomes 10000, and -5 becomes 0.
		maxAnzahlArtikel = Math.Min(10000,Math.Max(0, ConvertHelper.ToInt32(valuesToReadFrom[fieldDefinitionName + "Count"])));
		
		var weSplit = ConvertHelper.ToString(valuesToReadFrom[fieldDefinitionName + "Pages"], string.Empty)?.Split(';') ?? Array.Empty<string>();
		var enhancedSplit = ConvertHelper.ToString(valuesToReadFrom[fieldDefinitionName + "EnhancedPages"], string.Empty)?.Split(';') ?? Array.Empty<string>();
		var pageIds = new List<MyTuple<int, bool>>();
		// EnhancedPages wins whenever it has any non-empty entry, and each entry is parsed as
		// "id~flag". Otherwise the plain Pages list is used and every page gets Deep = false.
		if (enhancedSplit!.Any(sc => !string.IsNullOrEmpty(sc)))
		{
			foreach (var line in enhancedSplit)
			{
				if (!string.IsNullOrEmpty(line))
				{
					var splitLine = line.Split('~');
					pageIds.Add(new MyTuple<int, bool>(ConvertHelper.ToInt32(splitLine[0]), ConvertHelper.ToBoolean(splitLine[1])));
				}
			}
		}
		else
		{
			pageIds.AddRange(weSplit.Where(sc => !string.IsNullOrEmpty(sc)).Select(sc=> new MyTuple<int, bool>(ConvertHelper.ToInt32(sc),false)));
		}
		
		var pagesInList = new List<PageInListViewModel>();
		// Ids that resolve to no page, or to a page for which IsNullOrEmpty is true, are dropped.
		// For duplicate ids, only the first occurrence is kept, along with its Deep flag.
		foreach (var pageId in pageIds)
		{
			var (id, deep) = pageId;
			var page = MainHost.Instance.Project.PageManager.GetPageByID(id);
			if (page != null && !page.IsNullOrEmpty())
			{
				var itemToAdd = new PageInListViewModel(page, deep);

				if (pagesInList.All(i => i.Page.ID != itemToAdd.Page.ID))
				{
					pagesInList.Add(itemToAdd);
				}
			}
		}
		
		containedPages = pagesInList;

		if (containedPages.Any())
		{
			// On the initial load the grid is not rendered yet, so this only takes effect on later
			// calls.
			containedPagesGrid?.SetFocusedRowIndex(0);
		}

		// A count of 0 after clamping, including negative stored values, turns the switch on and
		// disables the spin editor.
		alleArtikel = maxAnzahlArtikel <= 0;
	}
	#endregion

	#region Button Actions
	private async Task OnNew(ToolbarItemClickEventArgs arg)
	{
		// Opens the page picker as a modal. Nothing changes unless the dialog is confirmed and the
		// chosen id resolves to a page.
		var result = await PageSelectComponentHelper.ShowPageSelectComponent(Modal, true);
		if (result.Confirmed)
		{
			var selectedType = result.GetData<PageSelectComponentResult>();
			var page = MainHost.Instance.Project.PageManager.GetPageByID(selectedType?.SelectedPageId);
			if (page != null)
			{
				// Removing before adding makes picking an already listed page replace its entry.
				// The entry moves to the end and takes the newly chosen Deep flag.
				containedPages.RemoveAll(i => i.Page.ID == page.ID);
				containedPages.Add(new PageInListViewModel(page, selectedType?.IncludeChildPages ?? false));
				
				// The list is changed in place, so the grid is told to reload explicitly.
				containedPagesGrid?.Reload();

				updateUi();
			}
		}
	}

	private async Task OnDelete(ToolbarItemClickEventArgs arg)
	{
		if (focusedRowDataItem == null)
		{
			return;
		}

		// Removes by page id, so the item object does not have to be the same instance. The focus
		// is then cleared, which disables the remove button.
		containedPages.RemoveAll(i => i.Page.ID == focusedRowDataItem.Page.ID);
		focusedRowDataItem = null;

		containedPagesGrid?.Reload();

		updateUi();

		await Task.CompletedTask;
	}
	#endregion

	#region Grid Actions
	private async Task OnContainedPagesGridFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		// When the grid loses its focused row, DataItem is null and canDelete becomes false.
		focusedRowDataItem = (PageInListViewModel)args.DataItem;
		
		updateUi();
		
		// The toolbar is rendered inside the grid's template, so a re-render is requested for the
		// new Enabled state to show.
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnContainedPagesGridSelectedDataItemChanged(object o)
	{
		updateUi();
		await Task.CompletedTask;
	}

	private async Task OnContainedPagesGridSelectedDataItemsChanged(IReadOnlyList<object> os)
	{
		updateUi();
		await Task.CompletedTask;
	}
	#endregion

	#region Rendering
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-form-control d-flex flex-column gap-3");

		// Each region starts its own sequence-number scope. That lets every helper number its
		// frames from 0 without clashing with the others.
		builder.OpenRegion(2);
		renderCountSection(builder);
		builder.CloseRegion();

		builder.OpenRegion(3);
		// The current value, a setter and an expression are passed separately. The setter feeds
		// the change callback and the expression identifies the bound field for the editor.
		renderDateSection(builder, "Erstelldatum ab",
			useDateFrom, value => useDateFrom = value, () => useDateFrom,
			dateFrom, value => dateFrom = value, () => dateFrom);
		builder.CloseRegion();

		builder.OpenRegion(4);
		renderDateSection(builder, "Erstelldatum bis",
			useDateTo, value => useDateTo = value, () => useDateTo,
			dateTo, value => dateTo = value, () => dateTo);
		builder.CloseRegion();

		builder.OpenRegion(5);
		renderAreaSection(builder);
		builder.CloseRegion();

		builder.OpenRegion(6);
		renderPagesSection(builder);
		builder.CloseRegion();

		builder.CloseElement();
	}

	private void renderCountSection(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddMarkupContent(1, "<label>Maximale Anzahl Artikel</label>");

		builder.OpenComponent<DxSpinEdit<int>>(2);
		builder.AddComponentParameter(3, "CssClass", "w-100");
		builder.AddComponentParameter(4, "DisplayFormat", "N0");
		// Disabled while the switch is on. The stored value is kept, but GetValues writes 0
		// instead.
		builder.AddComponentParameter(5, "Enabled", !alleArtikel);
		builder.AddComponentParameter(6, "MinValue", 0);
		builder.AddComponentParameter(7, "MaxValue", 10000);
		builder.AddComponentParameter(8, "Value", maxAnzahlArtikel);
		builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<int>(this, value => maxAnzahlArtikel = value));
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<int>>)(() => maxAnzahlArtikel));
		builder.CloseComponent();

		builder.OpenRegion(11);
		renderSwitch(builder, "Alle", alleArtikel, value => alleArtikel = value, () => alleArtikel);
		builder.CloseRegion();

		builder.CloseElement();
	}

	private void renderDateSection(
		RenderTreeBuilder builder,
		string caption,
		bool use,
		Action<bool> setUse,
		Expression<Func<bool>> useExpression,
		DateTime? date,
		Action<DateTime?> setDate,
		Expression<Func<DateTime?>> dateExpression)
	{
		builder.OpenElement(0, "div");

		builder.OpenRegion(1);
		renderSwitch(builder, caption, use, setUse, useExpression);
		builder.CloseRegion();

		builder.OpenComponent<DxDateEdit<DateTime?>>(2);
		builder.AddComponentParameter(3, "TimeSectionVisible", false);
		builder.AddComponentParameter(4, "Enabled", use);
		// The clear button is hidden, so a date is switched off only through its switch.
		builder.AddComponentParameter(5, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Never);
		builder.AddComponentParameter(6, "Date", date);
		builder.AddComponentParameter(7, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, setDate));
		builder.AddComponentParameter(8, "DateExpression", dateExpression);
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderSwitch(
		RenderTreeBuilder builder,
		string caption,
		bool value,
		Action<bool> setValue,
		Expression<Func<bool>> valueExpression)
	{
		builder.OpenComponent<DxCheckBox<bool>>(0);
		builder.AddComponentParameter(1, "CheckType", CheckType.Switch);
		builder.AddComponentParameter(2, "Checked", value);
		builder.AddComponentParameter(3, "CheckedChanged", EventCallback.Factory.Create<bool>(this, setValue));
		builder.AddComponentParameter(4, "CheckedExpression", valueExpression);
		// The caption is rendered as the checkbox's child content, next to the switch.
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content => content.AddContent(0, caption)));
		builder.CloseComponent();
	}

	private void renderAreaSection(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddMarkupContent(1, "<label>Bereich</label>");

		// Bound to an InsensitiveString value. With user input off, only entries from
		// areaDataItems can be chosen.
		builder.OpenComponent<DxComboBox<AreaDataItemModel, InsensitiveString>>(2);
		builder.AddComponentParameter(3, "Data", (IEnumerable<AreaDataItemModel>)areaDataItems);
		builder.AddComponentParameter(4, "TextFieldName", nameof(AreaDataItemModel.Name));
		builder.AddComponentParameter(5, "ValueFieldName", nameof(AreaDataItemModel.Value));
		builder.AddComponentParameter(6, "AllowUserInput", false);
		builder.AddComponentParameter(7, "CssClass", "w-100");
		builder.AddComponentParameter(8, "Value", areaInsensitiveValue);
		builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<InsensitiveString>(this, value => areaInsensitiveValue = value));
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<InsensitiveString>>)(() => areaInsensitiveValue));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderPagesSection(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-4");
		builder.AddMarkupContent(2, "<label>Enthaltene Seiten</label>");

		builder.OpenComponent<DxGrid>(3);
		builder.AddComponentParameter(4, "CssClass", "h-100");
		builder.AddComponentParameter(5, "VirtualScrollingEnabled", true);
		// Receives the list instance current at render time, so a list replaced by SetValues
		// reaches the grid on the next render.
		builder.AddComponentParameter(6, "Data", containedPages);
		builder.AddComponentParameter(7, "FocusedRowEnabled", true);
		builder.AddComponentParameter(8, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnContainedPagesGridFocusedRowChanged));
		builder.AddComponentParameter(9, "SelectedDataItemChanged", EventCallback.Factory.Create<object>(this, OnContainedPagesGridSelectedDataItemChanged));
		builder.AddComponentParameter(10, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, OnContainedPagesGridSelectedDataItemsChanged));
		builder.AddComponentParameter(11, "ShowSearchBox", false);
		builder.AddComponentParameter(12, "AllowGroup", true);
		builder.AddComponentParameter(13, "ShowGroupPanel", false);
		builder.AddComponentParameter(14, "AutoExpandAllGroupRows", true);
		builder.AddComponentParameter(15, "SearchBoxNullText", "Filtertext eingeben");
		builder.AddComponentParameter(16, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
		builder.AddComponentParameter(17, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(context => renderToolbar));
		builder.AddComponentParameter(18, "Columns", (RenderFragment)renderColumns);
		// Shown when containedPages is empty; the text comes from DxGridHelper for this row type.
		builder.AddComponentParameter(19, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(context => emptyBuilder =>
		{
			emptyBuilder.OpenElement(0, "span");
			emptyBuilder.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<PageInListViewModel>(context.Grid));
			emptyBuilder.CloseElement();
		}));
		builder.AddComponentReferenceCapture(20, value => containedPagesGrid = (DxGrid)value);
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderToolbar(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbar>(0);
		builder.AddComponentParameter(1, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(toolbarContent =>
		{
			toolbarContent.OpenComponent<DxToolbarItem>(0);
			toolbarContent.AddComponentParameter(1, "Text", "Seite");
			toolbarContent.AddComponentParameter(2, "Items", (RenderFragment)renderToolbarItems);
			toolbarContent.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void renderToolbarItems(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Text", "Hinzufügen");
		builder.AddComponentParameter(2, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnNew));
		builder.AddComponentParameter(3, "IconCssClass", "bi bi-plus");
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(4);
		// Reflects canDelete as of this render, which is why focus changes call StateHasChanged.
		builder.AddComponentParameter(5, "Enabled", canDelete);
		builder.AddComponentParameter(6, "Text", "Entfernen");
		builder.AddComponentParameter(7, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnDelete));
		builder.AddComponentParameter(8, "IconCssClass", "bi bi-dash");
		builder.CloseComponent();
	}

	private void renderColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGridDataColumn>(0);
		builder.AddComponentParameter(1, "FieldName", nameof(PageInListViewModel.PageName));
		builder.AddComponentParameter(2, "Caption", "Seite");
		builder.AddComponentParameter(3, "Width", "40%");
		builder.AddComponentParameter(4, "AllowGroup", (bool?)false);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(5);
		builder.AddComponentParameter(6, "FieldName", nameof(PageInListViewModel.Deep));
		builder.AddComponentParameter(7, "TextAlignment", GridTextAlignment.Center);
		builder.AddComponentParameter(8, "CaptionAlignment", (GridTextAlignment?)GridTextAlignment.Center);
		builder.AddComponentParameter(9, "Caption", "Unterg. Seiten");
		builder.AddComponentParameter(10, "Width", "20%");
		builder.AddComponentParameter(11, "AllowGroup", (bool?)false);
		// Shows a check icon for Deep entries and a dimmed dash otherwise. The two branches use
		// distinct sequence numbers.
		builder.AddComponentParameter(12, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cellBuilder =>
		{
			var item = (PageInListViewModel)context.DataItem;
			if (item.Deep)
			{
				cellBuilder.AddMarkupContent(0, "<i class=\"bi bi-check\"></i>");
			}
			else
			{
				cellBuilder.AddMarkupContent(1, "<span class=\"opacity-50\">&ndash;</span>");
			}
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(13);
		builder.AddComponentParameter(14, "FieldName", nameof(PageInListViewModel.Path));
		builder.AddComponentParameter(15, "Caption", "Pfad");
		builder.AddComponentParameter(16, "Width", "40%");
		builder.AddComponentParameter(17, "AllowGroup", (bool?)false);
		builder.CloseComponent();
	}
	#endregion

	#region Nested Types
	/// <summary>
	/// Name is the text shown in the combo box; Value is what gets bound to areaInsensitiveValue
	/// and written under the Area key.
	/// </summary>
	private sealed class AreaDataItemModel
	{
		public string Name { get; init; }
		public InsensitiveString Value { get; init; }
	}

	/// <summary>
	/// Pairs a page with its Deep flag. PageName and Path read through to the page, so they reflect
	/// the page's current name and tree path.
	/// </summary>
	private sealed class PageInListViewModel
	{
		public PageInListViewModel(WebPage page, bool deep)
		{
			Page = page;
			Deep = deep;
		}

		public WebPage Page { get; }
		public bool Deep { get; }

		public string PageName => Page.Name;
		public string Path => Page.TreePath;
	}
	#endregion
}
