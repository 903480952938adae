/*
 * Shows a modal file picker: a popup whose left pane lists the project's file asset categories and
 * whose right pane lists the files of the chosen category. On the first parameter set, the
 * incoming OIDs, flags and category tree are copied into one SelectFileComponentModel. Both child
 * components receive that model, and this component reads the selected files back from it. Child
 * callbacks only refresh the OK state here. The popup ends through HidePopupOK or HidePopupCancel,
 * which close the Blazored modal with a SelectFileComponentResult or a cancel; a close by the
 * popup itself or by disposal cancels only if neither ran first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.App;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.Assets.UI.Files.Other.FileSelect.Content;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Assets.UI.Files.Other.FileSelect;

public sealed class SelectFileComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	/// <summary>
	/// Set by either close path so that OnPopupClosed and DisposeAsync do not cancel a modal that
	/// has already been closed with OK or cancelled.
	/// </summary>
	private bool didOkOrCancel;
	private NorvoFen.Main.Assets.UI.Files.Other.FileSelect.Content.FileAssetCategoriesComponent? categoriesComponent;
	/// <summary>
	/// Captured on render and null until the body template has rendered, which is why category
	/// changes before then are kept on the model instead.
	/// </summary>
	private NorvoFen.Main.Assets.UI.Files.Other.FileSelect.Content.FileAssetFilesComponent? filesComponent;
	private SelectFileComponentModel Model { get; } = new SelectFileComponentModel();

	[Parameter]
	public bool EnableNoneButton { get; set; } = true;
	[Parameter]
	public AssetSelectionMode SelectionMode { get; set; }
	[Parameter]
	public string? AllowedFileTypes { get; set; } = null;
	/// <summary>
	/// Backing field of FileOids; holds the normalized array last accepted by the setter.
	/// </summary>
	private string[] nwd = null!;
	[Parameter]
	public string[] FileOids
	{
		get => nwd;
		set
		{
			List<string> fileOids = new List<string>();
			// Each entry is normalized: an entry that DetectObjectType classifies as Oid
			// contributes the extracted oid. Any other entry is kept as given, unless detection
			// also produced a non-empty oid, which throws. Empty results are dropped, and null
			// input yields an empty array.
			foreach (var fileOid in (value ?? System.Array.Empty<string>()).ToList())
			{
				if (fileOid.DetectObjectType(out string oid) != ObjectType.Oid)
				{
					if (!string.IsNullOrEmpty(oid))
					{
						throw new ZpMainException();
					}
					oid = fileOid;
				}
				if (!string.IsNullOrEmpty(oid))
				{
					fileOids.Add(oid);
				}
			}
			var newFileOids = fileOids.ToArray();

			// Only a change by this comparison stores the array, raises FileOidsChanged and
			// recomputes canOK, so setting an equal array again does nothing.
			if (!NorvoFenJsonHelper.EqualsAsJson(newFileOids, nwd))
			{
				nwd = newFileOids;
				FileOidsChanged.InvokeAsync(newFileOids);
				updateUi();
			}
		}
	}
	[Parameter]
	public EventCallback<string[]> FileOidsChanged { get; set; }
	private readonly SelectFileComponentResult results = new SelectFileComponentResult();

	private bool canOK;
	/// <summary>
	/// canOK drives the disabled state of the OK button and is true once Model.SelectedFiles has at
	/// least one entry.
	/// </summary>
	private void updateUi()
	{
		canOK = Model.SelectedFiles.Any();
	}

	private bool _initiallyFilled = false;
	/// <summary>
	/// Runs once per component instance, so later changes to SelectionMode, AllowedFileTypes,
	/// EnableNoneButton or FileOids are not copied into the model again; Model.FileOids is a list
	/// copy taken at this moment.
	/// </summary>
	private void initiallyFill()
	{
		if (_initiallyFilled)
		{
			return;
		}
		_initiallyFilled = true;

		Model.SelectionMode = SelectionMode;
		Model.AllowedFileTypes = AllowedFileTypes;

		Model.FileOids = FileOids?.ToList() ?? new List<string>();
		Model.EnableNoneButton = EnableNoneButton;

		/* Kategorien */
		WebProject projekt = MainHost.Instance.Project!;
		// Only categories of type File are offered; they are transformed to the compact view
		// models the tree binds to and sorted before use.
		var wackyData = projekt.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.File).ToList();
		var data = wackyData.Transform();

		data.SortIntelli();

		Model.TreeDataSource = data;
		if (data != null && data.Count > 0)
		{
			int defaultSelectedCategoryId = determineInitialCategoryId(data);
			// The chosen category goes through the same handler as a user selection, so the files
			// pane is filled or the request is queued on the model.
			if (defaultSelectedCategoryId > 0)
			{
				Model.SelectedCategoryId = defaultSelectedCategoryId;
				OnFileAssetCategoriesSelectedCategoryChanged(new FileAssetCategoriesCategoryChangedEventArgs { CategoryId = defaultSelectedCategoryId });
			}
		}
		// The category pane is hidden when the list is null or has exactly one entry: 1 category
		// gives false, while 0 or 3 give true.
		Model.ShouldDisplayCategories = (data != null && data.Count != 1);

		// Requests a re-render through the dispatcher so the model changes made here are shown.
		InvokeAsync(StateHasChanged);
	}
	/// <summary>
	/// Picks the category in this order: the model's current SelectedCategoryId if it is in data,
	/// then the category of a preselected file if it is in data, then the first entry, then 0 for
	/// an empty list.
	/// </summary>
	private int determineInitialCategoryId(IReadOnlyCollection<WebAssetCategoryCompactViewModel> data)
	{
		if (Model.SelectedCategoryId > 0 && data.Any(d => d.Id == Model.SelectedCategoryId))
		{
			return Model.SelectedCategoryId;
		}

		// Takes the first preselected file that resolves to an asset with a positive category and
		// looks no further. With files in categories 5 and 7, where only 7 is in the tree, 5 is
		// found and fails the next check, so the first tree entry wins.
		int selectedFileCategoryId = Model.FileOids
			.Select(oid => MainHost.Instance.Project!.AssetManager.GetFileAssetByObjectID(oid))
			.Where(asset => asset != null)
			.Select(asset => asset!.CategoryID)
			.FirstOrDefault(categoryId => categoryId > 0);
		if (selectedFileCategoryId > 0 && data.Any(d => d.Id == selectedFileCategoryId))
		{
			return selectedFileCategoryId;
		}

		return data.FirstOrDefault()?.Id ?? 0;
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// Called on every parameter set; the once-only guard keeps the model from being rebuilt,
		// while canOK is recomputed each time.
		initiallyFill();
		updateUi();
	}

	private void OnFileAssetCategoriesSelectedCategoryChanged(FileAssetCategoriesCategoryChangedEventArgs args)
	{
		// Before the files component reference is captured, the category id is kept in
		// Model.WantFillFilesForCategoryId rather than lost.
		if (filesComponent == null)
		{
			Model.WantFillFilesForCategoryId = args.CategoryId;
			return;
		}
		filesComponent?.FillWithCategoryFiles(args.CategoryId);
	}

	private void OnNeedUpdateUI()
	{
		updateUi();
	}

	private async Task OnWantCloseWithOK()
	{
		// A close request from the files pane is ignored while nothing is selected.
		if (Model.SelectedFiles.Any())
		{
			await HidePopupOK(noFileSelected: false);
		}
	}
	private void OnFileAssetFilesSelectedFileChanged(FileAssetFilesSelectedFileChangedEventArgs args)
	{
		updateUi();
	}

	/// <summary>
	/// noFileSelected is true for the "Keine Datei" button and produces a confirmed result with an
	/// empty FileOids array, which callers can tell apart from a cancel.
	/// </summary>
	private async Task HidePopupOK(bool noFileSelected)
	{
		try
		{
			results.WasClosedWithOK = true;
			// Files whose ObjectId is null are left out of the result.
			results.FileOids = noFileSelected ? System.Array.Empty<string>() : Model.SelectedFiles
				.Select(sf => sf.ObjectId)
				.Where(sf => sf != null)
				.Select(sf => sf!)
				.ToArray();
		}
		catch (Exception ex)
		{
			// If building the result throws, the exception is reported and the popup stays open
			// with didOkOrCancel still false.
			MainHost.Instance.NotifyAboutException(ex);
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

	private async Task OnPopupClosed()
	{
		// Reached when the popup closes by other means, such as its close button; the modal is
		// then cancelled through SafeCancelAsync.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		// Also cancels the modal if the component is disposed without an explicit OK or cancel.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Sequence numbers are fixed literals for Blazor's render-tree diffing and must stay
		// unique and stable when the tree is edited.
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
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(18, "\r\n\t\tDatei auswählen\r\n\t");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "class", "zp-asset-management zp-asset-management-files d-flex h-100");

			// The left pane appears only when the category tree should be shown; the files pane is
			// always rendered.
			if (Model.ShouldDisplayCategories)
			{
				body.OpenElement(22, "div");
				body.AddAttribute(23, "class", "zp-popup-left-area");
				body.OpenComponent<FileAssetCategoriesComponent>(24);
				body.AddComponentParameter(25, "Model", Model);
				body.AddComponentParameter(26, "SelectedCategoryChanged", EventCallback.Factory.Create<FileAssetCategoriesCategoryChangedEventArgs>(this, OnFileAssetCategoriesSelectedCategoryChanged));
				body.AddComponentReferenceCapture(27, value => categoriesComponent = (FileAssetCategoriesComponent)value);
				body.CloseComponent();
				body.CloseElement();
			}

			body.OpenElement(28, "div");
			body.AddAttribute(29, "class", "zp-popup-right-area");
			body.OpenComponent<FileAssetFilesComponent>(30);
			body.AddComponentParameter(31, "Model", Model);
			body.AddComponentParameter(32, "WantCloseWithOK", EventCallback.Factory.Create(this, OnWantCloseWithOK));
			body.AddComponentParameter(33, "NeedUpdateUI", EventCallback.Factory.Create(this, OnNeedUpdateUI));
			body.AddComponentParameter(34, "SelectedFileChanged", EventCallback.Factory.Create<FileAssetFilesSelectedFileChangedEventArgs>(this, OnFileAssetFilesSelectedFileChanged));
			// Captures the instance that OnFileAssetCategoriesSelectedCategoryChanged forwards
			// category ids to.
			body.AddComponentReferenceCapture(35, value => filesComponent = (FileAssetFilesComponent)value);
			body.CloseComponent();
			body.CloseElement();

			body.CloseElement();
		}));

		builder.AddAttribute(36, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			if (Model.EnableNoneButton)
			{
				footer.OpenElement(37, "button");
				footer.AddAttribute(38, "class", "btn btn-primary");
				footer.AddAttribute(39, "type", "button");
				// Offered only when EnableNoneButton was passed in; confirms with an empty
				// selection.
				footer.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupOK(noFileSelected: true)));
				footer.AddContent(41, "Keine Datei");
				footer.CloseElement();
			}

			footer.OpenElement(42, "button");
			footer.AddAttribute(43, "class", "btn btn-primary");
			footer.AddAttribute(44, "type", "button");
			// Disabled until canOK is true, meaning at least one file is selected.
			footer.AddAttribute(45, "disabled", !canOK);
			footer.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupOK(noFileSelected: false)));
			footer.AddContent(47, "OK");
			footer.CloseElement();
			footer.AddMarkupContent(48, "\r\n\t\t");

			footer.OpenElement(49, "button");
			footer.AddAttribute(50, "class", "btn btn-secondary");
			footer.AddAttribute(51, "type", "button");
			footer.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupCancel()));
			footer.AddMarkupContent(53, "Schließen");
			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}
