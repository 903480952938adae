/*
 * This Blazor modal edits one article option value. On the first parameter set, the coordinator
 * builds an edit model and the component keeps a clone of it as the unchanged baseline. The popup
 * shows a legal entity combo box when it applies, plus a text box bound to the value for the
 * selected entity's language. OK validates the model, then applies and stores it only when the
 * value is new or has changed. After that the modal closes with an Ok result. Cancel, closing the
 * popup and disposal all go through CloseAsync, which a flag stops from running twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public sealed class ShopArticleOptionValueComponent : RalvenorComponentBase, IAsyncDisposable
{
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Parameter]
	public ShopArticleOptionModel? Option { get; set; }

	[Parameter]
	public ShopArticleOptionValueModel? Value { get; set; }

	[Parameter]
	public bool IsNewModel { get; set; }
	
	[Parameter]
	public string Caption { get; set; } = null!;

	/// <summary>
	/// This is set when a parameter is missing or building the edit model throws. While it is set,
	/// the body shows an error state instead of the form.
	/// </summary>
	private Exception? loadException;

	/// <summary>
	/// CloseAsync sets this first, so OnPopupClosed and DisposeAsync do not close the modal a
	/// second time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// OnParametersSet runs on every parameter update. This flag makes sure the edit model is built
	/// only once, so later updates do not throw away the user's edits.
	/// </summary>
	private bool initialized;

	/// <summary>
	/// CloseAsync reads this to choose between an Ok result and a cancel.
	/// </summary>
	private bool hasSavedChanges;
	private bool isSaving;

	private ShopArticleOptionValueEditModel? editModel;
	/// <summary>
	/// This baseline is compared against editModel to detect changes, and it is refreshed after
	/// each store.
	/// </summary>
	private ShopArticleOptionValueEditModel? originalEditModel;


	/// <summary>
	/// This throws when the host has no shop context. It is evaluated on every access.
	/// </summary>
	private ShopContext shopContext => NorvoFen.Main.AppHost.MainHost.Instance.ShopContext ?? throw new InvalidOperationException( "Es ist kein Shop-Kontext verfügbar." );

	/// <summary>
	/// Each read creates a new coordinator, and the same holds for the settings controller in
	/// showLegalEntitySelector.
	/// </summary>
	private ShopArticleOptionsEditCoordinator coordinator => new( shopContext );

	private string popupCaption => Caption ?? ( IsNewModel ? "Wert anlegen" : "Wert bearbeiten" );

	/// <summary>
	/// When editModel is null, the lifted comparison null &gt; 1 is false, so the selector stays
	/// hidden.
	/// </summary>
	private bool showLegalEntitySelector => editModel?.LegalEntities.Count > 1 && new ShopSettingsController( shopContext ).CalculatedUseSimpleOnlineShop is false;

	/// <summary>
	/// Writes go to the language of the currently selected entity. Choosing another entity
	/// therefore changes which dictionary entry the text box shows and edits. When editModel is
	/// null, the setter does nothing.
	/// </summary>
	private string selectedValue
	{
		get => editModel?.SelectedValue() ?? string.Empty;
		set => editModel?.SetSelectedValue( value );
	}

	/// <summary>
	/// This runs full validation on every read, which happens on every footer render. Any exception
	/// counts as not storable.
	/// </summary>
	private bool canStore
	{
		get
		{
			if ( editModel is null )
			{
				return false;
			}

			try
			{
				coordinator.ValidateValue( editModel );
				return true;
			}
			catch
			{
				return false;
			}
		}
	}

	private bool hasUnsavedDraftChanges => editModel is not null && originalEditModel is not null && !valueEditModelsEqual( editModel, originalEditModel );

	/// <summary>
	/// Each entity becomes a display text and Id pair for the combo box. The list is rebuilt on
	/// every access.
	/// </summary>
	private IReadOnlyList<LegalEntityOption> legalEntityOptions => editModel?.LegalEntities.Select( entity => new LegalEntityOption( entity.SelectedLegalEntityText(), entity.Id ) ).ToArray() ?? Array.Empty<LegalEntityOption>();

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if ( initialized )
		{
			return;
		}

		initialized = true;

		try
		{
			// A missing parameter is thrown into the catch below, so it appears as a load error
			// rather than an unhandled exception.
			if ( Option is null )
			{
				throw new InvalidOperationException( "Es wurde keine Artikeloption übergeben." );
			}

			if ( Value is null )
			{
				throw new InvalidOperationException( "Es wurde kein Wert übergeben." );
			}

			editModel = coordinator.CreateValueEditModel( Value );
			originalEditModel = clone( editModel );
		}
		catch ( Exception ex )
		{
			loadException = ex;
		}
	}

	private async Task SaveAndCloseAsync()
	{
		if ( Option is null || Value is null || editModel is null )
		{
			return;
		}

		try
		{
			isSaving = true;
			// A validation failure jumps to the catch, which keeps the popup open.
			coordinator.ValidateValue( editModel );

			// An existing value with no changes is not stored, but the popup still closes. It
			// cancels unless an earlier save set hasSavedChanges.
			if ( IsNewModel || hasUnsavedDraftChanges )
			{
				coordinator.ApplyValueEditModel( Value, editModel );
				coordinator.StoreValue( Option, Value );
				IsNewModel = false;
				hasSavedChanges = true;
				// The baseline is reset to the saved state, so a later check finds no unsaved
				// changes.
				originalEditModel = clone( editModel );
			}
		}
		catch ( Exception ex )
		{
			// The exception is reported and the method returns without closing, so the user can
			// correct the value. The finally block still clears isSaving.
			MainHost.Instance.NotifyAboutException( ex );

			return;
		}
		finally
		{
			isSaving = false;
		}
		await CloseAsync();
	}

	private async Task CloseAsync()
	{
		// The flag is set before any await, so a Closed callback raised while closing already sees
		// it.
		didOkOrCancel = true;

		if ( hasSavedChanges )
		{
			await BlazoredModal.CloseAsync( ModalResult.Ok( new ShopArticleOptionValueComponentResult() { SavedChanges = true } ) );
		}
		else
		{
			await BlazoredModal.SafeCancelAsync();
		}
	}


	private async Task OnPopupClosed()
	{
		if ( didOkOrCancel is false )
		{
			await CloseAsync();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if ( didOkOrCancel is false )
		{
			await CloseAsync();
		}
	}


	/// <summary>
	/// The record with-expression copies the model shallowly. LegalEntities and ValueByLanguageCode
	/// are replaced with new collections, so edits to editModel do not change the baseline. The
	/// copied dictionary matches keys ignoring case.
	/// </summary>
	private static ShopArticleOptionValueEditModel clone( ShopArticleOptionValueEditModel source )
	{
		return source with
		{
			LegalEntities = source.LegalEntities.ToList(),
			ValueByLanguageCode = new Dictionary<string, string>( source.ValueByLanguageCode, StringComparer.OrdinalIgnoreCase )
		};
	}

	private static bool valueEditModelsEqual( ShopArticleOptionValueEditModel left, ShopArticleOptionValueEditModel right )
	{
		// Only the selected entity Id and the per-language values are compared. Changes to
		// LegalEntities are not detected.
		return left.SelectedLegalEntityId == right.SelectedLegalEntityId
			&& dictionaryEquals( left.ValueByLanguageCode, right.ValueByLanguageCode );
	}

	private static bool dictionaryEquals( IReadOnlyDictionary<string, string> left, IReadOnlyDictionary<string, string> right )
	{
		// Keys are looked up with the right dictionary's comparer, while values are compared by
		// exact ordinal match. So "Rot" and "rot" count as a change.
		return left.Count == right.Count
			&& left.All( item => right.TryGetValue( item.Key, out string? value ) && string.Equals( item.Value, value, StringComparison.Ordinal ) );
	}

	protected override void BuildRenderTree( RenderTreeBuilder builder )
	{
		builder.OpenComponent<RalvenorDxPopup>( 0 );
		builder.AddComponentParameter( 1, "AllowResize", true );
		builder.AddComponentParameter( 2, "Visible", true );
		builder.AddComponentParameter( 3, "ShowHeader", true );
		builder.AddComponentParameter( 4, "ShowFooter", true );
		builder.AddComponentParameter( 5, "ShowCloseButton", true );
		builder.AddComponentParameter( 6, "MinWidth", "520px" );
		builder.AddComponentParameter( 7, "MinHeight", "360px" );
		builder.AddComponentParameter( 8, "MaxWidth", "var(--zp-popup-max-width)" );
		builder.AddComponentParameter( 9, "MaxHeight", "var(--zp-popup-max-height)" );
		builder.AddComponentParameter( 10, "Width", "620px" );
		builder.AddComponentParameter( 11, "Height", "420px" );
		builder.AddComponentParameter( 12, "AllowDrag", true );
		builder.AddComponentParameter( 13, "Scrollable", true );
		builder.AddComponentParameter( 14, "CloseOnOutsideClick", false );
		builder.AddComponentParameter( 15, "BodyCssClass", "zp-popup-body p-4" );
		builder.AddComponentParameter( 16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>( this, OnPopupClosed ) );
		// The templates ignore the IPopupElementInfo argument and always render the same fragment.
		builder.AddAttribute( 17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)( _ => buildHeader ) );
		builder.AddAttribute( 18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)( _ => buildBody ) );
		builder.AddAttribute( 19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)( _ => buildFooter ) );
		builder.CloseComponent();
	}

	private void buildHeader( RenderTreeBuilder builder )
	{
		builder.AddContent( 0, popupCaption );
	}

	private void buildBody( RenderTreeBuilder builder )
	{
		builder.OpenComponent<ShopLimitedInfoBar>( 0 );
		builder.AddComponentParameter( 1, "InsidePaddedBody", true );
		builder.AddAttribute( 2, "ChildContent", (RenderFragment)buildBodyContent );
		builder.CloseComponent();
	}

	private void buildBodyContent( RenderTreeBuilder builder )
	{
		if ( loadException is not null )
		{
			builder.OpenComponent<WizardFinishedErrorState>( 0 );
			builder.AddComponentParameter( 1, "Title", "Wert konnte nicht geladen werden" );
			builder.AddComponentParameter( 2, "Message", loadException.GetMessageIntelligent() );
			builder.AddComponentParameter( 3, "Details", loadException.ToString() );
			builder.CloseComponent();

			return;
		}

		if ( editModel is null )
		{
			// This placeholder is shown when there is no edit model and no load error.
			builder.AddMarkupContent( 4, "<div class=\"zp-shop-article-option-value-empty\"><span>Wert laden</span></div>" );

			return;
		}

		builder.OpenElement( 5, "div" );
		builder.AddAttribute( 6, "class", "zp-shop-article-option-value-form" );

		if ( showLegalEntitySelector )
		{
			Expression<Func<int?>> legalEntityExpression = () => editModel!.SelectedLegalEntityId;

			builder.OpenElement( 7, "div" );
			builder.AddAttribute( 8, "class", "zp-form-control pb-3" );
			builder.OpenComponent<DxComboBox<LegalEntityOption, int?>>( 9 );
			builder.AddComponentParameter( 10, "Data", (IEnumerable<LegalEntityOption>)legalEntityOptions );
			builder.AddComponentParameter( 11, "TextFieldName", "Name" );
			builder.AddComponentParameter( 12, "ValueFieldName", "Value" );
			builder.AddComponentParameter( 13, "AllowUserInput", false );
			builder.AddComponentParameter( 14, "CssClass", "w-100" );
			builder.AddComponentParameter( 15, "Value", editModel.SelectedLegalEntityId );
			// Changing the entity only updates SelectedLegalEntityId. The text box then reads and
			// writes a different language entry.
			builder.AddComponentParameter( 16, "ValueChanged", EventCallback.Factory.Create<int?>( this, ( int? value ) => { editModel!.SelectedLegalEntityId = value; } ) );
			builder.AddComponentParameter( 17, "ValueExpression", legalEntityExpression );
			builder.CloseComponent();
			builder.AddMarkupContent( 18, "<label>Mandant</label>" );
			builder.CloseElement();
		}

		Expression<Func<string>> valueExpression = () => selectedValue;

		builder.OpenElement( 19, "div" );
		builder.AddAttribute( 20, "class", "zp-form-control pb-3" );
		builder.OpenComponent<DxTextBox>( 21 );
		// OnInput writes each keystroke into the dictionary, so the OK button's enabled state
		// follows the validation while the user types.
		builder.AddComponentParameter( 22, "BindValueMode", BindValueMode.OnInput );
		builder.AddComponentParameter( 23, "CssClass", "w-100" );
		builder.AddComponentParameter( 24, "Text", selectedValue );
		builder.AddComponentParameter( 25, "TextChanged", EventCallback.Factory.Create<string>( this, ( string value ) => { selectedValue = value; } ) );
		builder.AddComponentParameter( 26, "TextExpression", valueExpression );
		builder.CloseComponent();
		builder.AddMarkupContent( 27, "<label>Wert</label>" );
		builder.CloseElement();

		builder.CloseElement();
	}

	private void buildFooter( RenderTreeBuilder builder )
	{
		builder.OpenElement( 0, "div" );
		builder.AddAttribute( 1, "class", "d-flex w-100 justify-content-end gap-2" );

		builder.OpenElement( 2, "button" );
		builder.AddAttribute( 3, "type", "button" );
		builder.AddAttribute( 4, "class", "btn btn-primary" );
		// OK is disabled while a save runs or while validation fails.
		builder.AddAttribute( 5, "disabled", isSaving || !canStore );
		builder.AddAttribute( 6, "onclick", EventCallback.Factory.Create<MouseEventArgs>( this, SaveAndCloseAsync ) );
		builder.AddContent( 7, "OK" );
		builder.CloseElement();

		builder.OpenElement( 8, "button" );
		builder.AddAttribute( 9, "type", "button" );
		builder.AddAttribute( 10, "class", "btn btn-secondary" );
		builder.AddAttribute( 11, "onclick", EventCallback.Factory.Create<MouseEventArgs>( this, CloseAsync ) );
		builder.AddContent( 12, "Abbrechen" );
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// The property names Name and Value must match the TextFieldName and ValueFieldName strings
	/// passed to the combo box.
	/// </summary>
	private sealed record LegalEntityOption( string Name, int? Value );
}
