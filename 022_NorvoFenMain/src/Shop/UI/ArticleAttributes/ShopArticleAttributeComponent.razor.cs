/*
 * Shows a modal popup that edits one shop article attribute belonging to an attribute set. On the
 * first parameter pass it asks a coordinator to build an edit model from the attribute and keeps a
 * clone of it as the baseline for change detection. The form controls write straight into the edit
 * model, and the fields shown depend on the chosen attribute type. OK validates the edit model,
 * copies it back into the attribute and stores it in the set, then closes the modal with an Ok
 * result that carries SavedChanges. Cancel, closing the popup and disposal all end in CloseAsync;
 * the popup-closed handler and disposal call it only if no button has already done so.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

public sealed class ShopArticleAttributeComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Cascaded by the Blazored modal host. CloseAsync calls it directly, so the component must be
	/// shown inside a Blazored modal.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	/// <summary>
	/// The set the attribute is stored into on save. If it is null, loading fails and the form is
	/// replaced by the error state.
	/// </summary>
	[Parameter]
	public ShopArticleAttributeSetModel AttributeSet { get; set; }

	/// <summary>
	/// The attribute being edited. On save it is updated in place from the edit model.
	/// </summary>
	[Parameter]
	public ShopArticleAttributeModel Attribute { get; set; }

	/// <summary>
	/// When true, OK is allowed even if nothing was changed. A successful save sets it back to
	/// false.
	/// </summary>
	[Parameter]
	public bool IsNewModel { get; set; }

	[Parameter]
	public string Caption { get; set; }

	/// <summary>
	/// Any failure while building the edit model is kept here, and the body then shows an error
	/// state instead of the form.
	/// </summary>
	private Exception loadException;
	/// <summary>
	/// Set by CloseAsync so that the popup-closed handler and DisposeAsync do not close the modal a
	/// second time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Ensures the edit model is built only once. Later parameter passes from the parent would
	/// otherwise replace the user's unsaved edits.
	/// </summary>
	private bool initialized;
	/// <summary>
	/// Decides whether closing reports Ok with SavedChanges or cancels the modal.
	/// </summary>
	private bool hasSavedChanges;
	private bool isSaving;

	/// <summary>
	/// editModel is bound to the controls. originalEditModel is a separate snapshot of the last
	/// loaded or saved state and is compared against editModel.
	/// </summary>
	private ShopArticleAttributeEditModel editModel;
	private ShopArticleAttributeEditModel originalEditModel;

	/// <summary>
	/// Throws on every access when no shop context exists. Inside OnParametersSet this exception
	/// ends up in loadException.
	/// </summary>
	private ShopContext shopContext =>
		MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	/// <summary>
	/// A new coordinator is created on every access, so nothing is carried over between its calls.
	/// </summary>
	private ShopArticleAttributeSetsEditCoordinator coordinator =>
		new(shopContext);

	private string popupCaption =>
		Caption
			?? (IsNewModel ? "Attribut anlegen" : "Attribut bearbeiten");

	/// <summary>
	/// Evaluates to false while there is no edit model, because the lifted comparison null &gt; 1
	/// is false. The selector also stays hidden when the simple online shop setting is active.
	/// </summary>
	private bool showLegalEntitySelector =>
		editModel?.LegalEntities.Count > 1
		&& !new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop;

	/// <summary>
	/// Reads and writes the name through the edit model's own methods. It yields an empty string
	/// and ignores writes while no edit model exists.
	/// </summary>
	private string selectedName
	{
		get => editModel?.SelectedName() ?? string.Empty;
		set
		{
			if (editModel == null)
			{
				return;
			}

			editModel.SetSelectedName(value);
		}
	}

	/// <summary>
	/// Works like selectedName, but for the select-list value text.
	/// </summary>
	private string selectedSelectListValues
	{
		get => editModel?.SelectedSelectListValues() ?? string.Empty;
		set
		{
			if (editModel == null)
			{
				return;
			}

			editModel.SetSelectedSelectListValues(value);
		}
	}

	/// <summary>
	/// True only when both models exist and at least one compared field differs; see
	/// attributeEditModelsEqual for which fields count.
	/// </summary>
	private bool hasUnsavedDraftChanges =>
		editModel != null
		&& originalEditModel != null
		&& !attributeEditModelsEqual(editModel, originalEditModel);

	/// <summary>
	/// Validation signals failure by throwing, so any exception makes this false. It is
	/// re-evaluated on every footer render. A new attribute can be saved unchanged, while an
	/// existing one needs at least one change.
	/// </summary>
	private bool canSave
	{
		get
		{
			if (editModel == null)
			{
				return false;
			}

			try
			{
				coordinator.ValidateAttribute(editModel);
				return IsNewModel || hasUnsavedDraftChanges;
			}
			catch
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Each option uses the enum's description, or its name when there is none. Distinct collapses
	/// enum members that share the same underlying value into one entry.
	/// </summary>
	private IReadOnlyList<AttributeTypeOption> attributeTypeOptions =>
		Enum.GetValues<ShopArticleAttribute>().Distinct()
		.Select(type => new AttributeTypeOption(type.GetEnumDescription(false) ?? type.ToString(), type))
		.ToArray();

	/// <summary>
	/// Yields an empty array while there is no edit model.
	/// </summary>
	private IReadOnlyList<LegalEntityOption> legalEntityOptions =>
		editModel?.LegalEntities
			.Select(entity => new LegalEntityOption(entity.SelectedLegalEntityText(), entity.Id))
			.ToArray()
		?? [];

	/// <summary>
	/// The combo boxes bind through the strings "Name" and "Value", so these property names must
	/// stay as they are.
	/// </summary>
	private sealed record AttributeTypeOption(string Name, ShopArticleAttribute Value);

	private sealed record LegalEntityOption(string Name, int? Value);

	/// <summary>
	/// On the first call only, checks the required parameters and builds the edit model. Any
	/// exception is stored rather than thrown, so the popup still renders and shows it.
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
			if (AttributeSet == null)
			{
				throw new InvalidOperationException("Es wurde kein Attributsatz übergeben.");
			}

			if (Attribute == null)
			{
				throw new InvalidOperationException("Es wurde kein Attribut übergeben.");
			}

			editModel = coordinator.CreateAttributeEditModel(Attribute);
			// The clone gives the baseline its own collections, so edits to editModel's lists and
			// dictionaries cannot change it.
			originalEditModel = clone(editModel);
		}
		catch (Exception ex)
		{
			loadException = ex;
		}
	}

	/// <summary>
	/// The popup is always visible and its lifetime is tied to the modal. Clicking outside does not
	/// close it. The templates ignore the element info and delegate to the render methods below.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "520px");
		builder.AddComponentParameter(7, "MinHeight", "520px");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "620px");
		builder.AddComponentParameter(11, "Height", "620px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
		// Raised when the popup itself closes, for example through the header close button. This
		// routes that close through the same path as the Cancel button.
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderHeader));
		builder.AddComponentParameter(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddComponentParameter(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	private void renderHeader(RenderTreeBuilder builder)
	{
		builder.AddContent(0, popupCaption);
	}

	/// <summary>
	/// Checks in a fixed order: a load error first, then the placeholder when no edit model exists,
	/// then the form.
	/// </summary>
	private void renderBody(RenderTreeBuilder builder)
	{
		if (loadException != null)
		{
			builder.OpenComponent<WizardFinishedErrorState>(0);
			builder.AddComponentParameter(1, "Title", "Attribut konnte nicht geladen werden");
			builder.AddComponentParameter(2, "Message", loadException.GetMessageIntelligent());
			builder.AddComponentParameter(3, "Details", loadException.ToString());
			builder.CloseComponent();
			return;
		}

		if (editModel == null)
		{
			builder.AddMarkupContent(4, "<div class=\"zp-shop-attribute-empty\"><span>Attribut laden</span></div>");
			return;
		}

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "zp-shop-attribute-form");

		// Switching the mandant only changes SelectedLegalEntityId. The list of legal entities
		// stays as it is.
		if (showLegalEntitySelector)
		{
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxComboBox<LegalEntityOption, int?>>(9);
			builder.AddComponentParameter(10, "Data", (IEnumerable<LegalEntityOption>)legalEntityOptions);
			builder.AddComponentParameter(11, "TextFieldName", "Name");
			builder.AddComponentParameter(12, "ValueFieldName", "Value");
			builder.AddComponentParameter(13, "AllowUserInput", false);
			builder.AddComponentParameter(14, "CssClass", "w-100");
			builder.AddComponentParameter(15, "Value", editModel.SelectedLegalEntityId);
			builder.AddComponentParameter(16, "ValueChanged",
				EventCallback.Factory.Create<int?>(this, value => { editModel.SelectedLegalEntityId = value; }));
			builder.AddComponentParameter(17, "ValueExpression", (Expression<Func<int?>>)(() => editModel.SelectedLegalEntityId));
			builder.CloseComponent();
			builder.AddMarkupContent(18, "<label>Mandant</label>");
			builder.CloseElement();
		}

		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "zp-form-control pb-3");
		builder.OpenComponent<DxTextBox>(21);
		builder.AddComponentParameter(22, "BindValueMode", BindValueMode.OnInput);
		builder.AddComponentParameter(23, "CssClass", "w-100");
		builder.AddComponentParameter(24, "Text", selectedName);
		builder.AddComponentParameter(25, "TextChanged",
			EventCallback.Factory.Create<string>(this, value => { selectedName = value; }));
		builder.AddComponentParameter(26, "TextExpression", (Expression<Func<string>>)(() => selectedName));
		builder.CloseComponent();
		builder.AddMarkupContent(27, "<label>Name</label>");
		builder.CloseElement();

		builder.OpenElement(28, "div");
		builder.AddAttribute(29, "class", "zp-form-control pb-3");
		builder.OpenComponent<DxComboBox<AttributeTypeOption, ShopArticleAttribute>>(30);
		builder.AddComponentParameter(31, "Data", (IEnumerable<AttributeTypeOption>)attributeTypeOptions);
		builder.AddComponentParameter(32, "TextFieldName", "Name");
		builder.AddComponentParameter(33, "ValueFieldName", "Value");
		builder.AddComponentParameter(34, "AllowUserInput", false);
		builder.AddComponentParameter(35, "CssClass", "w-100");
		builder.AddComponentParameter(36, "Value", editModel.Type);
		builder.AddComponentParameter(37, "ValueChanged",
			EventCallback.Factory.Create<ShopArticleAttribute>(this, value => { editModel.Type = value; }));
		builder.AddComponentParameter(38, "ValueExpression", (Expression<Func<ShopArticleAttribute>>)(() => editModel.Type));
		builder.CloseComponent();
		builder.AddMarkupContent(39, "<label>Typ</label>");
		builder.CloseElement();

		// Only the fields for the current type are shown. Fields of other types keep their values
		// in the edit model and are still compared. For example, switching to Numeric, changing
		// Minimum and switching back still counts as an unsaved change.
		if (editModel.Type == ShopArticleAttribute.TextMultiLine)
		{
			builder.OpenElement(40, "div");
			builder.AddAttribute(41, "class", "zp-form-control pb-3");
			// The row count can be chosen only between 2 and 20.
			builder.OpenComponent<DxSpinEdit<int>>(42);
			builder.AddComponentParameter(43, "MinValue", 2);
			builder.AddComponentParameter(44, "MaxValue", 20);
			builder.AddComponentParameter(45, "DisplayFormat", "N0");
			builder.AddComponentParameter(46, "CssClass", "w-100");
			builder.AddComponentParameter(47, "Value", editModel.TextMultiLineRowCount);
			builder.AddComponentParameter(48, "ValueChanged",
				EventCallback.Factory.Create<int>(this, value => { editModel.TextMultiLineRowCount = value; }));
			builder.AddComponentParameter(49, "ValueExpression", (Expression<Func<int>>)(() => editModel.TextMultiLineRowCount));
			builder.CloseComponent();
			builder.AddMarkupContent(50, "<label>Zeilen</label>");
			builder.CloseElement();
		}
		else if (editModel.Type == ShopArticleAttribute.Numeric)
		{
			builder.OpenElement(51, "div");
			builder.AddAttribute(52, "class", "zp-shop-attribute-grid");

			builder.OpenElement(53, "div");
			builder.AddAttribute(54, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxSpinEdit<decimal>>(55);
			builder.AddComponentParameter(56, "CssClass", "w-100");
			builder.AddComponentParameter(57, "Value", editModel.NumericMinValue);
			builder.AddComponentParameter(58, "ValueChanged",
				EventCallback.Factory.Create<decimal>(this, value => { editModel.NumericMinValue = value; }));
			builder.AddComponentParameter(59, "ValueExpression", (Expression<Func<decimal>>)(() => editModel.NumericMinValue));
			builder.CloseComponent();
			builder.AddMarkupContent(60, "<label>Minimum</label>");
			builder.CloseElement();

			builder.OpenElement(61, "div");
			builder.AddAttribute(62, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxSpinEdit<decimal>>(63);
			builder.AddComponentParameter(64, "CssClass", "w-100");
			builder.AddComponentParameter(65, "Value", editModel.NumericMaxValue);
			builder.AddComponentParameter(66, "ValueChanged",
				EventCallback.Factory.Create<decimal>(this, value => { editModel.NumericMaxValue = value; }));
			builder.AddComponentParameter(67, "ValueExpression", (Expression<Func<decimal>>)(() => editModel.NumericMaxValue));
			builder.CloseComponent();
			builder.AddMarkupContent(68, "<label>Maximum</label>");
			builder.CloseElement();

			builder.CloseElement();

			builder.OpenElement(69, "div");
			builder.AddAttribute(70, "class", "zp-shop-attribute-check");
			builder.OpenComponent<DxCheckBox<bool>>(71);
			builder.AddComponentParameter(72, "CheckType", CheckType.Switch);
			builder.AddComponentParameter(73, "Checked", editModel.NumericAllowFloat);
			builder.AddComponentParameter(74, "CheckedChanged",
				EventCallback.Factory.Create<bool>(this, value => { editModel.NumericAllowFloat = value; }));
			builder.AddComponentParameter(75, "CheckedExpression", (Expression<Func<bool>>)(() => editModel.NumericAllowFloat));
			builder.AddComponentParameter(76, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Fließkommazahlen erlauben")));
			builder.CloseComponent();
			builder.CloseElement();
		}
		else if (editModel.Type == ShopArticleAttribute.SelectList)
		{
			builder.OpenElement(77, "div");
			builder.AddAttribute(78, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxMemo>(79);
			builder.AddComponentParameter(80, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(81, "Rows", 5);
			builder.AddComponentParameter(82, "CssClass", "w-100");
			builder.AddComponentParameter(83, "Text", selectedSelectListValues);
			builder.AddComponentParameter(84, "TextChanged",
				EventCallback.Factory.Create<string>(this, value => { selectedSelectListValues = value; }));
			builder.AddComponentParameter(85, "TextExpression", (Expression<Func<string>>)(() => selectedSelectListValues));
			builder.CloseComponent();
			builder.AddMarkupContent(86, "<label>Listenwerte</label>");
			builder.CloseElement();

			// This note only tells the user which separator to use. The entered text is passed
			// unchanged to the edit model's setter.
			builder.AddMarkupContent(87, "<div class=\"form-text pb-3\">Werte mit Strichpunkt trennen.</div>");

			builder.OpenElement(88, "div");
			builder.AddAttribute(89, "class", "zp-shop-attribute-check pb-3");
			builder.OpenComponent<DxCheckBox<bool>>(90);
			builder.AddComponentParameter(91, "CheckType", CheckType.Switch);
			builder.AddComponentParameter(92, "Checked", editModel.SelectAllowOwnValues);
			builder.AddComponentParameter(93, "CheckedChanged",
				EventCallback.Factory.Create<bool>(this, value => { editModel.SelectAllowOwnValues = value; }));
			builder.AddComponentParameter(94, "CheckedExpression", (Expression<Func<bool>>)(() => editModel.SelectAllowOwnValues));
			builder.AddComponentParameter(95, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Eigene Werte erlauben")));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(96, "div");
			builder.AddAttribute(97, "class", "zp-shop-attribute-check");
			builder.OpenComponent<DxCheckBox<bool>>(98);
			builder.AddComponentParameter(99, "CheckType", CheckType.Switch);
			builder.AddComponentParameter(100, "Checked", editModel.SelectShowEmpty);
			builder.AddComponentParameter(101, "CheckedChanged",
				EventCallback.Factory.Create<bool>(this, value => { editModel.SelectShowEmpty = value; }));
			builder.AddComponentParameter(102, "CheckedExpression", (Expression<Func<bool>>)(() => editModel.SelectShowEmpty));
			builder.AddComponentParameter(103, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Leere Auswahl ermöglichen")));
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// OK is disabled while a save is in progress or while canSave is false. Cancel is always
	/// enabled.
	/// </summary>
	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex w-100 justify-content-end gap-2");

		builder.OpenElement(2, "button");
		builder.AddAttribute(3, "type", "button");
		builder.AddAttribute(4, "class", "btn btn-primary");
		builder.AddAttribute(5, "disabled", isSaving || !canSave);
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndCloseAsync));
		builder.AddContent(7, "OK");
		builder.CloseElement();

		builder.OpenElement(8, "button");
		builder.AddAttribute(9, "type", "button");
		builder.AddAttribute(10, "class", "btn btn-secondary");
		builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
		builder.AddContent(12, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Does nothing if any required input is missing. When there are no changes to save on an
	/// existing attribute, it simply closes. The edit model is applied to the attribute before the
	/// attribute is stored in the set.
	/// </summary>
	private async Task SaveAndCloseAsync()
	{
		if (AttributeSet == null
		    || Attribute == null
		    || editModel == null)
		{
			return;
		}

		if (IsNewModel || hasUnsavedDraftChanges)
		{
			try
			{
				isSaving = true;
				coordinator.ApplyAttributeEditModel(Attribute, editModel);
				coordinator.StoreAttribute(AttributeSet, Attribute);
				IsNewModel = false;
				hasSavedChanges = true;
				// Resetting the baseline and clearing IsNewModel make the popup count as unchanged
				// after the save.
				originalEditModel = clone(editModel);
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
				return;
			}
			finally
			{
				isSaving = false;
			}
		}

		await CloseAsync();
	}

	/// <summary>
	/// Returns Ok with SavedChanges once any save has succeeded in this popup, even if the user
	/// then clicks Cancel. Otherwise the modal is cancelled.
	/// </summary>
	private async Task CloseAsync()
	{
		didOkOrCancel = true;
		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleAttributeComponentResult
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
	/// Skips closing if a button already closed the modal.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Closes the modal when the component is disposed without OK or Cancel, so the caller's modal
	/// result is still completed.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// The with-expression copies the record member by member, and the three collections are then
	/// replaced with new ones. The list is a new list but holds the same entity objects. Both
	/// dictionaries are rebuilt with case-insensitive keys, whatever comparer the source used.
	/// </summary>
	private static ShopArticleAttributeEditModel clone(ShopArticleAttributeEditModel source)
	{
		return source with
		       {
			       LegalEntities = source.LegalEntities.ToList(),
			       NameByLanguageCode = new Dictionary<string, string>(source.NameByLanguageCode, StringComparer.OrdinalIgnoreCase),
			       SelectListValuesByLanguageCode = new Dictionary<string, string>(source.SelectListValuesByLanguageCode, StringComparer.OrdinalIgnoreCase)
		       };
	}

	/// <summary>
	/// Compares the editable scalar fields and both per-language dictionaries. The LegalEntities
	/// list itself is not compared, only the selected id.
	/// </summary>
	private static bool attributeEditModelsEqual(ShopArticleAttributeEditModel left, ShopArticleAttributeEditModel right)
	{
		return left.Type == right.Type
		       && left.TextMultiLineRowCount == right.TextMultiLineRowCount
		       && left.NumericMinValue == right.NumericMinValue
		       && left.NumericMaxValue == right.NumericMaxValue
		       && left.NumericAllowFloat == right.NumericAllowFloat
		       && left.SelectAllowOwnValues == right.SelectAllowOwnValues
		       && left.SelectShowEmpty == right.SelectShowEmpty
		       && left.SelectedLegalEntityId == right.SelectedLegalEntityId
		       && dictionaryEquals(left.NameByLanguageCode, right.NameByLanguageCode)
		       && dictionaryEquals(left.SelectListValuesByLanguageCode, right.SelectListValuesByLanguageCode);
	}

	/// <summary>
	/// Matches on count, then looks up each left key in right, so key matching follows right's
	/// comparer. Values must match exactly. With right being the case-insensitive baseline,
	/// {"de":"Farbe"} equals {"DE":"Farbe"}, but {"de":"Farbe"} does not equal {"de":"farbe"}. Two
	/// null values count as equal.
	/// </summary>
	private static bool dictionaryEquals(
		IReadOnlyDictionary<string, string> left,
		IReadOnlyDictionary<string, string> right
	)
	{
		return left.Count == right.Count
		       && left.All(item => right.TryGetValue(item.Key, out var value)
		                           && string.Equals(item.Value, value, StringComparison.Ordinal));
	}
}

/// <summary>
/// Returned as the Ok payload of the modal. SavedChanges is set to true only by CloseAsync after a
/// successful save.
/// </summary>
public sealed record class ShopArticleAttributeComponentResult
{
	public bool SavedChanges { get; init; }
}
