/*
 * Lists the attributes of either the project/global scope or one page in a DevExpress grid, with
 * toolbar actions for new, edit, delete, copy, paste, toggling inherited attributes and opening
 * the overwrites dialog. Each parameter set resolves the page, rebuilds the filtered list and then
 * recomputes the toolbar flags. A focus change recomputes the flags again. Edits and pastes work
 * on clones that are stored back, while new attributes go through a WinForms dialog run on the
 * idle queue. Each change path raises a dirty flag, and disposal turns it into one dependency
 * update for the page.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes;
using NorvoFen.Main.Attributes.FullEditing;
using NorvoFen.Main.Attributes.SimpleEditing;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.MainMaui.Components.Attributes.AttributeOverwrites;
using NorvoFen.Main.MainMaui.Components.Attributes.ResolvedAttributes;
using NorvoFen.Main.MainMaui.Components.Attributes.SimpleEditing;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Widgets;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Attributes.AttributeList;

public sealed partial class AttributesEditComponent: RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	#region Fields

	/// <summary>
	/// Set only when PageId is positive; null means project/global mode and drives the hiding mode,
	/// the delete rule and who owns new attributes.
	/// </summary>
	private WebPage? page;
	/// <summary>
	/// Rows bound to the grid; rebuilt by fillAttributesList, patched in place by delete, paste and
	/// new, and also the source of the forbidden names.
	/// </summary>
	private List<AttributeViewModel>? attributes;
	/// <summary>
	/// Null disables edit, delete and copy in updateUi.
	/// </summary>
	private AttributeViewModel? focusedRowDataItem;
	private DxGrid? grid;

	// toolbar state
	private bool showNew;
	private bool showEdit;
	private bool showDelete;
	private bool showCopy;
	private bool showPaste;
	/// <summary>
	/// Stays null until updateUi first runs from OnParametersSetAsync.
	/// </summary>
	private string showAllIconCssClass = null!;

	private bool canNew;
	private bool canEdit;
	private bool canDelete;
	private bool canCopy;
	private bool canPaste;
	/// <summary>
	/// True only when no page is loaded.
	/// </summary>
	private bool canShowPageSpecificAttributes;

	// disposal
	private bool _setPageAndSubtreeDirty;

	#endregion

	#region Parameters

	/// <summary>
	/// Null or 0 selects project/global mode; a positive value loads that page.
	/// </summary>
	[Parameter]
	public int? PageId { get; set; }

	/// <summary>
	/// When true, updateUi both disables and hides the editing buttons.
	/// </summary>
	[Parameter]
	public bool IsReadOnly { get; set; }

	#endregion

	#region Injections

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	#endregion

	#region Properties

	private AttributeMode mode => this.PageId == null || this.PageId == 0 ? AttributeMode.ProjectOrGlobal : AttributeMode.Page;

	/// <summary>
	/// Hiding flag matched against template HiddenIn values: WebProject for a project-folder page,
	/// Page for other pages, OnlyGlobal without a page.
	/// </summary>
	private AttributeHiddenIn myHidingMode
	{
		get
		{
			if(this.page != null)
			{
				return this.page.IsProjectFolder ? AttributeHiddenIn.WebProject : AttributeHiddenIn.Page;
			}

			return AttributeHiddenIn.OnlyGlobal;
		}
	}
	#endregion

	#region Private methods

	/// <summary>
	/// Delete is allowed only for rows owned by this page or, without a page, for non-template
	/// rows, so inherited rows can be edited but not deleted. Depends on page and focused row, so
	/// call it after either changes.
	/// </summary>
	private void updateUi()
	{
		// toolbar state
		this.canNew = true;
		this.canEdit = this.focusedRowDataItem != null;
		this.canDelete = this.focusedRowDataItem != null && ((this.page != null && this.focusedRowDataItem.Attribute.PageID == this.PageId) || (this.page == null && !this.focusedRowDataItem.Attribute.IsTemplateAttribute));
		this.canCopy = this.focusedRowDataItem != null;
		this.canPaste = ProducerClipboard.IsAttributeOnClipboard;
		this.canShowPageSpecificAttributes = this.page == null;
		this.showAllIconCssClass = showInheritedAttributes ? "bi bi-check" : string.Empty;

		// Read-only is applied after the normal rules so it overrides all of them.
		if(this.IsReadOnly)
		{
			this.canNew = false;
			this.canEdit = false;
			this.canDelete = false;
			this.canCopy = false;
			this.canPaste = false;
		}
		this.showNew = !this.IsReadOnly;
		this.showEdit = !this.IsReadOnly;
		this.showDelete = !this.IsReadOnly;
		this.showCopy = !this.IsReadOnly;
		this.showPaste = !this.IsReadOnly;
	}

	/// <summary>
	/// Read from the persisted project setting on every access; OnShowAll flips it.
	/// </summary>
	private static bool showInheritedAttributes
	{
		get
		{
			return MainHost.Instance.Project.SettingsGeneral.ShowInheritedAttributes;
		}
	}

	/// <summary>
	/// Runs on every parameter set, so the page is looked up again and the list rebuilt whenever
	/// parameters arrive.
	/// </summary>
	private async Task initiallyFill()
	{
		if(this.PageId is > 0)
		{
			this.page = MainHost.Instance.Project.PageManager.GetPageByID(this.PageId.Value);
		}

		this.fillAttributesList();
		await Task.CompletedTask;
	}

	/// <summary>
	/// Chooses effective (inherited) or own attributes by mode and setting, then drops rows whose
	/// template hides them here.
	/// </summary>
	private void fillAttributesList()
	{
		var am = MainHost.Instance.Project.AttributeManager;
		List<WebAttribute> attributeList = this.mode switch
		{
			AttributeMode.ProjectOrGlobal => showInheritedAttributes ? am.GetAllCumulatedEffectiveAttributes() : am.GetAttributes(),
			AttributeMode.Page => showInheritedAttributes ? am.GetAllCumulatedEffectiveAttributes(this.page!) : am.GetAttributes(this.page!),
			_ => throw new ArgumentOutOfRangeException()
		};

		attributeList.RemoveAll(a =>
		{
			// Rows without a same-named template get None and are kept; e.g. a template hidden in
			// Page is removed on a normal page but kept in project/global mode.
			var hiddenIn = am.GetTemplateAttributeByName(a.Name)?.HiddenIn ?? AttributeHiddenIn.None;
			return hiddenIn != AttributeHiddenIn.None && hiddenIn.HasFlag(this.myHidingMode);
		});

		this.attributes = attributeList.Select(
			a =>
			{
				return new AttributeViewModel { Attribute = a };
			}).ToList();

		// The grid reference is null before the first render, so focusing then does nothing.
		if(attributeList.Any())
		{
			this.grid?.SetFocusedRowIndex(0);
		}
	}
	#endregion

	#region Overrides

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if(firstRender)
		{
			// Only on the first render, because the grid's top panel exists in the DOM only after
			// rendering; the selector targets its inputs and textareas.
			await this.JSRuntime.InvokeVoidAsync("disableSellCheck", ".dxbl-grid.zp-attributes > .dxbl-grid-top-panel input, .dxbl-grid.zp-attributes > .dxbl-grid-top-panel textarea");
		}
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// Must run before updateUi, since the delete rule reads page and focused row.
		await this.initiallyFill();

		this.updateUi();
	}
	#endregion

	#region UI callbacks

	private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
	{
		// Non-view-model items become null, which disables the row-bound buttons.
		this.focusedRowDataItem = e.DataItem as AttributeViewModel;
		this.updateUi();

		// Fire-and-forget re-render so the new toolbar flags appear.
		_ = this.InvokeAsync(this.StateHasChanged);
	}

	private void CustomizeGroupValueDisplayText(GridCustomizeGroupValueDisplayTextEventArgs e)
	{
		if(e.FieldName == nameof(AttributeViewModel.CategoryName))
		{
			var categoryName = e.Value as string;
			// Rows with an empty or null category are grouped under "Standard".
			e.DisplayText = string.IsNullOrEmpty(categoryName) ? "Standard" : categoryName;
		}
	}

	#endregion

	#region IEditable implementation for the toolbar

	private async Task OnNew(ToolbarItemClickEventArgs e)
	{
		// Empty name and value with entail set to true; the empty name is passed on to the
		// dialog's Initialize.
		this.handleNew(string.Empty, string.Empty, true);
		await Task.CompletedTask;
	}

	private async Task OnEdit(ToolbarItemClickEventArgs e)
	{
		if(this.focusedRowDataItem?.Attribute != null)
		{
			await this.doEdit(this.focusedRowDataItem);
		}
	}

	private async Task OnDelete(ToolbarItemClickEventArgs e)
	{
		if(this.focusedRowDataItem == null)
		{
			return;
		}

		// The confirmation dialog runs under ModalRefCountGuard with Cancel focused by default.
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var swalResult = await Swal.FireAsync(new SweetAlertOptions
			{
				Title = "Möchten Sie das ausgewählte Attribut wirklich löschen?",
				Icon = SweetAlertIcon.Question,
				ConfirmButtonText = "Attribut löschen",
				CancelButtonText = "Abbrechen",
				ShowConfirmButton = true,
				ShowCancelButton = true,
				FocusCancel = true
			});

			return swalResult;
		});

		if(!result.IsConfirmed)
		{
			return;
		}

		var attribute = this.focusedRowDataItem.Attribute;

		// A row inherited from elsewhere is not deleted from storage, only removed from this list;
		// the caches are cleared in both cases.
		if(this.page == null || attribute.PageID == this.page.ID)
		{
			attribute.Delete();
		}

		MainHost.Instance.Project.ClearInMemoryCache();
		MainHost.Instance.Project.Context?.CachingEnvironment?.MemCacheManager?.InvalidateData();
		MainHost.Instance.Project.Context?.CachingEnvironment?.SqlCacheManager?.InvalidateData();

		// The row is removed locally instead of refilling the whole list.
		this.attributes?.Remove(this.focusedRowDataItem);
		this.grid?.Reload();
		this.updateDependencies();

		await this.InvokeAsync(this.StateHasChanged);
	}

	private async Task OnCopy(ToolbarItemClickEventArgs e)
	{
		// The ID is captured now so later focus changes don't affect the queued copy.
		var attributeId = this.focusedRowDataItem?.Attribute.ID;
		if(attributeId == null)
		{
			return;
		}

		MainHost.Instance.IdleQueueProcessor.Add("Copy attribute to clipboard.", () =>
		{
			ProducerClipboard.PutAttributesOnClipboard(new IntCollection([attributeId.Value]), true, null);
			Toast.ShowSuccess("Attribut erfolgreich in die Zwischenablage kopiert.");
		});

		await Task.CompletedTask;
	}

	private async Task OnPaste(ToolbarItemClickEventArgs e)
	{
		var clipboard = ProducerClipboard.GetAttributesFromClipboard();
		if(clipboard == null)
		{
			return;
		}

		using var ipc = new ProducerClipboardIpcController(clipboard);
		// Anything other than a copy raises ZpMainException.
		if(!ipc.IsCopy(clipboard))
		{
			throw new ZpMainException("Only supports copying for now.");
		}

		var sourceProject = ipc.WebProject;
		var sourceIds = clipboard.ElementIDs ?? [];

		foreach(var sourceId in sourceIds)
		{
			// Negative IDs denote template attributes with the sign flipped, e.g. -5 looks up
			// template 5; positive IDs are regular attributes.
			var sourceWidget = sourceId < 0
				? sourceProject?.AttributeManager.GetTemplateAttributeByID(-sourceId)
				: sourceProject?.AttributeManager.GetAttributeByID(sourceId);

			var sourceAttributeName = sourceWidget;
			var copiedAttribute = this.getSimilarNameAttributeForElement(sourceAttributeName);
			// Skips sources that weren't found and names already present on this owner or matching
			// an entailed attribute with equal values.
			if(copiedAttribute != null || sourceAttributeName == null)
			{
				continue;
			}

			// Clone with IDs reset so Store writes a new record, owned by the page in page mode
			// and by 0 otherwise.
			var newAttribute = (WebAttribute)sourceAttributeName.Clone(StoreInformation.All)!;
			newAttribute.ResetID();
			newAttribute.ResetUnique();
			newAttribute.PageID = this.mode == AttributeMode.Page ? this.page?.ID ?? 0 : 0;
			newAttribute.Store();

			bool needAttributeListUpdate = false;
			// If the grid already shows a row of that name, e.g. an inherited one, it is selected
			// instead of adding a second row.
			foreach(var attributeViewModel in this.attributes ?? new List<AttributeViewModel>())
			{
				var attribute = attributeViewModel.Attribute;
				if(attribute.Name.EqualsNoCase(newAttribute.Name))
				{
					await this.selectAttribute(attributeViewModel);
					needAttributeListUpdate = true;
					break;
				}
			}

			if(needAttributeListUpdate == false)
			{
				await this.addAndSelectAttributeToList(newAttribute);
			}
		}

		// Marks dependencies dirty even if every source was skipped.
		this.updateDependencies();
		await this.InvokeAsync(this.StateHasChanged);
	}

	private async Task OnShowAll(ToolbarItemClickEventArgs e)
	{
		var project = MainHost.Instance.Project;
		// Flips and persists the setting, then refills and refreshes, because the list source
		// depends on it.
		project.SettingsGeneral.ShowInheritedAttributes = !project.SettingsGeneral.ShowInheritedAttributes;
		project.SettingsGeneral.Store();

		this.fillAttributesList();
		this.updateUi();
		await this.InvokeAsync(this.StateHasChanged);
	}

	private async Task OnShowPageSpecificAttributes(ToolbarItemClickEventArgs e)
	{
		var modalResult = await AttributeOverwritesComponentHelper.ShowAttributeOverwritesComponent(this.Modal);
		var result = modalResult.GetData<AttributeOverwritesComponentResult>();
		// A positive page ID is stored, which raises WantGotoPageIdChanged, and then the parent is
		// told to close and navigate.
		if(result?.WantGotoPageId > 0)
		{
			this.WantGotoPageId = result.WantGotoPageId;
			await this.NotifyShouldCloseAndGoto.InvokeAsync(this.WantGotoPageId);
		}
	}

	[Parameter]
	public int WantGotoPageId
	{
		// Raises the change callback only when the value differs; the callback is not awaited.
		get; set
		{
			if(field != value)
			{
				field = value;
				this.WantGotoPageIdChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<int> WantGotoPageIdChanged { get; set; }

	[Parameter]
	public EventCallback<int> NotifyShouldCloseAndGoto { get; set; }
	#endregion

	#region Grid handling

	private async Task OnRowDoubleClick(GridRowClickEventArgs e)
	{
		// Rows that aren't view models are ignored; otherwise the row is focused and then edited.
		var dataItem = e.Grid.GetDataItem(e.VisibleIndex);
		if(dataItem is not AttributeViewModel attributeViewModel)
		{
			return;
		}

		await e.Grid.SetFocusedDataItemAsync(attributeViewModel);
		this.focusedRowDataItem = attributeViewModel;

		await this.doEdit(attributeViewModel);
	}
	#endregion

	#region Business methods

	private async Task doEdit(AttributeViewModel model)
	{
		var originalAttribute = model.Attribute;
		var copyAttribute = (WebAttribute)originalAttribute.Clone(StoreInformation.All)!;
		// Since && binds tighter than ||, this is true for template attributes, or with inherited
		// view on a page for rows owned elsewhere.
		var isEntailedAttribute = showInheritedAttributes && this.page != null && originalAttribute.PageID != this.page.ID || originalAttribute.IsTemplateAttribute;

		// Only allow that the name is not used on this owner.
		// So create a list of all names defined on the owner.
		List<string> forbidden = this.attributes!.Select(a => a.Name).ToList();

		// Name changes are disabled and names already listed are passed as forbidden.
		var info = new AttributeEditSimpleComponentInformation
		{
			Attribute = copyAttribute,
			ForbiddenNames = forbidden,
			AllowNameChange = false,
			ElementToEdit = this.page,
			IsEntailedAttribute = isEntailedAttribute,
			AllowMore = true
		};

		var dlg = await AttributeEditSimpleComponentHelper.ShowAttributeEditSimpleComponent(this.Modal, info);
		var result = dlg.Confirmed;
		if(!result)
		{
			return;
		}

		// Nothing is stored when values are unchanged and the field style didn't change.
		if(AttributeEditHelper.HaveSameEditingValues(copyAttribute, originalAttribute) && dlg.GetData<AttributeEditSimpleComponentResult>()?.HasFieldStyleChanged != true)
		{
			return;
		}

		originalAttribute.CopyFrom(copyAttribute);

		// An entailed edit becomes an override on this owner: templates are copied into the
		// project, others get new IDs, and both are assigned to this page or 0.
		if(isEntailedAttribute)
		{
			if(copyAttribute.IsTemplateAttribute)
			{
				// if we have a template attribute, we need to copy it to the project, so that the overwrites work
				originalAttribute = AttributeEditHelper.CopyGlobalAttributeToWebProjectFromWidgets(originalAttribute, MainHost.Instance.Project)!;
			}
			else
			{
				originalAttribute.ResetID();
				originalAttribute.ResetUnique();
			}

			originalAttribute.PageID = this.page?.ID ?? 0;
		}

		originalAttribute.Store();
		this.updateDependencies();

		await this.InvokeAsync(this.StateHasChanged);
		// Reselects the edited row after the re-render.
		await this.InvokeAsync(async () =>
		{
			await this.selectAttribute(model);
		});
	}

	private async Task selectAttribute(AttributeViewModel model)
	{
		if(this.grid != null)
		{
			await this.grid.SetFocusedDataItemAsync(model);
		}
	}

	/// <summary>
	/// Only sets the flag; UpdateDependencies runs later, in doDispose.
	/// </summary>
	private void updateDependencies()
	{
		this._setPageAndSubtreeDirty = true;
	}
	#endregion

	#region IAsyncDisposable/IDisposable implementation

	public ValueTask DisposeAsync()
	{
		this.doDispose();
		return ValueTask.CompletedTask;
	}

	public void Dispose()
	{
		this.doDispose();
	}

	/// <summary>
	/// Both dispose paths land here; clearing the flag makes a second call a no-op. In
	/// project/global mode the page passed is null.
	/// </summary>
	private void doDispose()
	{
		if(this._setPageAndSubtreeDirty)
		{
			this._setPageAndSubtreeDirty = false;
			AttributeEditHelper.UpdateDependencies(this.page);
		}
	}
	#endregion

	#region Private methods

	/// <summary>
	/// Creates the list if missing, reloads the grid so the row exists, then focuses it.
	/// </summary>
	private async Task addAndSelectAttributeToList(WebAttribute attribute)
	{
		var newAttribute = new AttributeViewModel() { Attribute = attribute };

		this.attributes ??= new List<AttributeViewModel>();
		this.attributes.Add(newAttribute);

		this.grid?.Reload();
		await this.selectAttribute(newAttribute);
	}

	private void handleNew(string newAtttributeName, string newAttributeValue, bool entail)
	{
		// The owner follows the mode: the project in project/global mode, otherwise the page.
		var newAttribute = this.mode == AttributeMode.ProjectOrGlobal
			? new WebAttribute(MainHost.Instance.Project)
			: new WebAttribute(this.page!);

		newAttribute.Name = newAtttributeName;
		newAttribute.Value = newAttributeValue;
		newAttribute.Entail = entail;

		// Only allow that the name is not used on this owner.
		// So create a list of all names defined on the owner.
		var forbidden = this.attributes!.Select(a => a.Name).ToList();

		MainHost.Instance.IdleQueueProcessor.Add($"Attribut '{newAtttributeName}' hinzufügen.",
			() =>
			{
				// The dialog runs on the idle queue as a WinForms modal owned by the main form,
				// and the simple editor is used when the helper asks for it.
				var form = !AttributeEditHelper.WantUseSimpleAttributeEditor(newAttribute)
					? (IAttributeEditForm)new AttributeEditForm()
					: new SimpleAttributeEditForm();

				try
				{
					form.Initialize(newAttribute, forbidden, string.IsNullOrEmpty(newAtttributeName), this.page, false, true);
					if(form.ShowDialog(this.Context.MainForm) == System.Windows.Forms.DialogResult.OK)
					{

						newAttribute.Store();

						this.updateDependencies();
						// On OK the attribute is stored, and a second idle task re-renders and
						// then adds and selects the row; the form is disposed whatever the result.
						MainHost.Instance.IdleQueueProcessor.AddAsync($"Attribut '{newAttribute.UINameIntelligent}' auswählen.",
							async () =>
							{
								await this.InvokeAsync(this.StateHasChanged);
								await this.InvokeAsync(async () =>
								{
									await this.addAndSelectAttributeToList(newAttribute);
								});
							});
					}
				}
				finally
				{
					form?.Dispose();
				}
			});
	}

	/// <summary>
	/// Case-insensitive name match against attributes directly on the page or project, with null
	/// names compared as empty. On a page it then tries a similar entailed attribute, returned only
	/// if its editing values are equal; otherwise null.
	/// </summary>
	private WebAttribute? getSimilarNameAttributeForElement(WebAttribute? attribute)
	{
		WebProject project = MainHost.Instance.Project;

		var attributeList = this.page == null
			? project.AttributeManager.GetAttributes()
			: project.AttributeManager.GetAttributes(this.page);

		foreach(var attributeFromTree in attributeList)
		{
			if((attributeFromTree.Name ?? string.Empty).EqualsNoCase(attribute?.Name ?? string.Empty))
			{
				return attributeFromTree;
			}
		}

		// Also check for entailed attributes from project and global.
		if(this.page != null)
		{
			var newAttributeFromDictionary = project.AttributeManager.GetSimilarEntailedAttributeForPage(this.page, attribute);
			if(newAttributeFromDictionary != null && AttributeEditHelper.HaveSameEditingValues(newAttributeFromDictionary, attribute))
			{
				return newAttributeFromDictionary;
			}
		}

		return null;
	}
	#endregion
}
