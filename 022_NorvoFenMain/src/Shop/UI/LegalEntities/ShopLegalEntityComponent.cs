/*
 * A Blazor popup edits one shop legal entity across five tabs: core data, further invoice data,
 * shipment methods, guarantee and payment methods. On the first parameter pass it asks a
 * coordinator for three edit models and keeps a `with { }` copy of each as a baseline. Comparing
 * each model to its baseline drives the unsaved-changes hint, whether saving is allowed, and
 * whether the two embedded subflow tabs may open. Saving applies all three models to the entity,
 * stores it, validates, and then reloads the models and baselines. Closing reports Ok with
 * SavedChanges when anything was saved here or in a subflow, and cancels otherwise.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.UI.PaymentMethods;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.Shop.UI.ShipmentCosts;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using DxTabsRenderMode = DevExpress.Blazor.TabsRenderMode;
using ShopRalvenorDxPopup = NorvoFen.Main.UI.Base.RalvenorDxPopup;

namespace NorvoFen.Main.Shop.UI.LegalEntities
{
	/// <summary>
	/// The markup is built by hand in BuildRenderTree and its helpers. Each helper numbers its
	/// sequence from 0, so callers wrap calls in OpenRegion/CloseRegion to keep the numbers unique.
	/// </summary>
	public sealed class ShopLegalEntityComponent : RalvenorComponentBase, IAsyncDisposable
	{

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; }

		[Inject]
		private IModalService Modal { get; set; }

		[Parameter]
		public ShopLegalEntityModel LegalEntity { get; set; }

		[Parameter]
		public bool IsNewModel { get; set; }

		[Parameter]
		public int InitialActiveTabIndex { get; set; }

		[Parameter]
		public string Caption { get; set; }

		/// <summary>
		/// Set when loading in OnParametersSet throws. buildBodyContent then shows an error state
		/// instead of the tabs.
		/// </summary>
		private Exception loadException;
		/// <summary>
		/// Set before the modal is closed, so OnPopupClosed and DisposeAsync do not close it a
		/// second time.
		/// </summary>
		private bool didOkOrCancel;
		/// <summary>
		/// Makes loading run only once. Later parameter updates from the parent therefore do not
		/// overwrite edits in progress.
		/// </summary>
		private bool initialized;
		/// <summary>
		/// Set after a successful Store or a subflow save, so CloseAsync returns Ok even when the
		/// current drafts are unchanged.
		/// </summary>
		private bool hasSavedChanges;
		private bool isSaving;
		private int activeTabIndex;

		/// <summary>
		/// Each edit model is paired with a baseline copy taken at load time. Comparing the pair
		/// with != tells whether the user changed anything since the last load or save.
		/// </summary>
		private ShopLegalEntityCoreEditModel coreEditModel;
		private ShopLegalEntityCoreEditModel originalCoreEditModel;
		private ShopLegalEntityGuaranteeEditModel guaranteeEditModel;
		private ShopLegalEntityGuaranteeEditModel originalGuaranteeEditModel;
		private ShopLegalEntityInvoiceEditModel invoiceEditModel;
		private ShopLegalEntityInvoiceEditModel originalInvoiceEditModel;

		/// <summary>
		/// A per-instance element id, made unique with a GUID, for the root div of the body.
		/// Validation alerts are anchored inside this popup, and several open instances do not
		/// share an id.
		/// </summary>
		private readonly string sweetAlertTargetElementId = $"{nameof(ShopLegalEntityComponent)}-{Guid.NewGuid():N}";

		/// <summary>
		/// Used for the AGB, revocation and shipment-cost pages. Only pages and articles can be
		/// chosen, and there is no "no link" button.
		/// </summary>
		private readonly NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterInformation requiredPageUrlInformation =
			new()
			{
				HasNoLinkButton = false, //-> Hier muss Seite ausgewählt werden! (Unterschied zu optionalPageUrlInformation)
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
		/// Same as requiredPageUrlInformation except HasNoLinkButton. It is used only for the
		/// privacy page, which may stay empty.
		/// </summary>
		private readonly NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterInformation optionalPageUrlInformation =
			new()
			{
				HasNoLinkButton = true, //-> Kein Link, darf leer sein! (Unterschied zu requiredPageUrlInformation)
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
		/// Throws when the host has no shop context. Reached from loadLegalEntity, the exception
		/// becomes loadException instead of breaking rendering.
		/// </summary>
		private ShopContext shopContext
		{
			get
			{
				return MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");
			}
		}

		/// <summary>
		/// Builds a new coordinator on every access. Each render that reads languageCodeOptions
		/// therefore queries language codes again.
		/// </summary>
		private ShopLegalEntitiesEditCoordinator coordinator
		{
			get
			{
				return new ShopLegalEntitiesEditCoordinator(shopContext);
			}
		}

		/// <summary>
		/// An explicit Caption wins. Otherwise a new model shows "Mandant anlegen", and an existing
		/// one shows its name, falling back to "Mandant".
		/// </summary>
		private string popupCaption
		{
			get
			{
				return Caption ??
					(IsNewModel ? "Mandant anlegen" : LegalEntity?.Name ?? "Mandant");
			}
		}

		/// <summary>
		/// Clamped to 0–4, one index per tab in buildTabPages. For example, an
		/// InitialActiveTabIndex of 7 opens tab 4, and -1 opens tab 0.
		/// </summary>
		private int ActiveTabIndex
		{
			get
			{
				return activeTabIndex;
			}
			set
			{
				activeTabIndex = Math.Clamp(value, 0, 4);
			}
		}

		/// <summary>
		/// Drops blank codes, trims, upper-cases and removes duplicates. For example, " de", "DE"
		/// and "" give the single option "DE".
		/// </summary>
		private IReadOnlyList<string> languageCodeOptions
		{
			get
			{
				return coordinator
						.GetLanguageCodes()
						.Where(code => !string.IsNullOrWhiteSpace(code))
						.Select(code => code.Trim().ToUpperInvariant())
						.Distinct()
						.ToArray();
			}
		}

		/// <summary>
		/// True only while a new entity has no positive Id. A missing LegalEntity also counts,
		/// because its Id reads as null.
		/// </summary>
		private bool isNewUnsavedModel
		{
			get
			{
				return IsNewModel && LegalEntity?.Id is null or <= 0;
			}
		}

		/// <summary>
		/// Any one of the three pairs differing is enough. A pair with a null side never counts as
		/// changed.
		/// </summary>
		private bool hasUnsavedDraftChanges
		{
			get
			{
				return (coreEditModel != null && originalCoreEditModel != null && coreEditModel != originalCoreEditModel) ||
					(invoiceEditModel != null && originalInvoiceEditModel != null && invoiceEditModel != originalInvoiceEditModel) ||
					(guaranteeEditModel != null && originalGuaranteeEditModel != null && guaranteeEditModel != originalGuaranteeEditModel);
			}
		}

		/// <summary>
		/// A new, never-stored entity can be saved without edits. An existing entity needs at least
		/// one draft change.
		/// </summary>
		private bool canSave
		{
			get
			{
				return !isSaving &&
					LegalEntity != null &&
					coreEditModel != null &&
					invoiceEditModel != null &&
					(hasUnsavedDraftChanges || isNewUnsavedModel);
			}
		}

		/// <summary>
		/// Subflows need a stored entity (Id &gt; 0) and no pending draft changes. They work on
		/// LegalEntity directly and would not see unsaved edits.
		/// </summary>
		private bool canOpenSubflows
		{
			get
			{
				return !isSaving && !hasUnsavedDraftChanges && LegalEntity?.Id is > 0;
			}
		}

		/// <summary>
		/// Indexes 2 and 4 are the shipment and payment tabs in buildTabPages. Reordering the tabs
		/// requires changing these numbers.
		/// </summary>
		private bool isSubflowTabActive
		{
			get
			{
				return ActiveTabIndex is 2 or 4;
			}
		}

		private string sweetAlertTargetSelector
		{
			get
			{
				return "#" + sweetAlertTargetElementId;
			}
		}

		/// <summary>
		/// Bound to the first file picker. The setter normalizes the selected value and ignores
		/// writes while no invoice model is loaded.
		/// </summary>
		private string Attachment01FileOid
		{
			get
			{
				return invoiceEditModel?.EMailAttachment01FileOid;
			}
			set
			{
				if (invoiceEditModel != null)
				{
					invoiceEditModel.EMailAttachment01FileOid = normalizeFileOid(value);
				}
			}
		}

		private string Attachment02FileOid
		{
			get
			{
				return invoiceEditModel?.EMailAttachment02FileOid;
			}
			set
			{
				if (invoiceEditModel != null)
				{
					invoiceEditModel.EMailAttachment02FileOid = normalizeFileOid(value);
				}
			}
		}

		/// <summary>
		/// The getter wraps the stored page id in a new UrlEnterResult on each read. The setter
		/// keeps only its Url.
		/// </summary>
		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult AgbPageUrl
		{
			get
			{
				return createUrlResult(invoiceEditModel?.AgbPageOid);
			}
			set
			{
				setInvoiceUrl(value, url => invoiceEditModel.AgbPageOid = url);
			}
		}

		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult RevocationPageUrl
		{
			get
			{
				return createUrlResult(invoiceEditModel?.RevocationPageOid);
			}
			set
			{
				setInvoiceUrl(value, url => invoiceEditModel.RevocationPageOid = url);
			}
		}

		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult ShipmentCostsPageUrl
		{
			get
			{
				return createUrlResult(invoiceEditModel?.ShipmentCostsPageOid);
			}
			set
			{
				setInvoiceUrl(value, url => invoiceEditModel.ShipmentCostsPageOid = url);
			}
		}

		private NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult PrivacyPageUrl
		{
			get
			{
				return createUrlResult(invoiceEditModel?.PrivacyPageOid);
			}
			set
			{
				setInvoiceUrl(value, url => invoiceEditModel.PrivacyPageOid = url);
			}
		}

		/// <summary>
		/// Loading happens once, here rather than in OnInitialized, so the parameters are already
		/// set. Any failure is captured instead of thrown.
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
				loadLegalEntity();
				// Runs only if loading succeeded; the setter clamps the incoming index.
				ActiveTabIndex = InitialActiveTabIndex;
			}
			catch (Exception exception)
			{
				loadException = exception;
			}
		}

		/// <summary>
		/// Also called after each save. Recreating the models from the stored entity resets the
		/// baselines, so hasUnsavedDraftChanges becomes false.
		/// </summary>
		private void loadLegalEntity()
		{
			if (LegalEntity == null)
			{
				throw new InvalidOperationException("Es wurde kein Mandant übergeben.");
			}

			coreEditModel = coordinator.CreateCoreEditModel(LegalEntity);
			// `with { }` makes a separate copy, so later edits to coreEditModel do not change the
			// baseline.
			originalCoreEditModel = coreEditModel with { };

			invoiceEditModel = coordinator.CreateInvoiceEditModel(LegalEntity);
			originalInvoiceEditModel = invoiceEditModel with { };

			guaranteeEditModel = coordinator.CreateGuaranteeEditModel(LegalEntity);
			originalGuaranteeEditModel = guaranteeEditModel with { };
		}

		/// <summary>
		/// The order of steps matters. The models are applied and stored first, and hasSavedChanges
		/// is set before ValidateAll. If validation then fails, closing still reports the stored
		/// changes, but IsNewModel and the baselines are left as they were.
		/// </summary>
		private async Task SaveAsync()
		{
			if (LegalEntity == null ||
				coreEditModel == null ||
				invoiceEditModel == null ||
				guaranteeEditModel == null)
			{
				return;
			}

			try
			{
				// Disables the OK button and makes canSave and canOpenSubflows false during the
				// save.
				isSaving = true;
				coordinator.ApplyCoreEditModel(LegalEntity, coreEditModel);
				coordinator.ApplyInvoiceEditModel(LegalEntity, invoiceEditModel);
				coordinator.ApplyGuaranteeEditModel(LegalEntity, guaranteeEditModel);

				coordinator.Store(LegalEntity);
				hasSavedChanges = true;
				coordinator.ValidateAll();
				IsNewModel = false;
				// Rebuilds the drafts and baselines from the stored entity, so the footer hint
				// disappears and subflows can open.
				loadLegalEntity();

				Toast.ShowSuccess("Der Mandant wurde gespeichert.");
			}
			catch (ValidationException validationException)
			{
				// Validation errors appear as a warning inside this popup; any other exception
				// goes to the host's exception notification.
				await ShowValidationMessageAsync(validationException);
			}
			catch (Exception exception)
			{
				MainHost.Instance.NotifyAboutException(exception);
			}
			finally
			{
				isSaving = false;
			}

			// Re-renders after both success and failure, so the button state and footer reflect
			// the cleared isSaving.
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// The alert is anchored to the root div of this popup through sweetAlertTargetSelector.
		/// </summary>
		private async Task ShowValidationMessageAsync(ValidationException exception)
		{
			await MessageBoxComponentHelper.ShowMessageBox(
				Modal,
				Swal,
				new MessageBoxComponentInformation
				{
					Caption = "Mandant speichern",
					Text = exception.Message,
					Buttons = MessageBoxButtons.OK,
					Icon = MessageBoxIcon.Warning,
					DefaultButton = MessageBoxDefaultButton.Button1,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = sweetAlertTargetSelector
				});
		}

		/// <summary>
		/// keepOpenForSubflow is computed before saving. Example: a new entity with Id 0 on tab 2
		/// has canSave true and canOpenSubflows false. The popup saves but stays open so the
		/// shipment tab can be used.
		/// </summary>
		private async Task SaveAndCloseAsync()
		{
			bool keepOpenForSubflow = canSave && isSubflowTabActive && !canOpenSubflows;

			if (canSave)
			{
				await SaveAsync();
			}

			// The popup closes only when nothing is pending. A failed save that leaves drafts
			// changed, or a new entity that is still unsaved, keeps it open.
			if (!keepOpenForSubflow && !isSaving && !hasUnsavedDraftChanges && !isNewUnsavedModel)
			{
				await CloseAsync();
			}
		}

		/// <summary>
		/// Passed to the embedded subflow components. Their saves make closing report Ok even
		/// without core changes.
		/// </summary>
		private async Task OnSubflowSavedChangesAsync()
		{
			hasSavedChanges = true;
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// The flag is set first so the Closed event or disposal that follows the close does not
		/// call this again. Cancel discards the drafts, because only SaveAsync applies them to the
		/// entity.
		/// </summary>
		private async Task CloseAsync()
		{
			didOkOrCancel = true;

			if (hasSavedChanges)
			{
				await BlazoredModal.CloseAsync(
					ModalResult.Ok(new ShopLegalEntityComponentResult
					{
						SavedChanges = true
					}));
			}
			else
			{
				await BlazoredModal.SafeCancelAsync();
			}
		}

		/// <summary>
		/// Handles the popup's own close button, routing it through the same result logic as the
		/// footer buttons.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await CloseAsync();
			}
		}

		/// <summary>
		/// If the component is removed without a close, the modal instance still receives a result.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await CloseAsync();
			}
		}

		private static NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult createUrlResult(string url)
		{
			return new NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult
			{
				Url = url
			};
		}

		/// <summary>
		/// Guards the setters, whose lambdas write to invoiceEditModel directly.
		/// </summary>
		private void setInvoiceUrl(NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult value, Action<string> setter)
		{
			if (invoiceEditModel == null)
			{
				return;
			}

			setter(value?.Url);
		}

		/// <summary>
		/// Blank input becomes null, so an empty picker clears the attachment. A value that
		/// WebHelper recognizes as a file id is rebuilt from its extracted object name. Any other
		/// value is treated as a raw object name and turned into a file id.
		/// </summary>
		private static string normalizeFileOid(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				return null;
			}

			if (NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.DetectObjectType(value, out string objectName) == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File)
			{
				return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(objectName, NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File);
			}

			return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(value, NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File);
		}

		/// <summary>
		/// Outside clicks do not close the popup, so edits are not lost by accident. Sizes use CSS
		/// min() to stay within 90% of the viewport.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<ShopRalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", true);
			builder.AddComponentParameter(6, "MinWidth", "min(90vw, 560px)");
			builder.AddComponentParameter(7, "MinHeight", "min(90vh, 560px)");
			builder.AddComponentParameter(8, "MaxWidth", "90vw");
			builder.AddComponentParameter(9, "MaxHeight", "90vh");
			builder.AddComponentParameter(10, "Width", "min(90vw, 1120px)");
			builder.AddComponentParameter(11, "Height", "min(90vh, 760px)");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			// Header, body and footer are delegated to render fragments, which re-read
			// popupCaption and the component state on each render.
			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => headerBuilder => headerBuilder.AddContent(0, popupCaption)));
			builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildBody));
			builder.AddAttribute(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
			builder.CloseComponent();
		}

		/// <summary>
		/// The div carries the SweetAlert target id, so validation alerts open inside this popup.
		/// </summary>
		private void buildBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", sweetAlertTargetElementId);
			builder.AddAttribute(2, "class", "zp-shop-legal-entity-root");
			builder.OpenComponent<ShopLimitedInfoBar>(3);
			builder.AddAttribute(4, "ChildContent", (RenderFragment)buildBodyContent);
			builder.CloseComponent();
			builder.CloseElement();
		}

		/// <summary>
		/// There are three states: a load error with message and details, a placeholder while a
		/// model is missing, or the tab control.
		/// </summary>
		private void buildBodyContent(RenderTreeBuilder builder)
		{
			if (loadException != null)
			{
				builder.OpenComponent<WizardFinishedErrorState>(0);
				builder.AddComponentParameter(1, "Title", "Mandant konnte nicht geladen werden");
				builder.AddComponentParameter(2, "Message", LoggerExtensions.GetMessageIntelligent(loadException));
				builder.AddComponentParameter(3, "Details", loadException.ToString());
				builder.CloseComponent();
				return;
			}

			if (coreEditModel == null || invoiceEditModel == null || guaranteeEditModel == null)
			{
				builder.AddMarkupContent(4, "<div class=\"zp-shop-legal-entity-empty\"><span>Mandant laden</span></div>");
				return;
			}

			builder.OpenComponent<DxTabs>(5);
			builder.AddComponentParameter(6, "CssClass", "zp-shop-legal-entity-tabs");
			// OnDemand lets DevExpress render a tab's content when the tab is opened rather than
			// all tabs up front.
			builder.AddComponentParameter(7, "RenderMode", DxTabsRenderMode.OnDemand);
			builder.AddComponentParameter(8, "TabsPosition", TabsPosition.Left);
			builder.AddComponentParameter(9, "ActiveTabIndex", ActiveTabIndex);
			// Tab changes go through the ActiveTabIndex setter and its clamp.
			builder.AddComponentParameter(10, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => { ActiveTabIndex = value; }));
			builder.AddAttribute(11, "ChildContent", (RenderFragment)buildTabPages);
			builder.CloseComponent();
		}

		/// <summary>
		/// The tab order fixes the indexes used by isSubflowTabActive and the clamp: 0 core, 1
		/// invoice, 2 shipment, 3 guarantee, 4 payment.
		/// </summary>
		private void buildTabPages(RenderTreeBuilder builder)
		{
			builder.OpenRegion(0);
			buildTabPage(builder, "Stammdaten", buildCoreTab);
			builder.CloseRegion();

			builder.OpenRegion(1);
			buildTabPage(builder, "Weitere Angaben", buildInvoiceTab);
			builder.CloseRegion();

			builder.OpenRegion(2);
			buildTabPage(builder, "Versandarten", tabBuilder => buildSubflowTab<ShopShipmentCostSetsComponent>(
				tabBuilder,
				"Bitte speichern Sie den Mandanten, bevor Sie die Versandarten bearbeiten."));
			builder.CloseRegion();

			builder.OpenRegion(3);
			buildTabPage(builder, "Gewährleistung", buildGuaranteeTab);
			builder.CloseRegion();

			builder.OpenRegion(4);
			buildTabPage(builder, "Zahlungsarten", tabBuilder => buildSubflowTab<ShopPaymentMethodsComponent>(
				tabBuilder,
				"Bitte speichern Sie den Mandanten, bevor Sie die Zahlungsarten bearbeiten."));
			builder.CloseRegion();
		}

		private static void buildTabPage(RenderTreeBuilder builder, string text, RenderFragment content)
		{
			builder.OpenComponent<DxTabPage>(0);
			builder.AddComponentParameter(1, "Text", text);
			builder.AddAttribute(2, "ChildContent", content);
			builder.CloseComponent();
		}

		/// <summary>
		/// Every text field binds straight to coreEditModel. A change therefore shows up at once as
		/// a difference from originalCoreEditModel.
		/// </summary>
		private void buildCoreTab(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-legal-entity-pane");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-shop-legal-entity-grid");

			builder.OpenRegion(4);
			buildTextField(builder, "Name", coreEditModel.Name, value => coreEditModel.Name = value, () => coreEditModel.Name);
			builder.CloseRegion();

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "zp-form-control");
			builder.OpenComponent<DxComboBox<string, string>>(7);
			builder.AddComponentParameter(8, "Data", languageCodeOptions);
			// Users may type a code that is not in languageCodeOptions.
			builder.AddComponentParameter(9, "AllowUserInput", true);
			builder.AddComponentParameter(10, "CssClass", "w-100");
			builder.AddComponentParameter(11, "Value", coreEditModel.LanguageCode);
			builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { coreEditModel.LanguageCode = value; }));
			builder.AddComponentParameter(13, "ValueExpression", (Expression<Func<string>>)(() => coreEditModel.LanguageCode));
			builder.CloseComponent();
			builder.OpenElement(14, "label");
			builder.AddContent(15, "Sprache");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenRegion(16);
			buildTextField(builder, "Währung", coreEditModel.CurrencyCode, value => coreEditModel.CurrencyCode = value, () => coreEditModel.CurrencyCode);
			builder.CloseRegion();

			builder.OpenRegion(17);
			buildTextField(builder, "Dezimaltrennzeichen", coreEditModel.DecimalSeparator, value => coreEditModel.DecimalSeparator = value, () => coreEditModel.DecimalSeparator);
			builder.CloseRegion();

			builder.OpenRegion(18);
			buildTextField(builder, "Tausendertrennzeichen", coreEditModel.ThousandsSeparator, value => coreEditModel.ThousandsSeparator = value, () => coreEditModel.ThousandsSeparator);
			builder.CloseRegion();

			builder.OpenRegion(19);
			buildTextField(builder, "MwSt.-Sätze in %", coreEditModel.VatFactorsPercentText, value => coreEditModel.VatFactorsPercentText = value, () => coreEditModel.VatFactorsPercentText);
			builder.CloseRegion();

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// OnInput writes to the model on each keystroke, so the unsaved-changes hint updates while
		/// typing. The expression identifies the bound field to the text box.
		/// </summary>
		private void buildTextField(
			RenderTreeBuilder builder,
			string label,
			string value,
			Action<string> setter,
			Expression<Func<string>> expression)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-form-control");
			builder.OpenComponent<DxTextBox>(2);
			builder.AddComponentParameter(3, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(4, "CssClass", "w-100");
			builder.AddComponentParameter(5, "Text", value);
			builder.AddComponentParameter(6, "TextChanged", EventCallback.Factory.Create<string>(this, setter));
			builder.AddComponentParameter(7, "TextExpression", expression);
			builder.CloseComponent();
			builder.OpenElement(8, "label");
			builder.AddContent(9, label);
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The three legal pages use the required URL settings, and only the privacy page may be
		/// left without a link.
		/// </summary>
		private void buildInvoiceTab(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-legal-entity-pane");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-shop-legal-entity-grid");

			builder.OpenRegion(4);
			buildFileField(builder, "Anlage 1", Attachment01FileOid, value => Attachment01FileOid = value);
			builder.CloseRegion();

			builder.OpenRegion(5);
			buildFileField(builder, "Anlage 2", Attachment02FileOid, value => Attachment02FileOid = value);
			builder.CloseRegion();

			builder.OpenRegion(6);
			buildPageUrlField(builder, "AGB-Seite", requiredPageUrlInformation, "AGB-Seite auswählen", AgbPageUrl, value => AgbPageUrl = value);
			builder.CloseRegion();

			builder.OpenRegion(7);
			buildPageUrlField(builder, "Widerrufs-Seite", requiredPageUrlInformation, "Widerrufs-Seite auswählen", RevocationPageUrl, value => RevocationPageUrl = value);
			builder.CloseRegion();

			builder.OpenRegion(8);
			buildPageUrlField(builder, "Versandkosten-Seite", requiredPageUrlInformation, "Versandkosten-Seite auswählen", ShipmentCostsPageUrl, value => ShipmentCostsPageUrl = value);
			builder.CloseRegion();

			builder.OpenRegion(9);
			buildPageUrlField(builder, "Datenschutz-Seite", optionalPageUrlInformation, "Datenschutz-Seite auswählen", PrivacyPageUrl, value => PrivacyPageUrl = value);
			builder.CloseRegion();

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// Limits selection to PDF, Word and text files. The setter passes through the Attachment
		/// properties, which normalize the id.
		/// </summary>
		private void buildFileField(RenderTreeBuilder builder, string label, string value, Action<string> setter)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-legal-entity-stacked-field");
			builder.OpenElement(2, "label");
			builder.AddContent(3, label);
			builder.CloseElement();
			builder.OpenComponent<FileSelectComponent>(4);
			builder.AddComponentParameter(5, "AllowedFileTypes", "*.pdf;*.doc;*.docx;*.txt");
			builder.AddComponentParameter(6, "FileObjectId", value);
			builder.AddComponentParameter(7, "FileObjectIdChanged", EventCallback.Factory.Create<string>(this, setter));
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void buildPageUrlField(
			RenderTreeBuilder builder,
			string label,
			NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterInformation information,
			string placeholderText,
			NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult value,
			Action<NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult> setter)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-legal-entity-stacked-field");
			builder.OpenElement(2, "label");
			builder.AddContent(3, label);
			builder.CloseElement();
			builder.OpenComponent<UrlEnterComponent>(4);
			builder.AddComponentParameter(5, "Information", information);
			builder.AddComponentParameter(6, "PlaceholderText", placeholderText);
			builder.AddComponentParameter(7, "Value", value);
			builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create(this, setter));
			builder.CloseComponent();
			builder.CloseElement();
		}

		/// <summary>
		/// The subflow component receives LegalEntity only once canOpenSubflows holds; otherwise
		/// the text asks the user to save first. Keying on the Id gives a fresh component instance
		/// when a different entity Id is shown.
		/// </summary>
		private void buildSubflowTab<TComponent>(RenderTreeBuilder builder, string placeholderText)
			where TComponent : IComponent
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-legal-entity-pane zp-shop-legal-entity-subflow-pane");

			if (canOpenSubflows)
			{
				builder.OpenComponent<TComponent>(2);
				builder.AddComponentParameter(3, "LegalEntity", LegalEntity);
				builder.AddComponentParameter(4, "Embedded", true);
				builder.AddComponentParameter(5, "OnSavedChanges", EventCallback.Factory.Create(this, OnSubflowSavedChangesAsync));
				builder.SetKey(LegalEntity?.Id);
				builder.CloseComponent();
			}
			else
			{
				builder.OpenElement(6, "div");
				builder.AddAttribute(7, "class", "zp-shop-legal-entity-subflow-placeholder");
				builder.OpenElement(8, "span");
				builder.AddContent(9, placeholderText);
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
		}

		/// <summary>
		/// Passes the current draft language code, so language edits on the core tab reach this tab
		/// before saving. The Changed callback re-renders this popup after the child mutates
		/// guaranteeEditModel, updating the footer hint and canSave.
		/// </summary>
		private void buildGuaranteeTab(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-legal-entity-pane zp-scrollbar");
			builder.AddAttribute(2, "data-testid", "zp-shop-tenant-guarantee");
			builder.OpenComponent<ShopGuaranteeSettingsComponent>(3);
			builder.AddComponentParameter(4, "Model", guaranteeEditModel);
			builder.AddComponentParameter(5, "LanguageCode", coreEditModel.LanguageCode);
			builder.AddComponentParameter(6, "Changed", EventCallback.Factory.Create(this, () => InvokeAsync(StateHasChanged)));
			builder.CloseComponent();
			builder.CloseElement();
		}

		/// <summary>
		/// The empty div keeps justify-content-between pushing the buttons to the right when no
		/// hint is shown.
		/// </summary>
		private void buildFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex w-100 justify-content-between gap-2");

			if (hasUnsavedDraftChanges)
			{
				builder.AddMarkupContent(2, "<div class=\"form-text align-self-center\">Änderungen sind noch nicht gespeichert.</div>");
			}
			else
			{
				builder.AddMarkupContent(3, "<div></div>");
			}

			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "d-flex gap-2");

			builder.OpenElement(6, "button");
			builder.AddAttribute(7, "type", "button");
			builder.AddAttribute(8, "class", "btn btn-primary");
			builder.AddAttribute(9, "disabled", isSaving);
			// OK saves when allowed and then closes if nothing remains pending. It is disabled
			// while a save runs.
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SaveAndCloseAsync));
			builder.AddContent(11, "OK");
			builder.CloseElement();

			builder.OpenElement(12, "button");
			builder.AddAttribute(13, "type", "button");
			builder.AddAttribute(14, "class", "btn btn-secondary");
			// Cancel closes without applying drafts, but still reports Ok when an earlier save or
			// a subflow stored changes.
			builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CloseAsync));
			builder.AddContent(16, "Abbrechen");
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}

	}
}
