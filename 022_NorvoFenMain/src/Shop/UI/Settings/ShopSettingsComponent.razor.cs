/*
 * Shows a modal popup for editing shop settings, built by hand in a render tree. On first
 * parameter set, loadSettings pulls the settings through a coordinator into editable drafts and
 * keeps a with-copy of each as an untouched snapshot. Simple shop mode with a legal entity adds
 * guarantee, currency and invoice drafts and their tabs. SaveAsync validates, writes the drafts
 * back into the settings model, stores integration values and the model, then reloads so drafts
 * and snapshots match again. OK, Cancel, the popup's own Closed event and disposal all end in
 * CloseAsync, which resolves the Blazored modal once: with an Ok result after a successful save,
 * otherwise as a cancel.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Configuration;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.UI.LegalEntities;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

namespace NorvoFen.Main.Shop.UI.Settings;

public sealed class ShopSettingsComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Set when the first load throws; renderBodyContent then shows an error state instead of the
	/// tabs.
	/// </summary>
	private Exception? loadException;

	/// <summary>
	/// Page picker setup for required invoice links: only articles and pages can be picked. It
	/// differs from optionalPageUrlInformation only in HasNoLinkButton.
	/// </summary>
	private readonly UrlEnterInformation requiredPageUrlInformation = new()
	{
		HasNoLinkButton = false,
		CanEnterExternalUrl = false,
		CanEnterNoFollow = false,
		CanEnterLinkTarget = false,
		CanSelectFileAssets = false,
		CanSelectImageAssets = false,
		CanSelectLinkAssets = false,
		CanSelectArticles = true,
		CanSelectPages = true,
		CanEnterMoreHtmlAttributes = false
	};

	/// <summary>
	/// Same as requiredPageUrlInformation except HasNoLinkButton is true, so the privacy page link
	/// can be set to no link.
	/// </summary>
	private readonly UrlEnterInformation optionalPageUrlInformation = new()
	{
		HasNoLinkButton = true,
		CanEnterExternalUrl = false,
		CanEnterNoFollow = false,
		CanEnterLinkTarget = false,
		CanSelectFileAssets = false,
		CanSelectImageAssets = false,
		CanSelectLinkAssets = false,
		CanSelectArticles = true,
		CanSelectPages = true,
		CanEnterMoreHtmlAttributes = false
	};

	/// <summary>
	/// Set by CloseAsync before it resolves the modal, so OnPopupClosed and DisposeAsync do not
	/// resolve it a second time.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Makes the load in OnParametersSet run once; later parameter updates keep the user's drafts.
	/// </summary>
	private bool initialized;

	/// <summary>
	/// Set after a successful Store and never cleared. Once any save has succeeded, closing returns
	/// an Ok result.
	/// </summary>
	private bool hasSavedChanges;

	/// <summary>
	/// Read through canSave to disable the OK button.
	/// </summary>
	private bool isSaving;

	private const string BillbeeIdKey = "billbee-id";

	/// <summary>
	/// Base64 data URI of the logo, or null when no logo file was found; the integrations tab then
	/// shows a text title instead.
	/// </summary>
	private string? billbeeLogoDataUri;

	private ShopEnrichedSettingsModel? settingsModel;

	private ShopSettingsMainEditModel? mainEditModel;

	/// <summary>
	/// Each original* field is a with-copy taken right after its draft is created.
	/// hasUnsavedDraftChanges compares drafts to these copies.
	/// </summary>
	private ShopSettingsMainEditModel? originalMainEditModel;

	private ShopSettingsOptionsEditModel? optionsEditModel;

	private ShopSettingsOptionsEditModel? originalOptionsEditModel;

	private ShopLegalEntityGuaranteeEditModel? guaranteeEditModel;

	private ShopLegalEntityGuaranteeEditModel? originalGuaranteeEditModel;

	private ShopLegalEntityCoreEditModel? legalEntityEditModel;

	private ShopLegalEntityCoreEditModel? originalLegalEntityEditModel;

	private ShopLegalEntityInvoiceEditModel? invoiceEditModel;

	private ShopLegalEntityInvoiceEditModel? originalInvoiceEditModel;

	/// <summary>
	/// Holds the integration values edited on the integrations tab; BillbeeId reads and writes its
	/// Values dictionary.
	/// </summary>
	private ShopSettingsDynamicDialogPartProvider? integrationsProvider;

	[CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }

	[Parameter] public string? Caption { get; set; }

	/// <summary>
	/// Throws when the host has no shop context. During the first load that exception is caught in
	/// OnParametersSet and shown as a load error.
	/// </summary>
	private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	/// <summary>
	/// Each access builds a new coordinator from the current host state, so every call in
	/// loadSettings and SaveAsync works on a fresh instance.
	/// </summary>
	private ShopSettingsEditCoordinator coordinator => new(shopContext, MainHost.Instance.FolderScopeSearchContext, MainHost.Instance.Project);

	private string popupCaption => Caption ?? "Shop-Einstellungen";

	private IDynamicDialogPartProvider? integrationsDialogProvider => integrationsProvider;

	private IArticleStyleLike? integrationsArticleStyle => integrationsDialogProvider?.ArticleStyle;

	/// <summary>
	/// Backed by the provider's Values under BillbeeIdKey rather than by a field. Without a
	/// provider, reads give null and writes are dropped.
	/// </summary>
	private string? BillbeeId
	{
		get => getIntegrationValue(BillbeeIdKey);
		set => setIntegrationValue(BillbeeIdKey, value);
	}

	/// <summary>
	/// A new two-item list is built on each access. Name is the text shown in the PDF invoice combo
	/// box; Value is what ends up in ShopPdfInvoice.
	/// </summary>
	private IReadOnlyList<InvoiceOption> invoiceOptions =>
	[
		new("Manuell per Backend versenden", "manual-backend"),
		new("Automatisch als Anlage in Bestellbestätigung versenden", "auto-attachment")
	];

	/// <summary>
	/// True if any loaded draft differs from its snapshot. The guarantee check only requires the
	/// draft to exist, while the others also require a snapshot; loadSettings always sets each pair
	/// together.
	/// </summary>
	private bool hasUnsavedDraftChanges
	{
		get
		{
			if (guaranteeEditModel is not null && guaranteeEditModel != originalGuaranteeEditModel)
			{
				return true;
			}

			if (mainEditModel is not null && originalMainEditModel is not null && mainEditModel != originalMainEditModel)
			{
				return true;
			}

			if (optionsEditModel is not null && originalOptionsEditModel is not null && optionsEditModel != originalOptionsEditModel)
			{
				return true;
			}

			if (legalEntityEditModel is not null && originalLegalEntityEditModel is not null && legalEntityEditModel != originalLegalEntityEditModel)
			{
				return true;
			}

			return invoiceEditModel is not null
				&& originalInvoiceEditModel is not null
				&& invoiceEditModel != originalInvoiceEditModel;
		}
	}

	/// <summary>
	/// Values written here go through normalizeFileOid, so a blank selection becomes null. Writes
	/// are ignored when there is no invoice draft.
	/// </summary>
	private string? Attachment01FileOid
	{
		get => invoiceEditModel?.EMailAttachment01FileOid;
		set
		{
			if (invoiceEditModel is not null)
			{
				invoiceEditModel.EMailAttachment01FileOid = normalizeFileOid(value);
			}
		}
	}

	private string? Attachment02FileOid
	{
		get => invoiceEditModel?.EMailAttachment02FileOid;
		set
		{
			if (invoiceEditModel is not null)
			{
				invoiceEditModel.EMailAttachment02FileOid = normalizeFileOid(value);
			}
		}
	}

	/// <summary>
	/// The page URL properties wrap the stored value in a new UrlEnterResult for UrlEnterComponent
	/// and unwrap it again through setInvoiceUrl. The null-forgiving operator in each setter holds
	/// because setInvoiceUrl returns early when there is no invoice draft.
	/// </summary>
	private UrlEnterResult? AgbPageUrl
	{
		get => createUrlResult(invoiceEditModel?.AgbPageOid);
		set => setInvoiceUrl(value, url => invoiceEditModel!.AgbPageOid = url);
	}

	private UrlEnterResult? RevocationPageUrl
	{
		get => createUrlResult(invoiceEditModel?.RevocationPageOid);
		set => setInvoiceUrl(value, url => invoiceEditModel!.RevocationPageOid = url);
	}

	private UrlEnterResult? ShipmentCostsPageUrl
	{
		get => createUrlResult(invoiceEditModel?.ShipmentCostsPageOid);
		set => setInvoiceUrl(value, url => invoiceEditModel!.ShipmentCostsPageOid = url);
	}

	private UrlEnterResult? PrivacyPageUrl
	{
		get => createUrlResult(invoiceEditModel?.PrivacyPageOid);
		set => setInvoiceUrl(value, url => invoiceEditModel!.PrivacyPageOid = url);
	}

	private bool canSave => !isSaving;

	/// <summary>
	/// Loads only on the first call. A load failure is stored rather than rethrown, so the popup
	/// still renders and shows the error.
	/// </summary>
	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (initialized)
		{
			return;
		}

		initialized = true;

		try
		{
			loadSettings();
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	/// <summary>
	/// Called on open and again after every successful save. Reloading replaces all drafts and
	/// snapshots, so the dialog afterwards reflects what was stored.
	/// </summary>
	private void loadSettings()
	{
		// The provider and logo are created before the drafts. If Load throws, the drafts stay
		// null, which renderBodyContent also checks.
		settingsModel = coordinator.Load();
		integrationsProvider = new ShopSettingsDynamicDialogPartProvider(shopContext);
		billbeeLogoDataUri = createBillbeeLogoDataUri();

		mainEditModel = coordinator.CreateMainEditModel(settingsModel);
		originalMainEditModel = mainEditModel with { };
		optionsEditModel = coordinator.CreateOptionsEditModel(settingsModel);
		originalOptionsEditModel = optionsEditModel with { };

		// The legal-entity drafts exist only in simple shop mode with a legal entity. renderTabs
		// shows the guarantee, currency and invoice tabs only when their drafts are non-null.
		if (settingsModel.IsSimpleShopMode && settingsModel.SimpleModeLegalEntity is not null)
		{
			guaranteeEditModel = new ShopLegalEntitiesEditCoordinator(shopContext)
				.CreateGuaranteeEditModel(settingsModel.SimpleModeLegalEntity);
			originalGuaranteeEditModel = guaranteeEditModel with { };

			legalEntityEditModel = coordinator.CreateLegalEntityCoreEditModel(settingsModel.SimpleModeLegalEntity);
			originalLegalEntityEditModel = legalEntityEditModel with { };

			invoiceEditModel = coordinator.CreateLegalEntityInvoiceEditModel(settingsModel.SimpleModeLegalEntity);
			originalInvoiceEditModel = invoiceEditModel with { };
			return;
		}

		// Clears the legal-entity drafts when the mode no longer applies, for example on a reload
		// after saving, so stale drafts neither render nor get applied.
		guaranteeEditModel = null;
		originalGuaranteeEditModel = null;
		legalEntityEditModel = null;
		originalLegalEntityEditModel = null;
		invoiceEditModel = null;
		originalInvoiceEditModel = null;
	}

	/// <summary>
	/// Does nothing while the main drafts are missing, for example after a failed load, or when the
	/// Billbee ID is invalid. In both cases hasSavedChanges stays as it was.
	/// </summary>
	private async Task SaveAsync()
	{
		if (settingsModel == null || mainEditModel is null || optionsEditModel is null)
		{
			return;
		}

		if (!validateIntegrations())
		{
			return;
		}

		try
		{
			isSaving = true;
			// Applies the main and options drafts first, then the legal-entity drafts, then the
			// integration values, and finally persists everything with one Store call. A throw at
			// any step skips Store and the reload.
			coordinator.ApplyMainEditModel(settingsModel, mainEditModel);
			coordinator.ApplyOptionsEditModel(settingsModel, optionsEditModel);

			// Checks mode and entity again on the current model. The legal-entity drafts are
			// applied only when the core draft exists; guarantee and invoice drafts are each
			// optional inside that.
			if (settingsModel is { IsSimpleShopMode: true, SimpleModeLegalEntity: not null }
				&& legalEntityEditModel is not null)
			{
				if (guaranteeEditModel is not null)
				{
					new ShopLegalEntitiesEditCoordinator(shopContext)
						.ApplyGuaranteeEditModel(settingsModel.SimpleModeLegalEntity, guaranteeEditModel);
				}

				// The final true argument is passed to the coordinator as is; its meaning lies in
				// ApplyLegalEntityCoreEditModel.
				coordinator.ApplyLegalEntityCoreEditModel(settingsModel.SimpleModeLegalEntity, legalEntityEditModel, true);

				if (invoiceEditModel is not null)
				{
					coordinator.ApplyLegalEntityInvoiceEditModel(settingsModel.SimpleModeLegalEntity, invoiceEditModel);
				}
			}

			integrationsProvider?.StoreModifiedOnes();

			coordinator.Store(new ShopSettingsEditStoreInformation
			{
				Model = settingsModel,
				WereLayoutValuesChanged = false,
				FontsChanged = false
			});
			hasSavedChanges = true;
			// Reloading resets every draft to match its fresh snapshot, so hasUnsavedDraftChanges
			// turns false after a save.
			loadSettings();
			Toast.ShowSuccess("Die Shop-Einstellungen wurden gespeichert.");
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			isSaving = false;
		}

		// Re-renders after the finally block, so the OK button reflects isSaving again.
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// OK button handler. It closes only if hasSavedChanges is true after the save, so a failed or
	/// rejected save keeps the dialog open, unless an earlier save in the same dialog had already
	/// succeeded.
	/// </summary>
	private async Task SaveAndCloseAsync()
	{
		await SaveAsync();

		if (hasSavedChanges)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// The Cancel button also reaches this method. After an earlier successful save, even Cancel
	/// returns Ok with SavedChanges = true, so the caller still learns that data changed.
	/// </summary>
	private async Task CloseAsync()
	{
		didOkOrCancel = true;

		if (hasSavedChanges)
		{
			await BlazoredModal!.CloseAsync(ModalResult.Ok(new ShopSettingsComponentResult
			{
				SavedChanges = true
			}));
			return;
		}

		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup being closed by its header close button. The modal is resolved only if OK
	/// or Cancel has not done so already.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Closing a modal that was never resolved ensures its caller is released when the component
	/// goes away without OK or Cancel.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Always returns a non-null result, even for a null URL; an unset page shows up as a result
	/// whose Url is null.
	/// </summary>
	private static UrlEnterResult createUrlResult(string? url)
	{
		return new UrlEnterResult
		{
			Url = url
		};
	}

	/// <summary>
	/// A null result clears the stored page reference, because value?.Url passes null on to the
	/// setter.
	/// </summary>
	private void setInvoiceUrl(UrlEnterResult? value, Action<string?> setter)
	{
		if (invoiceEditModel == null)
		{
			return;
		}

		setter(value?.Url);
	}

	/// <summary>
	/// Returns null when there is no provider, the key is missing, or the stored object is null;
	/// any other object is turned into a string with ToString.
	/// </summary>
	private string? getIntegrationValue(string key)
	{
		if (integrationsProvider == null)
		{
			return null;
		}

		var values = ((IDynamicDialogPartProvider)integrationsProvider).Values;

		return values.TryGetValue(key, out var value) && value != null
			? value.ToString()
			: null;
	}

	/// <summary>
	/// Trims the input and stores an empty string for null. For example, " 4711 " is stored as
	/// "4711", and clearing the box stores "" rather than removing the key.
	/// </summary>
	private void setIntegrationValue(string key, string? value)
	{
		if (integrationsProvider == null)
		{
			return;
		}

		var values = ((IDynamicDialogPartProvider)integrationsProvider).Values;
		values[key] = value?.Trim() ?? string.Empty;
	}

	/// <summary>
	/// Runs before anything is applied in SaveAsync. An empty or whitespace-only ID counts as
	/// valid. Otherwise every character must pass char.IsDigit: "4711" passes, while "47-11" shows
	/// a warning and blocks the save.
	/// </summary>
	private bool validateIntegrations()
	{
		var billbeeId = BillbeeId;

		if (string.IsNullOrWhiteSpace(billbeeId))
		{
			return true;
		}

		if (billbeeId.All(char.IsDigit))
		{
			return true;
		}

		Toast.ShowWarning("Die Billbee-Shop-ID darf nur aus Zahlen bestehen.");
		return false;
	}

	/// <summary>
	/// Looks for Resources/billbee-logo.png under the folder the integrations article style was
	/// loaded from. It returns null when that path is blank or the file is missing, and otherwise
	/// embeds the whole file as a PNG data URI.
	/// </summary>
	private string? createBillbeeLogoDataUri()
	{
		var jsonFolderPath = integrationsArticleStyle?.LoadedFromJsonFolderPath;

		if (string.IsNullOrWhiteSpace(jsonFolderPath))
		{
			return null;
		}

		var logoFilePath = Path.Combine(jsonFolderPath, "Resources", "billbee-logo.png");

		if (!File.Exists(logoFilePath))
		{
			return null;
		}

		return "data:image/png;base64," + Convert.ToBase64String(File.ReadAllBytes(logoFilePath));
	}

	/// <summary>
	/// Blank input becomes null. When WebHelper recognises the value as a file object ID, the ID is
	/// rebuilt from the extracted id; otherwise the whole value is used as the id of a new file
	/// object ID string.
	/// </summary>
	private static string? normalizeFileOid(string? value)
	{
		if (string.IsNullOrWhiteSpace(value))
		{
			return null;
		}

		if (WebHelper.DetectObjectType(value, out var id) == RuntimeBusinessLogic.Webbing.Misc.ObjectType.File)
		{
			return WebHelper.BuildObjectIDString(id, RuntimeBusinessLogic.Webbing.Misc.ObjectType.File);
		}

		return WebHelper.BuildObjectIDString(value, RuntimeBusinessLogic.Webbing.Misc.ObjectType.File);
	}

	/// <summary>
	/// The popup is always visible, and the component's lifetime stands for the dialog.
	/// CloseOnOutsideClick is false, so only the buttons or the header close button end it. Header,
	/// body and footer are supplied as templates that ignore the popup element info.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "min(820px, var(--zp-popup-max-width))");
		builder.AddComponentParameter(7, "MinHeight", "min(680px, var(--zp-popup-max-height))");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "960px");
		builder.AddComponentParameter(11, "Height", "845px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		// Routes the popup's own close event into OnPopupClosed so the Blazored modal gets
		// resolved.
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, popupCaption)));
		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddAttribute(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "h-100");
		builder.OpenComponent<ShopLimitedInfoBar>(2);
		// The whole body is passed as ChildContent of ShopLimitedInfoBar, so that bar wraps every
		// state: the error, the loading text and the tabs.
		builder.AddAttribute(3, "ChildContent", (RenderFragment)renderBodyContent);
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// The checks run in a fixed order: load error first, then missing main drafts shown as a
	/// loading placeholder, then the tabs. Every tab renderer below relies on mainEditModel and
	/// optionsEditModel being non-null.
	/// </summary>
	private void renderBodyContent(RenderTreeBuilder builder)
	{
		if (loadException != null)
		{
			builder.OpenComponent<WizardFinishedErrorState>(0);
			builder.AddComponentParameter(1, "Title", "Shop-Einstellungen konnten nicht geladen werden");
			builder.AddComponentParameter(2, "Message", loadException.GetMessageIntelligent());
			builder.AddComponentParameter(3, "Details", loadException.ToString());
			builder.CloseComponent();
			return;
		}

		if (mainEditModel is null || optionsEditModel is null)
		{
			builder.AddMarkupContent(4, "<div class=\"zp-shop-settings-empty\"><span>Shop-Einstellungen laden</span></div>");
			return;
		}

		builder.OpenComponent<DxTabs>(5);
		// OnDemand makes the tabs render their content only when activated, so a tab's renderer
		// runs only when the user opens it.
		builder.AddComponentParameter(6, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(7, "TabsPosition", TabsPosition.Left);
		builder.AddAttribute(8, "ChildContent", (RenderFragment)renderTabs);
		builder.CloseComponent();
	}

	/// <summary>
	/// Each tab keeps a fixed sequence number even when earlier tabs are left out. For example,
	/// without the guarantee tab, Integrationen still uses 3, which keeps Blazor's diffing stable
	/// when the mode changes after a reload.
	/// </summary>
	private void renderTabs(RenderTreeBuilder builder)
	{
		renderTabPage(builder, 0, "Allgemein", renderGeneralTab);
		renderTabPage(builder, 1, "Optionen", renderOptionsTab);

		if (guaranteeEditModel is not null)
		{
			renderTabPage(builder, 2, "Gewährleistung", renderGuaranteeTab);
		}

		renderTabPage(builder, 3, "Integrationen", renderIntegrationsTab);

		if (legalEntityEditModel is not null)
		{
			renderTabPage(builder, 4, "Währung", renderCurrencyTab);
		}

		if (invoiceEditModel is not null)
		{
			renderTabPage(builder, 5, "Rechnungen", renderInvoicesTab);
		}
	}

	/// <summary>
	/// The region gives each tab its own sequence space, so the inner numbers 0 to 2 can repeat
	/// across tabs.
	/// </summary>
	private static void renderTabPage(RenderTreeBuilder builder, int sequence, string text, RenderFragment content)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxTabPage>(0);
		builder.AddComponentParameter(1, "Text", text);
		builder.AddAttribute(2, "ChildContent", content);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Each field binds straight to the main draft, so edits change mainEditModel right away and
	/// stay in memory until SaveAsync applies them.
	/// </summary>
	private void renderGeneralTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "zp-shop-settings-form");

		renderTextBox(builder, 3, "zp-form-control pb-3", "Shop-Name",
			mainEditModel!.ShopName, value => mainEditModel!.ShopName = value, () => mainEditModel!.ShopName);

		renderTextBox(builder, 4, "zp-form-control pb-3", "Adresse für Brieffenster",
			mainEditModel!.OwnerPostalAddressSingleLine, value => mainEditModel!.OwnerPostalAddressSingleLine = value, () => mainEditModel!.OwnerPostalAddressSingleLine);

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "zp-form-control pb-3");
		builder.OpenComponent<DxMemo>(7);
		builder.AddComponentParameter(8, "ResizeMode", MemoResizeMode.Disabled);
		// The memo updates the draft after a typing pause, unlike the text boxes built by
		// renderTextBox, which update on every input.
		builder.AddComponentParameter(9, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(10, "Rows", 4);
		builder.AddComponentParameter(11, "CssClass", "zp-shop-settings-memo zp-shop-settings-invoice-address w-100");
		builder.AddComponentParameter(12, "spellcheck", "false");
		builder.AddComponentParameter(13, "Text", mainEditModel!.OwnerPostalAddressMultiLine);
		builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, value => mainEditModel!.OwnerPostalAddressMultiLine = value));
		builder.AddComponentParameter(15, "TextExpression", (Expression<Func<string>>)(() => mainEditModel!.OwnerPostalAddressMultiLine));
		builder.CloseComponent();
		builder.OpenElement(16, "label");
		builder.AddContent(17, "Adresse für Rechnung");
		builder.CloseElement();
		builder.CloseElement();

		renderTextBox(builder, 18, "zp-form-control pb-3", "E-Mail-Adresse",
			mainEditModel!.EMailAddress, value => mainEditModel!.EMailAddress = value, () => mainEditModel!.EMailAddress);

		renderTextBox(builder, 19, "zp-form-control pb-3", "Shop-Kennwort",
			mainEditModel!.BackendPassword, value => mainEditModel!.BackendPassword = value, () => mainEditModel!.BackendPassword, password: true);

		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "zp-form-control pb-3");
		// The combo box binds the string in ShopPdfInvoice to InvoiceOption.Value. AllowUserInput
		// is false, so only the two listed values can be chosen.
		builder.OpenComponent<DxComboBox<InvoiceOption, string>>(22);
		builder.AddComponentParameter(23, "Data", (IEnumerable<InvoiceOption>)invoiceOptions);
		builder.AddComponentParameter(24, "TextFieldName", "Name");
		builder.AddComponentParameter(25, "ValueFieldName", "Value");
		builder.AddComponentParameter(26, "AllowUserInput", false);
		builder.AddComponentParameter(27, "CssClass", "w-100");
		builder.AddComponentParameter(28, "Value", mainEditModel!.ShopPdfInvoice);
		builder.AddComponentParameter(29, "ValueChanged", EventCallback.Factory.Create<string>(this, value => mainEditModel!.ShopPdfInvoice = value));
		builder.AddComponentParameter(30, "ValueExpression", (Expression<Func<string>>)(() => mainEditModel!.ShopPdfInvoice));
		builder.CloseComponent();
		builder.OpenElement(31, "label");
		builder.AddContent(32, "PDF-Rechnung");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "zp-form-control pb-3 zp-shop-settings-short-field");
		builder.OpenComponent<DxSpinEdit<int>>(35);
		builder.AddComponentParameter(36, "CssClass", "w-100");
		builder.AddComponentParameter(37, "Value", mainEditModel!.ShopInvoiceNumberOffset);
		builder.AddComponentParameter(38, "ValueChanged", EventCallback.Factory.Create<int>(this, value => mainEditModel!.ShopInvoiceNumberOffset = value));
		builder.AddComponentParameter(39, "ValueExpression", (Expression<Func<int>>)(() => mainEditModel!.ShopInvoiceNumberOffset));
		builder.CloseComponent();
		builder.OpenElement(40, "label");
		builder.AddContent(41, "Rechnungs-Nr.-Offset");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(42, "div");
		builder.AddAttribute(43, "class", "zp-shop-settings-stacked-field zp-shop-settings-image-field");
		builder.OpenElement(44, "label");
		builder.AddContent(45, "Logo für PDF-Rechnung");
		builder.CloseElement();
		// The picked image's object ID goes into ShopInvoiceLogoImage unchanged, without the
		// normalisation that invoice attachments get.
		builder.OpenComponent<ImageEnterComponent>(46);
		builder.AddComponentParameter(47, "SelectImageOnClick", true);
		builder.AddComponentParameter(48, "class", "zp-shop-settings-image");
		builder.AddComponentParameter(49, "ImageObjectId", mainEditModel!.ShopInvoiceLogoImage);
		builder.AddComponentParameter(50, "ImageObjectIdChanged", EventCallback.Factory.Create<string>(this, value => mainEditModel!.ShopInvoiceLogoImage = value));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Binds the stock, order and help-link options and the reCAPTCHA keys to the options draft.
	/// The secret key box is rendered in password mode.
	/// </summary>
	private void renderOptionsTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "zp-shop-settings-form");

		renderCheckBox(builder, 3, "zp-shop-settings-check pb-2", "Lagerbestand führen",
			optionsEditModel!.UseStockManagement, value => optionsEditModel!.UseStockManagement = value, () => optionsEditModel!.UseStockManagement);

		renderCheckBox(builder, 4, "zp-shop-settings-check pb-2", "Bestellung bei Lagerbestand 0 standardmäßig zulassen",
			optionsEditModel!.AllowOrdersWithZeroInStock, value => optionsEditModel!.AllowOrdersWithZeroInStock = value, () => optionsEditModel!.AllowOrdersWithZeroInStock);

		renderCheckBox(builder, 5, "zp-shop-settings-check pb-4", "Hilfe-Link in Server-Backend anzeigen",
			optionsEditModel!.ShowHelpMenu, value => optionsEditModel!.ShowHelpMenu = value, () => optionsEditModel!.ShowHelpMenu);

		builder.AddMarkupContent(6, "<div class=\"zp-shop-settings-section-title\">reCAPTCHA</div>");

		renderTextBox(builder, 7, "zp-form-control pb-3", "Websiteschlüssel",
			optionsEditModel!.ReCaptchaWebsiteKey, value => optionsEditModel!.ReCaptchaWebsiteKey = value, () => optionsEditModel!.ReCaptchaWebsiteKey);

		renderTextBox(builder, 8, "zp-form-control", "Geheimer Schlüssel",
			optionsEditModel!.ReCaptchaSecretKey, value => optionsEditModel!.ReCaptchaSecretKey = value, () => optionsEditModel!.ReCaptchaSecretKey, password: true);

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// The child component gets the guarantee draft and the legal entity's language code. Its
	/// Changed callback re-renders this component so the popup reflects edits made inside the
	/// child.
	/// </summary>
	private void renderGuaranteeTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-settings-form");
		builder.AddAttribute(2, "data-testid", "zp-shop-guarantee-settings");
		builder.OpenComponent<ShopGuaranteeSettingsComponent>(3);
		builder.AddComponentParameter(4, "Model", guaranteeEditModel);
		builder.AddComponentParameter(5, "LanguageCode", settingsModel?.SimpleModeLegalEntity?.LanguageCode);
		builder.AddComponentParameter(6, "Changed", EventCallback.Factory.Create(this, () => InvokeAsync(StateHasChanged)));
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Shows an empty notice unless both the provider and its article style exist. The Billbee ID
	/// box reads and writes through BillbeeId, so what is typed lands in the provider's Values,
	/// trimmed.
	/// </summary>
	private void renderIntegrationsTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");

		if (integrationsProvider == null || integrationsArticleStyle == null)
		{
			builder.AddMarkupContent(1, "<div class=\"zp-shop-settings-empty\"><span>Keine Integrationen verfügbar</span></div>");
		}
		else
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-shop-settings-form zp-shop-settings-integrations");
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "zp-shop-settings-billbee");

			if (!string.IsNullOrEmpty(billbeeLogoDataUri))
			{
				builder.OpenElement(6, "img");
				builder.AddAttribute(7, "class", "zp-shop-settings-billbee-logo");
				builder.AddAttribute(8, "src", billbeeLogoDataUri);
				builder.AddAttribute(9, "alt", "Billbee");
				builder.CloseElement();
			}
			else
			{
				builder.AddMarkupContent(10, "<div class=\"zp-shop-settings-section-title\">Billbee</div>");
			}

			builder.AddMarkupContent(11,
				"<div class=\"zp-shop-settings-billbee-text\">Intuitive Multichannel-Auftragsabwicklung und WAWI: " +
				"<a href=\"https://www.billbee.io\">www.billbee.io</a> " +
				"(<a href=\"https://docs.shopbuilder.example/integration-von-billbee\">Handbuch</a>)</div>");

			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "zp-shop-settings-billbee-field pb-2");
			renderTextBox(builder, 14, "zp-form-control flex-grow-1", "Billbee-Shop-ID",
				BillbeeId, value => BillbeeId = value, () => BillbeeId);
			builder.AddMarkupContent(15, "<i class=\"bi bi-info-circle\" title=\"Geben Sie hier die Interne Shop-ID von Billbee ein.\" aria-hidden=\"true\"></i>");
			builder.CloseElement();

			builder.AddMarkupContent(16, "<div class=\"form-text\">Die Interne Shop-ID von Billbee darf nur aus Zahlen bestehen.</div>");
			builder.CloseElement();
			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Only rendered when legalEntityEditModel exists, which makes the null-forgiving operators
	/// hold. All four values, including the VAT rates, are edited as plain text.
	/// </summary>
	private void renderCurrencyTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "zp-shop-settings-form");

		renderTextBox(builder, 3, "zp-form-control pb-3", "Währung",
			legalEntityEditModel!.CurrencyCode, value => legalEntityEditModel!.CurrencyCode = value, () => legalEntityEditModel!.CurrencyCode);

		renderTextBox(builder, 4, "zp-form-control pb-3", "Dezimaltrennzeichen",
			legalEntityEditModel!.DecimalSeparator, value => legalEntityEditModel!.DecimalSeparator = value, () => legalEntityEditModel!.DecimalSeparator);

		renderTextBox(builder, 5, "zp-form-control pb-3", "Tausendertrennzeichen",
			legalEntityEditModel!.ThousandsSeparator, value => legalEntityEditModel!.ThousandsSeparator = value, () => legalEntityEditModel!.ThousandsSeparator);

		renderTextBox(builder, 6, "zp-form-control", "MwSt.-Sätze in %",
			legalEntityEditModel!.VatFactorsPercentText, value => legalEntityEditModel!.VatFactorsPercentText = value, () => legalEntityEditModel!.VatFactorsPercentText);

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Attachment values pass through normalizeFileOid, and page links through setInvoiceUrl. Only
	/// the privacy page uses the optional setup that allows no link.
	/// </summary>
	private void renderInvoicesTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "zp-shop-settings-form");

		renderFileSelect(builder, 3, "Anlage 1", Attachment01FileOid, value => Attachment01FileOid = value);
		renderFileSelect(builder, 4, "Anlage 2", Attachment02FileOid, value => Attachment02FileOid = value);

		renderUrlEnter(builder, 5, "zp-shop-settings-stacked-field pb-3", "AGB-Seite", requiredPageUrlInformation,
			"AGB-Seite auswählen", AgbPageUrl, value => AgbPageUrl = value);

		renderUrlEnter(builder, 6, "zp-shop-settings-stacked-field pb-3", "Widerrufs-Seite", requiredPageUrlInformation,
			"Widerrufs-Seite auswählen", RevocationPageUrl, value => RevocationPageUrl = value);

		renderUrlEnter(builder, 7, "zp-shop-settings-stacked-field pb-3", "Versandkosten-Seite", requiredPageUrlInformation,
			"Versandkosten-Seite auswählen", ShipmentCostsPageUrl, value => ShipmentCostsPageUrl = value);

		renderUrlEnter(builder, 8, "zp-shop-settings-stacked-field", "Datenschutz-Seite", optionalPageUrlInformation,
			"Datenschutz-Seite auswählen", PrivacyPageUrl, value => PrivacyPageUrl = value);

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// OK saves and then closes only after a successful save. Cancel closes without saving the
	/// current drafts.
	/// </summary>
	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex w-100 justify-content-end gap-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "d-flex gap-2");

		builder.OpenElement(4, "button");
		builder.AddAttribute(5, "type", "button");
		builder.AddAttribute(6, "class", "btn btn-primary");
		builder.AddAttribute(7, "disabled", !canSave);
		builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndCloseAsync));
		builder.AddContent(9, "OK");
		builder.CloseElement();

		builder.OpenElement(10, "button");
		builder.AddAttribute(11, "type", "button");
		builder.AddAttribute(12, "class", "btn btn-secondary");
		builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
		builder.AddContent(14, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Wraps a DxTextBox and its label in a region keyed by sequence, so callers can place several
	/// boxes with their own numbers. OnInput binding writes to the draft on every keystroke. The
	/// Password parameter is added only when requested.
	/// </summary>
	private void renderTextBox(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string label,
		string? value,
		Action<string> setter,
		Expression<Func<string>> expression,
		bool password = false)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenComponent<DxTextBox>(2);

		if (password)
		{
			builder.AddComponentParameter(3, "Password", true);
		}

		builder.AddComponentParameter(4, "BindValueMode", BindValueMode.OnInput);
		builder.AddComponentParameter(5, "CssClass", "w-100");
		builder.AddComponentParameter(6, "Text", value);
		builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, setter));
		builder.AddComponentParameter(8, "TextExpression", expression);
		builder.CloseComponent();
		builder.OpenElement(9, "label");
		builder.AddContent(10, label);
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Checkbox version of renderTextBox: the label text is rendered as the checkbox's own child
	/// content, and each change goes straight to the setter.
	/// </summary>
	private void renderCheckBox(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string text,
		bool value,
		Action<bool> setter,
		Expression<Func<bool>> expression)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenComponent<DxCheckBox<bool>>(2);
		builder.AddComponentParameter(3, "CheckType", CheckType.Checkbox);
		builder.AddComponentParameter(4, "Checked", value);
		builder.AddComponentParameter(5, "CheckedChanged", EventCallback.Factory.Create<bool>(this, setter));
		builder.AddComponentParameter(6, "CheckedExpression", expression);
		builder.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The file picker is limited to *.pdf, *.doc, *.docx and *.txt. The chosen object ID is handed
	/// to the setter as is; normalisation happens in the attachment properties.
	/// </summary>
	private void renderFileSelect(
		RenderTreeBuilder builder,
		int sequence,
		string label,
		string? value,
		Action<string> setter)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-settings-stacked-field pb-3");
		builder.OpenElement(2, "label");
		builder.AddContent(3, label);
		builder.CloseElement();
		builder.OpenComponent<FileSelectComponent>(4);
		builder.AddComponentParameter(5, "AllowedFileTypes", "*.pdf;*.doc;*.docx;*.txt");
		builder.AddComponentParameter(6, "FileObjectId", value);
		builder.AddComponentParameter(7, "FileObjectIdChanged", EventCallback.Factory.Create<string>(this, setter));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Wraps UrlEnterComponent and its label in a region. The information object decides what the
	/// picker offers, and each change passes the whole UrlEnterResult to the setter.
	/// </summary>
	private void renderUrlEnter(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string label,
		UrlEnterInformation information,
		string placeholderText,
		UrlEnterResult? value,
		Action<UrlEnterResult> setter)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenElement(2, "label");
		builder.AddContent(3, label);
		builder.CloseElement();
		builder.OpenComponent<UrlEnterComponent>(4);
		builder.AddComponentParameter(5, "Information", information);
		builder.AddComponentParameter(6, "PlaceholderText", placeholderText);
		builder.AddComponentParameter(7, "Value", value);
		builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<UrlEnterResult>(this, setter));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Item type for the PDF invoice combo box: Name is displayed and Value is stored.
	/// </summary>
	private sealed record InvoiceOption(string Name, string Value);
}
