/*
 * These extension methods read and write the per-language text of article option and option value
 * edit models. The language is taken from the selected legal entity: the entity whose Id equals
 * SelectedLegalEntityId, or else the first entity. Its language code is trimmed and upper-cased,
 * then used as the dictionary key. The Default variants ignore the selection and use the default
 * entity that ShopLegalEntityController returns for the shop context. A blank language code gives
 * an empty string on read and makes the write do nothing.
 */
using System;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop.Constants;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

internal static class ShopArticleOptionEditModelExtensions
{
	public static string SelectedLanguageCode( this ShopArticleOptionEditModel editModel )
	{
		// When no entity's Id matches SelectedLegalEntityId, the first entity is used. The result
		// is null only when the list is empty.
		ShopLegalEntityModel? selectedEntity = editModel.LegalEntities.FirstOrDefault( entity => entity.Id == editModel.SelectedLegalEntityId ) ?? editModel.LegalEntities.FirstOrDefault();

		// Example: the code " de " becomes "DE". The first dictionary key is used only when the
		// entity or its code is null. A whitespace-only code becomes "" after Trim, which is not
		// null, so it does not fall through to the first key.
		return selectedEntity?.LanguageCode?.Trim().ToUpperInvariant()
			?? editModel.NameByLanguageCode.Keys.FirstOrDefault()
			?? string.Empty;
	}

	public static string SelectedName( this ShopArticleOptionEditModel editModel )
	{
		string languageCode = editModel.SelectedLanguageCode();

		// A code that is blank or has no dictionary entry both give "", so callers cannot tell
		// them apart.
		return string.IsNullOrWhiteSpace( languageCode )
			? string.Empty
			: editModel.NameByLanguageCode.TryGetValue( languageCode, out string? name )
				? name
				: string.Empty;
	}

	public static void SetSelectedName( this ShopArticleOptionEditModel editModel, string? name )
	{
		string languageCode = editModel.SelectedLanguageCode();

		// With no usable language the name is dropped and nothing is written.
		if ( string.IsNullOrWhiteSpace( languageCode ) )
		{
			return;
		}

		// Overwrites any existing entry for this code. A null name is stored as "".
		editModel.NameByLanguageCode[ languageCode ] = name ?? string.Empty;
	}

	public static string DefaultName( this ShopArticleOptionEditModel editModel, ShopContext shopContext )
	{
		// A new controller is built on every call, so the default entity is looked up each time.
		ShopLegalEntityModel defaultEntity = new ShopLegalEntityController( shopContext ).GetDefaultEntity();
		string languageCode = defaultEntity.LanguageCode?.Trim().ToUpperInvariant() ?? string.Empty;

		return string.IsNullOrWhiteSpace( languageCode )
			? string.Empty
			: editModel.NameByLanguageCode.TryGetValue( languageCode, out string? name )
				? name
				: string.Empty;
	}
}

internal static class ShopArticleOptionValueEditModelExtensions
{
	public static string SelectedLanguageCode( this ShopArticleOptionValueEditModel editModel )
	{
		ShopLegalEntityModel? selectedEntity = editModel.LegalEntities.FirstOrDefault( entity => entity.Id == editModel.SelectedLegalEntityId ) ?? editModel.LegalEntities.FirstOrDefault();

		return selectedEntity?.LanguageCode?.Trim().ToUpperInvariant()
			?? editModel.ValueByLanguageCode.Keys.FirstOrDefault()
			?? string.Empty;
	}

	public static string SelectedValue( this ShopArticleOptionValueEditModel editModel )
	{
		string languageCode = editModel.SelectedLanguageCode();

		return string.IsNullOrWhiteSpace( languageCode )
			? string.Empty
			: editModel.ValueByLanguageCode.TryGetValue( languageCode, out string? value )
				? value
				: string.Empty;
	}

	public static void SetSelectedValue( this ShopArticleOptionValueEditModel editModel, string? value )
	{
		string languageCode = editModel.SelectedLanguageCode();

		if ( string.IsNullOrWhiteSpace( languageCode ) )
		{
			return;
		}

		editModel.ValueByLanguageCode[ languageCode ] = value ?? string.Empty;
	}

	public static string DefaultValue( this ShopArticleOptionValueEditModel editModel, ShopContext shopContext )
	{
		ShopLegalEntityModel defaultEntity = new ShopLegalEntityController( shopContext ).GetDefaultEntity();
		string languageCode = defaultEntity.LanguageCode?.Trim().ToUpperInvariant() ?? string.Empty;

		return string.IsNullOrWhiteSpace( languageCode )
			? string.Empty
			: editModel.ValueByLanguageCode.TryGetValue( languageCode, out string? value )
				? value
				: string.Empty;
	}

	/// <summary>
	/// Example: Name "Main", LanguageCode "DE", CurrencyCode "EUR" gives "Main (DE / EUR)". A blank
	/// Name gives "DE / EUR".
	/// </summary>
	public static string SelectedLegalEntityText( this ShopLegalEntityModel model )
	{
		return string.IsNullOrWhiteSpace( model.Name )
			? model.LanguageCode + " / " + model.CurrencyCode
			: $"{model.Name} ({model.LanguageCode} / {model.CurrencyCode})";
	}
}
