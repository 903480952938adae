/*
 * Shows the attributes of either the whole project or one page in a grid, and lets the user
 * create, edit, delete, copy and paste them from a toolbar. Each time parameters arrive, the page
 * is resolved, the filtered attribute list is rebuilt and the toolbar flags are recomputed; focus
 * changes in the grid update those flags again through updateUi. Edits work on a clone that is
 * written back and stored only when something changed. Any change sets a dirty flag, and disposal
 * then runs one dependency update for the page. Search text is kept per scope in a static
 * dictionary, so it carries over to later instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes.SimpleEditing;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Styles.Styles;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates;
using ZetaShortPaths;

namespace NorvoFen.Main.Attributes.AttributeList;

public sealed class AttributesEditComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	/// <summary>
	/// Static, so it is shared by every instance of this component. It is keyed by scope rather
	/// than by page ID, so every ordinary page shares one stored search text and every folder page
	/// shares another.
	/// </summary>
	private static readonly Dictionary<RuntimeGridStateScope, RuntimeGridState> runtimeGridStates = new();
	/// <summary>
	/// Set by initiallyFill. It is null when PageId is null or not positive, and the scope, the
	/// hiding mode and the delete rule then fall back to their project-level variants.
	/// </summary>
	private WebPage? page;
	private List<AttributeViewModel>? attributes;
	/// <summary>
	/// The grid's focused row. Edit, Delete and Copy act on it, and updateUi enables them from it.
	/// </summary>
	private AttributeViewModel? focusedRowDataItem;
	private string? searchText;
	/// <summary>
	/// Makes selectInitialAttribute run at most once per component instance, even if no matching
	/// row is found.
	/// </summary>
	private bool initialAttributeSelected;
	private DxGrid? grid;

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	[Parameter]
	public int? PageId { get; set; }

	[Parameter]
	public bool IsReadOnly { get; set; }

	[Parameter]
	public string? InitialSearchText { get; set; }

	/// <summary>
	/// A null or zero PageId means project mode. Any other value means page mode.
	/// </summary>
	private AttributeMode mode { get { return !PageId.HasValue || (PageId.Value == 0) ? AttributeMode.Project : AttributeMode.Page; } }
	/// <summary>
	/// Chooses which shared search-text entry applies: folder pages, ordinary pages and project
	/// mode each use their own entry.
	/// </summary>
	private RuntimeGridStateScope runtimeGridStateScope
	{
		get
		{
			if (page != null)
			{
				return page.IsProjectFolder ? RuntimeGridStateScope.ProjectFolder : RuntimeGridStateScope.Page;
			}

			return RuntimeGridStateScope.Global;
		}
	}

	/// <summary>
	/// When the caller passes a non-blank InitialSearchText, it wins over the stored search, and
	/// typing in the search box is not saved to the shared state.
	/// </summary>
	private bool hasExternalInitialSearchText { get { return !string.IsNullOrWhiteSpace(InitialSearchText); } }
	/// <summary>
	/// Picks the HiddenIn flag that hides a template attribute in this view. For example, a
	/// template hidden in Attributes_Folder is filtered out only when the page is a project folder.
	/// </summary>
	private AttributeHiddenIn myHidingMode { get { return page == null ? AttributeHiddenIn.Attributes_Project : (page.IsProjectFolder ? AttributeHiddenIn.Attributes_Folder : AttributeHiddenIn.Attributes_Html); } }
	private bool showNew = false;
	private bool showEdit = false;
	private bool showDelete = false;
	private bool showCopy = false;
	private bool showPaste = false;
	private string? showAllIconCssClass;
	private bool canNew;
	private bool canEdit;
	private bool canDelete;
	private bool canCopy;
	private bool canPaste;
	private bool canShowPageSpecificAttributes;

	private void updateUi()
	{
		canNew = true;
		canEdit = focusedRowDataItem != null;
		// Only attributes owned by the current level can be deleted. In page mode the row's PageID
		// must equal PageId; in project mode template attributes are excluded. Inherited rows
		// shown by "show all" can be focused but not deleted.
		canDelete = focusedRowDataItem != null && 
			(
			(page != null && (focusedRowDataItem.Attribute.PageID == PageId)) ||
			(page == null && !focusedRowDataItem.Attribute.IsTemplateAttribute)
			);
		canCopy = focusedRowDataItem != null;
		// Paste depends only on the clipboard content, not on the focused row.
		canPaste = ProducerClipboard.IsAttributeOnClipboard;

		// The page-specific overview is offered only in project mode.
		canShowPageSpecificAttributes = page == null;
		showAllIconCssClass = showInheritedAttributes ? "bi bi-check" : string.Empty;

		// Read-only disables all five edit actions, and the show flags below also hide them. The
		// show-all and page-specific items are unaffected.
		if (IsReadOnly)
		{
			canNew = false;
			canEdit = false;
			canDelete = false;
			canCopy = false;
			canPaste = false;
		}

		showNew = !IsReadOnly;
		showEdit = !IsReadOnly;
		showDelete = !IsReadOnly;
		showCopy = !IsReadOnly;
		showPaste = !IsReadOnly;
	}

	/// <summary>
	/// A stored project-wide setting, so toggling it affects every view of the project, not just
	/// this component.
	/// </summary>
	private static bool showInheritedAttributes { get { return MainHost.Instance.Project.SettingsGeneral.ShowInheritedAttributes; } }

	private async Task initiallyFill()
	{
		// For example, PageId 5 loads page 5, while null, 0 or -1 leave page null.
		this.page = PageId is > 0 ? MainHost.Instance.Project.PageManager.GetPageByID(PageId) : null;
		fillAttributesList();
		await Task.CompletedTask;
	}

	private void fillAttributesList()
	{
		WebAttributeManager am = MainHost.Instance.Project.AttributeManager;

		// With inherited attributes on, the list holds the accumulated effective attributes from
		// higher levels; otherwise it holds only those stored at this level. Page mode
		// dereferences page, so it expects initiallyFill to have resolved one.
		List<WebAttribute> cumulatedAttributes = mode switch
		{
			AttributeMode.Project => showInheritedAttributes ? am.GetAllCumulatedEffectiveAttributes() : am.GetAttributes(),
			AttributeMode.Page => showInheritedAttributes ? am.GetAllCumulatedEffectiveAttributes(page!) : am.GetAttributes(page!),
			_ => throw new ArgumentOutOfRangeException()
		};

		// An attribute is hidden when a template attribute of the same name has HiddenIn flags
		// that include this view's mode. Attributes with no matching template, or with Nowhere,
		// stay. For example, Attributes_Project | Attributes_Html hides the attribute in project
		// and ordinary page views but not in folder views.
		List<WebAttribute> hiddenAttributes = cumulatedAttributes.Where(a =>
		{
			AttributeHiddenIn hiddenIn = am.GetTemplateAttributeByName(a.Name)?.HiddenIn ?? AttributeHiddenIn.Nowhere;
			if (hiddenIn == AttributeHiddenIn.Nowhere)
			{
				return false;
			}

			return hiddenIn.HasFlag(myHidingMode);
		})
		.ToList();

		cumulatedAttributes.RemoveAll(hiddenAttributes.Contains);
		this.attributes = cumulatedAttributes.Select(a => new AttributeViewModel { Attribute = a }).ToList();
		// The search text is reset on every fill. With an external InitialSearchText, toggling
		// "show all" therefore restores that text and discards whatever was typed since.
		this.searchText = getInitialSearchText();

		// On the first fill the grid reference is still null, because it is captured only during
		// rendering. Focusing the first row therefore happens only on later refills.
		if (cumulatedAttributes.Any())
		{
			grid?.SetFocusedRowIndex(0);
		}
	}

	private string? getInitialSearchText()
	{
		if (hasExternalInitialSearchText)
		{
			return InitialSearchText;
		}

		// Without an external search text, the last text stored for this scope is reused.
		return getRuntimeGridState(runtimeGridStateScope).SearchText;
	}

	private void OnSearchTextChanged(string? text)
	{
		this.searchText = text;
		if (!hasExternalInitialSearchText)
		{
			getRuntimeGridState(runtimeGridStateScope).SearchText = text;
		}
	}

	/// <summary>
	/// Creates and registers an empty state the first time a scope is requested, so callers always
	/// get an instance they can write to.
	/// </summary>
	private static RuntimeGridState getRuntimeGridState(RuntimeGridStateScope scope)
	{
		if (runtimeGridStates.TryGetValue(scope, out RuntimeGridState? gridState))
		{
			return gridState;
		}

		RuntimeGridState state = new();
		runtimeGridStates.Add(scope, state);
		return state;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		// Both steps need the rendered grid. The JS call targets the inputs and textareas in this
		// grid's top panel, selected by its zp-attributes class, and selectInitialAttribute needs
		// the captured grid reference.
		if (firstRender)
		{
			await JSRuntime.InvokeVoidAsync("disableSellCheck", ".dxbl-grid.zp-attributes > .dxbl-grid-top-panel input, .dxbl-grid.zp-attributes > .dxbl-grid-top-panel textarea");
			await selectInitialAttribute();
		}
	}

	/// <summary>
	/// Runs every time the parent supplies parameters, not only once. The page, the list and the
	/// toolbar flags are rebuilt each time.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		await initiallyFill();
		updateUi();
	}

	private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
	{
		// DataItem is null when no row is focused, which disables Edit, Delete and Copy. The
		// toolbar sits inside a grid template, so StateHasChanged is requested explicitly.
		this.focusedRowDataItem = e.DataItem as AttributeViewModel;
		updateUi();

		InvokeAsync(StateHasChanged);
	}

	private void CustomizeGroupValueDisplayText(GridCustomizeGroupValueDisplayTextEventArgs e)
	{
		if (e.FieldName == nameof(AttributeViewModel.CategoryName))
		{
			string? categoryName = e.Value as string;
			// Groups with an empty category are labelled "Standard".
			e.DisplayText = string.IsNullOrEmpty(categoryName) ? "Standard" : categoryName;
		}
	}

	private async Task OnNew(ToolbarItemClickEventArgs e)
	{
		// Starts a new attribute with an empty name and value and Entail set. Because it is empty,
		// doEdit allows the name to be changed.
		await handleNew(string.Empty, string.Empty, true);
	}

	private async Task OnEdit(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem?.Attribute != null)
		{
			await doEdit(focusedRowDataItem);
		}
	}

	private async Task OnDelete(ToolbarItemClickEventArgs e)
	{
		if (focusedRowDataItem == null)
		{
			return;
		}

		// Confirmation dialog with Cancel as the default button. Any result other than OK aborts
		// the delete.
		MessageBoxComponentResult r = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
		{
			Text = "Möchten Sie das ausgewählte Attribut wirklich löschen?",
			Buttons = MessageBoxButtons.OKCancel,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2,
			Presentation = MessageBoxPresentation.SweetAlert,
			SweetAlertTarget = "#AttributesEditComponent",
		}
		.SetButtonText(DialogResult.OK, "Attribut löschen")
		.SetButtonText(DialogResult.Cancel, "Abbrechen"));

		if (r.Result != DialogResult.OK)
		{
			return;
		}

		WebAttribute attribute = focusedRowDataItem.Attribute;
		// Storage is deleted only for attributes owned by this page, or for any attribute in
		// project mode. The row is removed from the grid list in either case.
		if (page == null || attribute.PageID == page.ID)
		{
			attribute.Delete();
		}

		// Clears the in-memory project cache and invalidates the memory and SQL caches where they
		// exist, so later reads no longer return the deleted attribute.
		MainHost.Instance.Project.ClearInMemoryCache();
		MainHost.Instance.Project.Context?.CachingEnvironment?.MemCacheManager?.InvalidateData();
		MainHost.Instance.Project.Context?.CachingEnvironment?.SqlCacheManager?.InvalidateData();

		attributes?.Remove(focusedRowDataItem);
		grid?.Reload();
		// Marks the dependency update that runs when the component is disposed.
		updateDependencies();
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnCopy(ToolbarItemClickEventArgs e)
	{
		// The ID is captured now, so the queued work copies the row focused at click time even if
		// focus changes before it runs.
		int? id = focusedRowDataItem?.Attribute.ID;
		if (!id.HasValue)
		{
			return;
		}

		// The clipboard write and the success toast are deferred to the host's idle queue, so this
		// handler returns immediately.
		MainHost.Instance.IdleQueueProcessor.Add("Copy attribute to clipboard.", () =>
		{
			ProducerClipboard.PutAttributesOnClipboard(new IntCollection([id.Value]), true, null);
			Toast.ShowSuccess("Attribut erfolgreich in die Zwischenablage kopiert.");
		});

		await Task.CompletedTask;
	}

	private async Task OnPaste(ToolbarItemClickEventArgs e)
	{
		ModelProducerAttributesClipboard? clipboard = ProducerClipboard.GetAttributesFromClipboard();
		if (clipboard == null)
		{
			return;
		}

		using (ProducerClipboardIpcController ipc = new(clipboard))
		{
			// Only clipboard content placed in copy mode is accepted; anything else throws.
			if (!ipc.IsCopy(clipboard))
			{
				throw new ZpMainException("Only supports copying for now.");
			}

			WebProject? project = ipc.WebProject;
			int[] ids = clipboard.ElementIDs ?? [];
			foreach (int id in ids)
			{
				// A negative ID denotes a template attribute: -7 reads template attribute 7, while
				// 7 reads project attribute 7. IDs that resolve to nothing are skipped below.
				WebAttribute? attribute = id < 0
					? project?.AttributeManager.GetTemplateAttributeByID(-id)
					: project?.AttributeManager.GetAttributeByID(id);
				// Skips a pasted attribute if one of the same name already exists at this level,
				// or if an entailed attribute with identical editing values exists.
				WebAttribute? existingAttribute = getSimilarNameAttributeForElement(attribute);
				if (existingAttribute == null &&
					attribute != null)
				{
					// Resets the clone's ID and unique value so that the stored copy has its own
					// identity rather than the source's.
					WebAttribute copyAttribute = (WebAttribute)attribute.Clone(StoreInformation.All);
					copyAttribute.ResetID();
					copyAttribute.ResetUnique();

					// In page mode the copy is bound to the current page (0 if page is null); in
					// project mode PageID is 0.
					copyAttribute.PageID = mode == AttributeMode.Page ? page?.ID ?? 0 : 0;
					copyAttribute.Store();

					bool wasInList = false;
					// If a row with the same name (case-insensitive) is already listed, for
					// example an inherited one, that row is focused instead of adding a duplicate.
					foreach (AttributeViewModel model in (this.attributes ?? []))
					{
						WebAttribute a = model.Attribute;
						if (a.Name.EqualsNoCase(copyAttribute.Name))
						{
							await selectAttribute(model);
							wasInList = true;
							break;
						}
					}

					if (!wasInList)
					{
						await addAndSelectAttributeToList(copyAttribute);
					}
				}
			}
		}

		updateDependencies();
		await InvokeAsync(StateHasChanged);
	}

	private async Task OnShowAll(ToolbarItemClickEventArgs e)
	{
		WebProject project = MainHost.Instance.Project;
		// Toggles and stores the project setting, then rebuilds the list and updates the flags,
		// including the check icon on the show-all item.
		project.SettingsGeneral.ShowInheritedAttributes = !project.SettingsGeneral.ShowInheritedAttributes;
		project.SettingsGeneral.Store();
		fillAttributesList();
		updateUi();

		await InvokeAsync(StateHasChanged);
	}

	private async Task OnShowPageSpecificAttributes(ToolbarItemClickEventArgs e)
	{
		ModalResult modalResult = await AttributeOverwrites.AttributeOverwritesComponentHelper.ShowAttributeOverwritesComponent(Modal);
		AttributeOverwrites.AttributeOverwritesComponentResult? dialogResult = modalResult.GetData<AttributeOverwrites.AttributeOverwritesComponentResult>();

		// A page ID greater than zero from the dialog is passed up through both the two-way
		// binding and the close-and-goto callback.
		if (dialogResult?.WantGotoPageId > 0)
		{
			this.WantGotoPageId = dialogResult.WantGotoPageId;
			await NotifyShouldCloseAndGoto.InvokeAsync(WantGotoPageId);
		}
	}

	[Parameter]
	public int WantGotoPageId
	{
		get { return this.wantGotoPageId; }
		// Raises WantGotoPageIdChanged only when the value actually changes. The callback's task
		// is not awaited.
		set
		{
			if (wantGotoPageId != value)
			{
				wantGotoPageId = value;
				WantGotoPageIdChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<int> WantGotoPageIdChanged { get; set; }

	[Parameter]
	public EventCallback<int> NotifyShouldCloseAndGoto { get; set; }

	private async Task OnRowDoubleClick(GridRowClickEventArgs e)
	{
		object? dataItem = e.Grid.GetDataItem(e.VisibleIndex);
		// Anything that is not an attribute view model, such as a null item, is ignored.
		if (dataItem is not AttributeViewModel model)
		{
			return;
		}

		await e.Grid.SetFocusedDataItemAsync(model);
		this.focusedRowDataItem = model;

		await doEdit(model);
	}

	private async Task doEdit(AttributeViewModel model)
	{
		WebAttribute originalAttribute = model.Attribute;
		// The dialog edits a clone, so cancelling leaves the original untouched.
		WebAttribute copyAttribute = (WebAttribute)originalAttribute.Clone(StoreInformation.All);

		// An attribute is entailed if it is a template attribute, or if it appears on this page
		// only through "show all" and belongs to another level. For example, page 12 showing an
		// attribute with PageID 0 counts as entailed.
		bool isEntailedAttribute = (showInheritedAttributes && page != null &&
									originalAttribute.PageID != page.ID) || originalAttribute.IsTemplateAttribute;
		// Every currently listed name is forbidden, including the edited attribute's own name.
		List<string> forbiddenNames = attributes?.Select(a => a.Name).Where(static s => s != null).Select(static s => s!).ToList() ?? [];

		AttributeEditSimpleComponentResult? modalResult = await AttributeEditSimpleComponentHelper.ShowAttributeEditSimpleComponentIntelli(Modal, new AttributeEditSimpleComponentInformation
		{
			Attribute = copyAttribute,
			ForbiddenNames = forbiddenNames,
			AllowNameChange = model.Attribute.IsEmpty,
			AssociatedPage = page,
			IsEntailedAttribute = isEntailedAttribute,
			AllowMore = true,
		});

		if (modalResult != null)
		{
			// The attribute is stored only when it is new, when its editing values differ, or when
			// its field style changed; otherwise confirming the dialog changes nothing.
			if (model.Attribute.IsEmpty || !AttributeEditHelper.HaveSameEditingValues(copyAttribute, originalAttribute) || modalResult.HasFieldStyleChanged)
			{
				originalAttribute.CopyFrom(copyAttribute);

				// For an entailed attribute, a template attribute is first copied into the project
				// by the helper, while an inherited one gets its ID and unique value reset. Either
				// way it is then bound to this page, or to 0, and stored as a separate record.
				if (isEntailedAttribute)
				{
					if (copyAttribute.IsTemplateAttribute)
					{
						originalAttribute = AttributeEditHelper.CopyGlobalAttributeToWebProjectFromWidgets(originalAttribute, MainHost.Instance.Project);
					}
					else
					{
						originalAttribute.ResetID();
						originalAttribute.ResetUnique();
					}

					originalAttribute.PageID = page?.ID ?? 0;
				}
				originalAttribute.Store();
				// The view model now points at the stored object, which may be the new instance
				// returned by the helper.
				model.Attribute = originalAttribute;

				updateDependencies();

				// Attributes created through handleNew are not in the list yet, so they are added
				// here and the grid is reloaded.
				if (attributes?.Contains(model) == false)
				{
					attributes.Add(model);
					grid?.Reload();
				}

				await InvokeAsync(StateHasChanged);
				// Selection is queued after the re-render so that the grid already contains the
				// new row.
				await InvokeAsync(async () =>
				{
					await this.selectAttribute(model);
				});
			}
		}
	}

	private async Task selectAttribute(AttributeViewModel model)
	{
		// Does nothing before the grid reference has been captured.
		if (grid != null)
		{
			await grid.SetFocusedDataItemAsync(model);
		}
	}

	private async Task selectInitialAttribute()
	{
		if (initialAttributeSelected || string.IsNullOrWhiteSpace(InitialSearchText) || attributes == null)
		{
			return;
		}

		initialAttributeSelected = true;

		// Looks for an exact name match, ignoring case; "Title" matches "title". The flag is
		// already set, so a miss is not retried.
		AttributeViewModel? model = attributes.FirstOrDefault(a => string.Equals(a.Name, InitialSearchText, StringComparison.OrdinalIgnoreCase));
		if (model == null)
		{
			return;
		}

		this.focusedRowDataItem = model;
		await this.selectAttribute(model);

		updateUi();
	}

	/// <summary>
	/// Set by updateDependencies and consumed by doDispose.
	/// </summary>
	private bool _setPageAndSubtreeDirty;
	private int wantGotoPageId;

	/// <summary>
	/// Defers the dependency update to disposal, so several edits in one session lead to a single
	/// update.
	/// </summary>
	private void updateDependencies()
	{
		this._setPageAndSubtreeDirty = true;
	}

	public ValueTask DisposeAsync()
	{
		doDispose();
		return ValueTask.CompletedTask;
	}

	public void Dispose()
	{
		doDispose();
	}

	private void doDispose()
	{
		// DisposeAsync and Dispose both route here. The flag is cleared before the update, so a
		// second dispose call does nothing.
		if (this._setPageAndSubtreeDirty)
		{
			this._setPageAndSubtreeDirty = false;

			AttributeEditHelper.UpdateDependencies(page);
		}
	}

	private async Task addAndSelectAttributeToList(WebAttribute attribute)
	{
		AttributeViewModel model = new AttributeViewModel { Attribute = attribute };
		// Creates the list if it was never filled.
		attributes ??= [];
		attributes.Add(model);

		grid?.Reload();

		await this.selectAttribute(model);
	}

	private async Task handleNew(string newAtttributeName, string newAttributeValue, bool entail)
	{
		// Project mode binds the new attribute to the project; page mode binds it to page, which
		// must have been resolved.
		WebAttribute attribute = (mode == AttributeMode.Project) ? new WebAttribute(MainHost.Instance.Project) : new WebAttribute(page!);
		attribute.Name = newAtttributeName;
		attribute.Value = newAttributeValue;
		attribute.Entail = entail;

		AttributeViewModel model = new AttributeViewModel { Attribute = attribute };
		await doEdit(model);
	}

	private WebAttribute? getSimilarNameAttributeForElement(WebAttribute? attribute)
	{
		WebProject project = MainHost.Instance.Project;

		// The first check is a name match among the attributes stored at this level, ignoring
		// case, with null names treated as empty.
		List<WebAttribute> attributes = (page == null) ? project.AttributeManager.GetAttributes() : project.AttributeManager.GetAttributes(page);
		foreach (WebAttribute a in attributes)
		{
			if ((a.Name ?? string.Empty).EqualsNoCase(attribute?.Name ?? string.Empty))
			{
				return a;
			}
		}

		// In page mode, an entailed attribute counts as a match only if its editing values are the
		// same. For example, pasting "Color" where the inherited "Color" has a different value
		// finds no match, so the copy is stored as a page override.
		if (page != null)
		{
			WebAttribute? similarAttribute = project.AttributeManager.GetSimilarEntailedAttributeForPage(page, attribute);
			if (similarAttribute != null && AttributeEditHelper.HaveSameEditingValues(similarAttribute, attribute))
			{
				return similarAttribute;
			}
		}

		return null;
	}

	/// <summary>
	/// The render tree is built by hand. Each sequence number is a fixed constant for its position
	/// so that the renderer's diffing stays stable; the templates are lambdas passed as attributes.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		RenderFragment<GridToolbarTemplateContext> toolbarTemplate = _ => buildToolbar;
		RenderFragment<GridDataColumnGroupRowTemplateContext> groupRowTemplate = groupContext => groupBuilder => buildGroupRow(groupBuilder, groupContext);
		RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
		{
			emptyBuilder.OpenElement(0, "span");
			emptyBuilder.AddContent(1, DxGridHelper.GetEmptyDataAreaMessage<AttributeViewModel>(emptyContext.Grid));
			emptyBuilder.CloseElement();
		};

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "AttributesEditComponent");
		builder.AddAttribute(2, "class", "h-100");

		builder.OpenComponent<DxGrid>(3);
		builder.AddComponentParameter(4, "CssClass", "h-100 zp-attributes");
		builder.AddComponentParameter(5, "VirtualScrollingEnabled", true);
		builder.AddComponentParameter(6, "Data", attributes);
		builder.AddComponentParameter(7, "FocusedRowEnabled", true);
		builder.AddComponentParameter(8, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
		builder.AddComponentParameter(9, "ShowSearchBox", true);
		builder.AddComponentParameter(10, "SearchText", searchText);
		builder.AddComponentParameter(11, "SearchTextChanged", EventCallback.Factory.Create<string>(this, OnSearchTextChanged));
		builder.AddComponentParameter(12, "AllowGroup", true);
		builder.AddComponentParameter(13, "ShowGroupPanel", false);
		builder.AddComponentParameter(14, "AutoExpandAllGroupRows", true);
		builder.AddComponentParameter(15, "CustomizeGroupValueDisplayText", new Action<GridCustomizeGroupValueDisplayTextEventArgs>(CustomizeGroupValueDisplayText));
		builder.AddComponentParameter(16, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowDoubleClick));
		builder.AddComponentParameter(17, "SearchBoxNullText", "Filtertext eingeben");
		// Words typed into the search box are combined with OR, so a row matches if any word
		// matches.
		builder.AddComponentParameter(18, "SearchTextParseMode", GridSearchTextParseMode.GroupWordsByOr);
		builder.AddAttribute(19, "ToolbarTemplate", toolbarTemplate);
		builder.AddAttribute(20, "DataColumnGroupRowTemplate", groupRowTemplate);
		builder.AddAttribute(21, "Columns", (RenderFragment)buildColumns);
		builder.AddAttribute(22, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
		// Captures the grid reference on render. It stays null until the first render.
		builder.AddComponentReferenceCapture(23, value => grid = (DxGrid)value);
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void buildToolbar(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxToolbar>(0);
		builder.AddComponentParameter(1, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
		builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder =>
		{
			childBuilder.OpenComponent<DxToolbarItem>(0);
			childBuilder.AddComponentParameter(1, "Text", "Attribute");
			childBuilder.AddAttribute(2, "Items", (RenderFragment)buildToolbarItems);
			childBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void buildToolbarItems(RenderTreeBuilder builder)
	{
		addToolbarItem(builder, 0, showNew, canNew, "Neu", OnNew, false);
		addToolbarItem(builder, 1, showEdit, canEdit, "Bearbeiten", OnEdit, false);
		addToolbarItem(builder, 2, showDelete, canDelete, "Löschen", OnDelete, false);
		addToolbarItem(builder, 3, showCopy, canCopy, "Kopieren", OnCopy, true);
		addToolbarItem(builder, 4, showPaste, canPaste, "Einfügen", OnPaste, false);

		builder.OpenComponent<DxToolbarItem>(5);
		builder.AddComponentParameter(6, "IconCssClass", showAllIconCssClass);
		builder.AddComponentParameter(7, "Text", "Alles anzeigen");
		builder.AddComponentParameter(8, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnShowAll));
		builder.AddComponentParameter(9, "BeginGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxToolbarItem>(10);
		builder.AddComponentParameter(11, "Visible", canShowPageSpecificAttributes);
		builder.AddComponentParameter(12, "Text", "Seitenbezogene Attribute");
		builder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, OnShowPageSpecificAttributes));
		builder.AddComponentParameter(14, "BeginGroup", true);
		builder.CloseComponent();
	}

	/// <summary>
	/// OpenRegion gives each call its own sequence space, so the inner numbers 0 to 5 can repeat
	/// across items. BeginGroup is added only when it is requested.
	/// </summary>
	private void addToolbarItem(RenderTreeBuilder builder, int sequence, bool visible, bool enabled, string text, Func<ToolbarItemClickEventArgs, Task> click, bool beginGroup)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Visible", visible);
		builder.AddComponentParameter(2, "Enabled", enabled);
		builder.AddComponentParameter(3, "Text", text);
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, click));
		if (beginGroup)
		{
			builder.AddComponentParameter(5, "BeginGroup", true);
		}
		builder.CloseComponent();
		builder.CloseRegion();
	}

	private static void buildGroupRow(RenderTreeBuilder builder, GridDataColumnGroupRowTemplateContext context)
	{
		// Renders the group value in bold.
		builder.OpenElement(0, "text");
		builder.OpenElement(1, "span");
		builder.AddAttribute(2, "class", "fw-bold");
		builder.AddContent(3, context.GroupValue);
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Field names bind to view model properties. Category is grouped at index 1, with all groups
	/// expanded by the grid setting; Name and Value sort by indices 2 and 3.
	/// </summary>
	private static void buildColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGridDataColumn>(0);
		builder.AddComponentParameter(1, "FieldName", "CategoryName");
		builder.AddComponentParameter(2, "Caption", "Kategorie");
		builder.AddComponentParameter(3, "GroupIndex", 1);
		builder.AddComponentParameter(4, "AllowGroup", true);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(5);
		builder.AddComponentParameter(6, "FieldName", "Name");
		builder.AddComponentParameter(7, "Caption", "Name");
		builder.AddComponentParameter(8, "SortIndex", 2);
		builder.AddComponentParameter(9, "Width", "40%");
		builder.AddComponentParameter(10, "AllowGroup", false);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(11);
		builder.AddComponentParameter(12, "FieldName", "Value");
		builder.AddComponentParameter(13, "Caption", "Wert");
		builder.AddComponentParameter(14, "SortIndex", 3);
		builder.AddComponentParameter(15, "Width", "60%");
		builder.AddComponentParameter(16, "AllowGroup", false);
		builder.CloseComponent();
	}

	/// <summary>
	/// Only the search text is kept per scope.
	/// </summary>
	private sealed class RuntimeGridState
	{
		public string? SearchText { get; set; }
	}

	private enum RuntimeGridStateScope
	{
		Global,
		Page,
		ProjectFolder
	}
}
