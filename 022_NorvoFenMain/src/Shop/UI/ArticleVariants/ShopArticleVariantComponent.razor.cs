/*
 * Edits one shop article variant in a modal popup. On the first parameter set, a coordinator
 * builds an edit model from the passed variant, and a deep copy of it is kept as the unchanged
 * baseline. The form controls write straight into the edit model. Saving applies the edit model
 * back to the variant only when the variant is new or differs from the baseline. Every close path,
 * whether the buttons, the popup's own close or disposal, goes through CloseAsync. CloseAsync
 * returns Ok when anything was saved, including image edits, and cancels otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.UI.ArticleVariants;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ModelValues;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.ArticleVariants;

public sealed partial class ShopArticleVariantComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase, IAsyncDisposable {
	[CascadingParameter]
	BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Parameter]
	public NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleVariantModel? Variant {
		get; set;
	}

	[Parameter]
	public bool IsNewModel {
		get; set;
	}

	[Parameter]
	public string? Caption {
		get; set;
	}

	/// <summary>
	/// Read from MainHost on every access, so this throws at the point of use whenever no shop
	/// context is available.
	/// </summary>
	NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure.ShopContext shopContext =>
		NorvoFen.Main.AppHost.MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	/// <summary>
	/// A new coordinator is created on each access, so no coordinator state carries over between
	/// validation, creation and apply.
	/// </summary>
	ShopArticleVariantEditCoordinator coordinator => new(this.shopContext);

	string popupCaption => Caption ?? "Variante";

	/// <summary>
	/// Shown only when there is more than one legal entity and the simple online shop setting is
	/// off. The settings controller is created anew on each evaluation.
	/// </summary>
	bool showLegalEntitySelector => editModel?.LegalEntities.Count > 1 && !new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController(this.shopContext).CalculatedUseSimpleOnlineShop;

	string selectedCurrencyCode => editModel?.SelectedCurrencyCode() ?? string.Empty;

	/// <summary>
	/// Shows a dash when the Grundpreis is switched off or when the coordinator returns no result.
	/// </summary>
	string grundpreisText => this.editModel is { UseGrundpreis: true }
		? $"Grundpreis: {this.coordinator.CalculateGrundpreis(this.editModel)?.Formatted ?? "–"}"
		: "Grundpreis: –";

	Exception? loadException;
	/// <summary>
	/// Set before the modal is completed, so OnPopupClosed and DisposeAsync do not close it a
	/// second time.
	/// </summary>
	bool didOkOrCancel;
	/// <summary>
	/// OnParametersSet runs on every parent render, and this flag keeps the edit model from being
	/// rebuilt and the user's edits from being discarded.
	/// </summary>
	bool initialized;
	/// <summary>
	/// Decides between an Ok result and a cancel. It is set by a successful apply and by image
	/// editing or image management.
	/// </summary>
	bool hasSavedChanges;
	bool isSaving;
	/// <summary>
	/// Kept apart from editModel.SelectedLegalEntityId, so the guarantee tab can switch legal
	/// entity without changing the entity that the price fields use.
	/// </summary>
	int? selectedGuaranteeLegalEntityId;
	NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellInlineProgressState? inlineProgress;
	ShopArticleVariantEditModel? editModel;
	/// <summary>
	/// Baseline that hasUnsavedDraftChanges compares against. It is replaced after each successful
	/// apply.
	/// </summary>
	ShopArticleVariantEditModel? originalEditModel;

	bool isBusy => this.isSaving || this.inlineProgress?.IsRunning == true;

	bool canUseImageAsset =>
		this.getImageAsset() != null
		&& !this.isBusy;
	bool canEditImageAsset => AssetManagementImagesUIEditingController.CanEditImage(this.getImageAsset()) && !this.isBusy;

	/// <summary>
	/// Validate signals invalid input by throwing, and any exception counts as not saveable. The OK
	/// button's disabled state reads this on each render.
	/// </summary>
	bool canSave {
		get {
			if(this.editModel == null || this.isBusy)
				return false;

			try {
				this.coordinator.Validate(this.editModel);
				return true;
			} catch {
				return false;
			}
		}
	}

	bool hasUnsavedDraftChanges =>
		this.editModel != null
		&& this.originalEditModel != null
		&& !variantEditModelsEqual(this.editModel, this.originalEditModel);

	IReadOnlyList<LegalEntityOption> legalEntityOptions => this.editModel?.LegalEntities
		.Select(static entity => new LegalEntityOption(formatLegalEntity(entity), entity.Id))
		.ToArray()
		?? Array.Empty<LegalEntityOption>();

	/// <summary>
	/// Falls back to the first legal entity when the id is null or matches none. It is null only
	/// when the list is empty.
	/// </summary>
	NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopLegalEntityModel? selectedGuaranteeLegalEntity => this.editModel?.LegalEntities
		.FirstOrDefault(entity => entity.Id == this.selectedGuaranteeLegalEntityId)
		?? this.editModel?.LegalEntities.FirstOrDefault();

	/// <summary>
	/// Looks up the guarantee row by the language code of the selected guarantee entity. A null
	/// result hides every guarantee control.
	/// </summary>
	NorvoFen.Main.Shop.UI.Common.ShopLocalizedGaranEditRow?
		selectedGaranRow => this.selectedGuaranteeLegalEntity?.LanguageCode is { } code
			&& this.editModel?.GaranByLanguageCode.TryGetValue(code, out var row) == true
			? row
			: null;

	IReadOnlyList<string> massUnitOptions => NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis.ShopGrundpreisHelper.GetGroups()
		.SelectMany(group => group.Units)
		.Select(unit => unit.Unit)
		.ToArray();

	/// <summary>
	/// Limits the choices to the units in the same group as the chosen mass unit, matched without
	/// regard to case. All units are offered when no mass unit is set or no group matches.
	/// </summary>
	IReadOnlyList<string> basisUnitOptions
	{
		get
		{
			if(string.IsNullOrWhiteSpace(this.editModel?.GrundpreisMasseinheitUnit))
				return this.massUnitOptions;
			var group = NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis.ShopGrundpreisHelper.GetGroups()
				.FirstOrDefault(item => item.Units.Any(unit => unit.Unit.EqualsNoCase(this.editModel.GrundpreisMasseinheitUnit)));
			return (group?.Units.Select(unit => unit.Unit).ToArray()) ?? massUnitOptions;
		}
	}

	WebImageAsset? getImageAsset() => string.IsNullOrWhiteSpace(this.editModel?.ImageOid)
		? null
		: MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(this.editModel.ImageOid);

	/// <summary>
	/// Reads as 0 and ignores writes while no edit model exists.
	/// </summary>
	decimal selectedPrice
	{
		get => this.editModel?.SelectedPrice() ?? 0m;
		set => this.editModel?.SetSelectedPrice(value);
	}
	decimal selectedNonReducedPrice
	{
		get => this.editModel?.SelectedNonReducedPrice() ?? 0m;
		set => this.editModel?.SetSelectedNonReducedPrice(value);
	}

	/// <summary>
	/// Uses the small image file, turns its path into a preview server URL and replaces backslashes
	/// with forward slashes so the URL is usable in a browser.
	/// </summary>
	string? imageUrl
	{
		get
		{
			var imageAsset = this.getImageAsset();
			var path = imageAsset?.GetFilePath(ImageFileVersion1.Small);
			return string.IsNullOrWhiteSpace(path)
				? null
				: MainHost.Instance.PreviewWebServer.MakeGetFileUrl(new FileInfo(path)).Replace('\\', '/');
		}
	}

	/// <summary>
	/// A load failure is stored rather than thrown, and the body then renders an error state
	/// instead of the form.
	/// </summary>
	protected override void OnParametersSet() {
		base.OnParametersSet();

		if(this.initialized)
			return;

		this.initialized = true;

		try {
			if(this.Variant is null)
				throw new InvalidOperationException("Es wurde keine Variante übergeben.");

			this.editModel = this.coordinator.CreateEditModel(this.Variant);
			this.selectedGuaranteeLegalEntityId = this.editModel.SelectedLegalEntityId;
			// The baseline must be a deep copy, because the form mutates lists, rows and
			// dictionaries in place.
			this.originalEditModel = clone(this.editModel);
		} catch(Exception ex) {
			this.loadException = ex;
		}
	}

	protected override void OnInitialized() {
		base.OnInitialized();
		// InvokeAsync lets progress updates re-render on the component's dispatcher, even when
		// they are raised from elsewhere.
		this.inlineProgress = new NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellInlineProgressState(() => this.InvokeAsync(this.StateHasChanged));
	}

	async Task OnOptionValueChanged(ShopArticleVariantOptionEditRow row, int? value) {
		row.SelectedValueId = value;
		await this.InvokeAsync(this.StateHasChanged);
	}

	/// <summary>
	/// Changes only which entity the guarantee tab shows. It does not change the saved selection.
	/// </summary>
	void OnGuaranteeLegalEntityChanged(int? value) => this.selectedGuaranteeLegalEntityId = value;

	void OnLegalEntityChanged(int? value) {
		if(this.editModel == null)
			return;

		this.editModel.SelectedLegalEntityId = value;
		this.selectedGuaranteeLegalEntityId = value;
	}

	/// <summary>
	/// Keeps the basis unit consistent with the mass unit. For example, if the new mass unit
	/// belongs to a different group and the current basis unit is not in that group, both basis
	/// unit and value are reset to that group's defaults. An unknown unit is stored as given, and
	/// the basis is left untouched.
	/// </summary>
	void OnMasseinheitUnitChanged(string value) {
		if(this.editModel == null)
			return;

		this.editModel.GrundpreisMasseinheitUnit = value;
		var group = NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis.ShopGrundpreisHelper.GetGroups()
			.FirstOrDefault(item => item.Units.Any(unit => unit.Unit.EqualsNoCase(value)));
		if(group == null)
			return;
		if(string.IsNullOrWhiteSpace(this.editModel.GrundpreisBasiseinheitUnit)
			|| group.Units.All(unit => !unit.Unit.EqualsNoCase(this.editModel.GrundpreisBasiseinheitUnit))) {
			this.editModel.GrundpreisBasiseinheitUnit = group.DefaultSelectBasiseinheitUnit;
			this.editModel.GrundpreisBasiseinheitValue = group.DefaultSelectBasiseinheitValue;
		}
	}

	/// <summary>
	/// The import runs through the modal service, with progress shown inline. A null result, such
	/// as an aborted import, leaves the current image reference unchanged.
	/// </summary>
	async Task SelectImageAsync() {
		if(this.editModel == null)
			return;

		var category = MainHost.Instance.Project.AssetManager.GetAssetCategoryByName("Shop-Varianten", true);
		var image = await global::NorvoFen.Main.Assets.UI.Images.GenericSelection.Main.GenericSelectionComponentHelper.QuickImportImageNew(
			this.Modal,true, category, this.RunLocalProgressAsync);
		if(image is not null)
			this.editModel.ImageOid = WebHelper.BuildObjectIDString(image);

		await this.InvokeAsync(this.StateHasChanged);
	}

	async Task ClearImageAsync() {
		if(this.editModel == null)
			return;

		this.editModel.ImageOid = null;

		await this.InvokeAsync(this.StateHasChanged);
	}

	/// <summary>
	/// The image asset is edited directly rather than through the draft, so the article's image
	/// cache is invalidated and an Ok result is reported on close even without pressing OK.
	/// </summary>
	async Task EditImageAsync() {
		var image = this.getImageAsset();
		if(!AssetManagementImagesUIEditingController.CanEditImage(image))
			return;
		if(await AssetManagementImagesUIEditingController.EditImageAsync(this.Modal, image)) {
			var data = this.Variant?.Article;
			data?.InvalidateImageCache(new global::NorvoFen.Main.App.GenericImageCachingContext(), this.shopContext);
			this.hasSavedChanges = true;
			await this.InvokeAsync(this.StateHasChanged);
		}
	}

	/// <summary>
	/// After the management dialog returns, the cache is invalidated and saved changes are recorded
	/// unconditionally, because changes there cannot be detected.
	/// </summary>
	async Task OpenImageManagementAsync() {
		var image = this.getImageAsset();
		if(image == null)
			return;

		await global::NorvoFen.Main.Assets.UI.Images.Main.AssetManagementImagesUiDevelopmentHelper.ShowImageAssetManagement(this.Modal, null,image.ID);

		var data = this.Variant?.Article;
		data?.InvalidateImageCache(new global::NorvoFen.Main.App.GenericImageCachingContext(), this.shopContext);
		this.hasSavedChanges = true;
		await this.InvokeAsync(this.StateHasChanged);
	}

	/// <summary>
	/// On an apply failure the exception is reported and the popup stays open. isSaving is cleared
	/// in finally before CloseAsync, which would otherwise return early while busy.
	/// </summary>
	async Task SaveAndCloseAsync() {
		if(this.Variant == null || this.editModel == null)
			return;

		try {
			this.isSaving = true;

			if(this.IsNewModel || this.hasUnsavedDraftChanges) {
				this.coordinator.ApplyEditModel(this.Variant, this.editModel);
				this.hasSavedChanges = true;
				// After the first apply, later saves happen only when the draft differs from the
				// new baseline.
				this.IsNewModel = false;
				this.originalEditModel = clone(this.editModel);
			}
		} catch(Exception ex) {
			NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
			return;
		} finally {
			this.isSaving = false;
		}

		await this.CloseAsync();
	}

	/// <summary>
	/// Does nothing while a save or inline progress is running, which is also when the close button
	/// is hidden.
	/// </summary>
	async Task CloseAsync() {
		if(this.isBusy)
			return;

		this.didOkOrCancel = true;

		if(this.hasSavedChanges)
			await this.BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleVariantComponentResult {
				SavedChanges = true,
			}));
		else
			await this.BlazoredModal.SafeCancelAsync();
	}

	async Task OnPopupClosed() {
		if(!this.didOkOrCancel)
			await this.CloseAsync();
	}

	public async ValueTask DisposeAsync() {
		if(!this.didOkOrCancel)
			await this.CloseAsync();
	}

	/// <summary>
	/// A record with-expression copies the record shallowly, so every mutable collection is
	/// rebuilt. Option rows and guarantee rows are copied because the form edits them in place. The
	/// dictionaries keep case-insensitive keys.
	/// </summary>
	static ShopArticleVariantEditModel clone(ShopArticleVariantEditModel source) => source with {
		LegalEntities = source.LegalEntities.ToList(),
		OptionRows = source.OptionRows.Select(row => new ShopArticleVariantOptionEditRow {
			OptionId = row.OptionId,
			Name = row.Name,
			Values = row.Values.ToList(),
			SelectedValueId = row.SelectedValueId,
		}).ToList(),
		PriceByLanguageCode = new Dictionary<string, decimal>(source.PriceByLanguageCode, StringComparer.OrdinalIgnoreCase),
		NonReducedPriceByLanguageCode = new Dictionary<string, decimal>(source.NonReducedPriceByLanguageCode, StringComparer.OrdinalIgnoreCase),
		GaranByLanguageCode = source.GaranByLanguageCode.ToDictionary(item => item.Key, item => item.Value with { }, StringComparer.OrdinalIgnoreCase),
	};

	/// <summary>
	/// Option rows are compared in order, by option id and selected value only. Guarantee rows use
	/// the record's value equality. Legal entities are not compared.
	/// </summary>
	static bool variantEditModelsEqual(ShopArticleVariantEditModel left, ShopArticleVariantEditModel right) =>
		left.Number == right.Number
		&& left.Ean == right.Ean
		&& left.Weight == right.Weight
		&& left.ImageOid == right.ImageOid
		&& left.GaranMode == right.GaranMode
		&& left.GaranLabelFileOid == right.GaranLabelFileOid
		&& left.GaranTermsFileOid == right.GaranTermsFileOid
		&& left.GaranTermsUrl == right.GaranTermsUrl
		&& left.GaranLanguageCode == right.GaranLanguageCode
		&& left.GaranByLanguageCode.Count == right.GaranByLanguageCode.Count
		&& left.GaranByLanguageCode.All(item => right.GaranByLanguageCode.TryGetValue(item.Key, out var value) && item.Value == value)
		&& left.UseGrundpreis == right.UseGrundpreis
		&& left.GrundpreisMasseinheitValue == right.GrundpreisMasseinheitValue
		&& left.GrundpreisMasseinheitUnit == right.GrundpreisMasseinheitUnit
		&& left.GrundpreisBasiseinheitValue == right.GrundpreisBasiseinheitValue
		&& left.GrundpreisBasiseinheitUnit == right.GrundpreisBasiseinheitUnit
		&& left.SelectedLegalEntityId == right.SelectedLegalEntityId
		&& left.OptionRows.Select(row => (row.OptionId, row.SelectedValueId)).SequenceEqual(right.OptionRows.Select(row => (row.OptionId, row.SelectedValueId)))
		&& dictionaryEquals(left.PriceByLanguageCode, right.PriceByLanguageCode)
		&& dictionaryEquals(left.NonReducedPriceByLanguageCode, right.NonReducedPriceByLanguageCode);

	/// <summary>
	/// Compares counts, then checks that each key exists on the right with an equal value. Key
	/// lookup uses the right dictionary's comparer.
	/// </summary>
	static bool dictionaryEquals<T>(IReadOnlyDictionary<string, T> left, IReadOnlyDictionary<string, T> right) =>
		left.Count == right.Count
		&& left.All(item => right.TryGetValue(item.Key, out var value) && EqualityComparer<T>.Default.Equals(item.Value, value));

	/// <summary>
	/// Omits the name when it is blank. For example, an entity with no name, language "de" and
	/// currency "EUR" becomes "de / EUR".
	/// </summary>
	static string formatLegalEntity(ShopLegalEntityModel model) =>
		string.IsNullOrWhiteSpace(model.Name)
			? $"{model.LanguageCode} / {model.CurrencyCode}"
			: $"{model.Name} ({model.LanguageCode} / {model.CurrencyCode})";

	/// <summary>
	/// Relies on inlineProgress having been created in OnInitialized.
	/// </summary>
	async Task RunLocalProgressAsync(string text, Func<Task> action) =>
		await this.inlineProgress!.RunImmediateAsync(action, text);

	/// <summary>
	/// A combo box item that pairs display text with a legal entity id.
	/// </summary>
	sealed record LegalEntityOption(string Name, int? Value);
}
