/*
 * Turns a ShopArticleModel into a form model for editing and writes the edited values back:
 * CreateEditModel fills a ShopArticleEditModel, ApplyEditModel validates it and copies it onto the
 * article, and Store persists the article with its category links and an optional place at the end
 * of one category. Values that vary by language sit in case-insensitive dictionaries keyed by the
 * legal entities' trimmed, upper-cased language codes, and each is written back through
 * GetLanguage on the article. Image methods change the article's image list and save it at once
 * through StoreArticleImages, which saves nothing while the article has no positive Id. Every
 * method builds its controllers fresh from the one ShopContext passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.Shop.UI.Articles
{
	/// <summary>
	/// Holds no edit state of its own: the article and edit model are passed into each call, so one
	/// instance can serve several edits on the same ShopContext.
	/// </summary>
	internal sealed class ShopArticlesEditCoordinator
	{
		/// <summary>
		/// Shared by every controller this class creates and by every GetLanguage call, so all
		/// reads and writes go through the same shop context.
		/// </summary>
		private ShopContext _shopContext;

		public ShopArticlesEditCoordinator(ShopContext shopContext)
		{
			this._shopContext = shopContext;
		}

		/// <summary>
		/// Returns a new article that Initialize has prepared with this coordinator's context; it
		/// is not stored until Store is called.
		/// </summary>
		public ShopArticleModel Create()
		{
			return new ShopArticleModel().Initialize(this._shopContext);
		}

		public ShopArticleEditModel CreateEditModel(
			ShopArticleModel model,
			ShopCategoryModel categoryToSelect)
		{
			// Runs before any categories are read, ahead of the category rows and the fallback
			// root selection below.
			new ShopCategoryController(this._shopContext).EnsureAtLeastOneCategory();
			ShopLegalEntityController shopLegalEntity = new ShopLegalEntityController(this._shopContext);
			// Entities are ordered by Name, then LanguageCode, so the list the form shows keeps a
			// stable order.
			List<ShopLegalEntityModel> legalEntities = shopLegalEntity.GetAll((bool?)null).OrderBy<ShopLegalEntityModel, string>((Func<ShopLegalEntityModel, string>)(entity => entity.Name)).ThenBy<ShopLegalEntityModel, string>((Func<ShopLegalEntityModel, string>)(entity => entity.LanguageCode)).ToList<ShopLegalEntityModel>();
			ShopLegalEntityModel defaultEntity = shopLegalEntity.GetDefaultEntity();
			// Example: entities with codes "de", " DE " and "en" give ["DE", "EN"], because codes
			// are trimmed and upper-cased, blanks are dropped and duplicates are compared ignoring
			// case.
			List<string> languageCodes = legalEntities.Select<ShopLegalEntityModel, string>((Func<ShopLegalEntityModel, string>)(entity => ShopArticlesEditCoordinator.normalizeLanguageCode(entity.LanguageCode))).Where<string>((Func<string, bool>)(code => !string.IsNullOrWhiteSpace(code))).Distinct<string>((IEqualityComparer<string>)StringComparer.OrdinalIgnoreCase).ToList<string>();
			// With no usable code the default entity's code is used, so every per-language
			// dictionary gets at least one key; if that code is null or blank the key is the empty
			// string.
			if (languageCodes.Count <= 0)
				languageCodes.Add(ShopArticlesEditCoordinator.normalizeLanguageCode(defaultEntity.LanguageCode));
			// An unsaved article (Id null or not above zero) starts with no categories; a saved
			// one starts with its stored categories, leaving out ids that are not positive.
			HashSet<int> selectedCategoryIds = model.Id.GetValueOrDefault() <= 0 ? new HashSet<int>() : new ShopArticleController(this._shopContext).GetCategoriesForArticle(model.Id.GetValueOrDefault()).Select<ShopCategoryModel, int>((Func<ShopCategoryModel, int>)(category => category.Id.GetValueOrDefault())).Where<int>((Func<int, bool>)(id => id > 0)).ToHashSet<int>();
			int? categoryToSelectId = categoryToSelect?.Id;
			// A category passed in by the caller is added to the selection as well, provided its
			// Id is positive.
			if (categoryToSelectId.HasValue && categoryToSelectId.GetValueOrDefault() > 0)
				selectedCategoryIds.Add(categoryToSelectId.Value);
			// If nothing is selected yet, the first root category is preselected, so that
			// Validate's rule of at least one category can pass on an untouched form.
			if (selectedCategoryIds.Count <= 0)
			{
				ShopCategoryModel first = new ShopCategoryController(this._shopContext).GetRootCategories().FirstOrDefault<ShopCategoryModel>();
				int? firstId = first?.Id;
				if (firstId.HasValue && firstId.GetValueOrDefault() > 0)
					selectedCategoryIds.Add(firstId.Value);
			}
			ShopEnrichedSettingsModel settings = new ShopSettingsController(this._shopContext).GetSettings(true);
			// A null stock flag on the article means it follows the shop setting: the form gets
			// the effective value plus the shop default, which ApplyEditModel compares to decide
			// whether to store a value or null again. A missing GaranLanguageCode becomes "de".
			return new ShopArticleEditModel() { IsActive = model.IsActive, Number = model.Number, Ean = model.Ean, Weight = model.Weight, VatFactorToUse = model.VatFactorToUse, UseStockManagement = model.UseStockManagement.GetValueOrDefault(settings.CoreModel.UseStockManagement), AllowOrdersWithZeroInStock = model.AllowOrdersWithZeroInStock.GetValueOrDefault(settings.CoreModel.AllowOrdersWithZeroInStock), StockManagementDefault = settings.CoreModel.UseStockManagement, AllowOrdersWithZeroInStockDefault = settings.CoreModel.AllowOrdersWithZeroInStock, FreeShipping = model.FreeShipping, IsPhysicalGoods = model.IsPhysicalGoods, LegalGuaranteeNoticeMode = model.LegalGuaranteeNoticeMode, GaranLabelFileOid = model.GaranLabelFileOid, GaranTermsFileOid = model.GaranTermsFileOid, GaranTermsUrl = model.GaranTermsUrl, GaranLanguageCode = model.GaranLanguageCode ?? "de", GaranByLanguageCode = languageCodes.ToDictionary<string, string, ShopLocalizedGaranEditRow>((Func<string, string>)(code => code), (Func<string, ShopLocalizedGaranEditRow>)(code =>
			{
				// Model.Languages may be null or lack a row for this code; codes are matched
				// ignoring case.
				ShopArticleLanguageModel shopArticleLanguageModel = model.Languages?.FirstOrDefault<ShopArticleLanguageModel>((Func<ShopArticleLanguageModel, bool>)(l => string.Equals(l.LanguageCode, code, StringComparison.OrdinalIgnoreCase)));
				// Without a language row, or with no mode stored on it, the mode comes from
				// ShopGuaranteeDocuments.DefaultArticleGaranMode for this article, and the other
				// fields stay null.
				return new ShopLocalizedGaranEditRow() { Mode = shopArticleLanguageModel?.LocalizedGaranMode ?? ShopGuaranteeDocuments.DefaultArticleGaranMode(model), LabelFileOid = shopArticleLanguageModel?.LocalizedGaranLabelFileOid, TermsFileOid = shopArticleLanguageModel?.LocalizedGaranTermsFileOid, TermsUrl = shopArticleLanguageModel?.LocalizedGaranTermsUrl, LanguageCode = shopArticleLanguageModel?.LocalizedGaranLanguageCode, AlternativeText = shopArticleLanguageModel?.LocalizedGaranAlternativeText };
			}), (IEqualityComparer<string>)StringComparer.OrdinalIgnoreCase), UseGrundpreis = model.UseGrundpreis.GetValueOrDefault(false), GrundpreisMasseinheitValue = model.GrundpreisMasseinheitValue.GetValueOrDefault(), GrundpreisMasseinheitUnit = model.GrundpreisMasseinheitUnit, GrundpreisBasiseinheitValue = model.GrundpreisBasiseinheitValue.GetValueOrDefault(), GrundpreisBasiseinheitUnit = model.GrundpreisBasiseinheitUnit, SelectedLegalEntityId = defaultEntity.Id, LegalEntities = legalEntities, SelectedCategoryIds = selectedCategoryIds, CategoryRows = this.createCategoryRows(selectedCategoryIds), NameByLanguageCode = this.createStringDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, string>)(language => language.Name)), DescriptionByLanguageCode = this.createStringDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, string>)(language => language.Description)), ShortDescriptionByLanguageCode = this.createStringDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, string>)(language => language.ShortDescription)), PriceByLanguageCode = this.createDecimalDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, Decimal>)(language => language.Price)), NonReducedPriceByLanguageCode = this.createDecimalDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, Decimal>)(language => language.NonReducedPrice)), SeoNameByLanguageCode = this.createStringDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, string>)(language => language.SeoName)), SeoDescriptionByLanguageCode = this.createStringDictionary(model, (IEnumerable<string>)languageCodes, (Func<ShopArticleLanguageModel, string>)(language => language.SeoDescription)) };
		}

		/// <summary>
		/// Validate runs before any assignment, so a ValidationException leaves the article
		/// completely unchanged.
		/// </summary>
		public void ApplyEditModel(ShopArticleModel model, ShopArticleEditModel editModel)
		{
			this.Validate(editModel);
			model.Number = editModel.Number?.Trim();
			model.Ean = editModel.Ean?.Trim();
			model.Weight = editModel.Weight;
			model.VatFactorToUse = editModel.VatFactorToUse;
			model.IsActive = editModel.IsActive;
			model.FreeShipping = editModel.FreeShipping;
			model.IsPhysicalGoods = editModel.IsPhysicalGoods;
			model.LegalGuaranteeNoticeMode = editModel.LegalGuaranteeNoticeMode;
			// Each guarantee row is written onto the language row GetLanguage returns for its
			// code; file oids go through NormalizeFileOid and text fields are trimmed.
			foreach (KeyValuePair<string, ShopLocalizedGaranEditRow> keyValuePair in editModel.GaranByLanguageCode)
			{
				string key;
				ShopLocalizedGaranEditRow localizedGaranEditRow;
				keyValuePair.Deconstruct(out key, out localizedGaranEditRow);
				string languageCode = key;
				ShopLocalizedGaranEditRow garanByLanguageCode = localizedGaranEditRow;
				ShopArticleLanguageModel language = model.GetLanguage(languageCode, this._shopContext);
				language.LocalizedGaranMode = garanByLanguageCode.Mode;
				language.LocalizedGaranLabelFileOid = ShopGuaranteeDocuments.NormalizeFileOid(garanByLanguageCode.LabelFileOid);
				language.LocalizedGaranTermsFileOid = ShopGuaranteeDocuments.NormalizeFileOid(garanByLanguageCode.TermsFileOid);
				language.LocalizedGaranTermsUrl = garanByLanguageCode.TermsUrl?.Trim();
				language.LocalizedGaranLanguageCode = garanByLanguageCode.LanguageCode?.Trim();
				language.LocalizedGaranAlternativeText = garanByLanguageCode.AlternativeText?.Trim();
			}
			// Stored as null when the form value equals the shop default. Example: default true
			// and form true gives null, so the article keeps following the setting; form false
			// gives false.
			model.UseStockManagement = editModel.StockManagementDefault != editModel.UseStockManagement ? new bool?(editModel.UseStockManagement) : new bool?();
			model.AllowOrdersWithZeroInStock = editModel.AllowOrdersWithZeroInStockDefault != editModel.AllowOrdersWithZeroInStock ? new bool?(editModel.AllowOrdersWithZeroInStock) : new bool?();
			// The unit values are stored as given even when UseGrundpreis is off.
			model.UseGrundpreis = new bool?(editModel.UseGrundpreis);
			model.GrundpreisMasseinheitValue = new Decimal?(editModel.GrundpreisMasseinheitValue);
			model.GrundpreisMasseinheitUnit = editModel.GrundpreisMasseinheitUnit;
			model.GrundpreisBasiseinheitValue = new Decimal?(editModel.GrundpreisBasiseinheitValue);
			model.GrundpreisBasiseinheitUnit = editModel.GrundpreisBasiseinheitUnit;
			// The result is kept on the article; when the unit fields are incomplete
			// CalculateGrundpreis returns null, which resets both values to zero and both units to
			// null.
			ShopCalculatedGrundpreis calculatedGrundpreis = this.CalculateGrundpreis(editModel);
			model.LatestCalculationResultValue1 = calculatedGrundpreis?.Value1 ?? Decimal.Zero;
			model.LatestCalculationResultUnit1 = calculatedGrundpreis?.Unit1;
			model.LatestCalculationResultValue2 = calculatedGrundpreis?.Value2 ?? Decimal.Zero;
			model.LatestCalculationResultUnit2 = calculatedGrundpreis?.Unit2;
			// Name and SeoName are trimmed, while descriptions are stored exactly as typed.
			foreach (KeyValuePair<string, string> keyValuePair in editModel.NameByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).Name = keyValuePair.Value?.Trim();
			foreach (KeyValuePair<string, string> keyValuePair in editModel.DescriptionByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).Description = keyValuePair.Value;
			foreach (KeyValuePair<string, string> keyValuePair in editModel.ShortDescriptionByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).ShortDescription = keyValuePair.Value;
			// Prices are written per language as entered; Validate has already checked them with
			// IsValidMoneyValue.
			foreach (KeyValuePair<string, Decimal> keyValuePair in editModel.PriceByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).Price = keyValuePair.Value;
			foreach (KeyValuePair<string, Decimal> keyValuePair in editModel.NonReducedPriceByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).NonReducedPrice = keyValuePair.Value;
			foreach (KeyValuePair<string, string> keyValuePair in editModel.SeoNameByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).SeoName = keyValuePair.Value?.Trim();
			foreach (KeyValuePair<string, string> keyValuePair in editModel.SeoDescriptionByLanguageCode)
				model.GetLanguage(keyValuePair.Key, this._shopContext).SeoDescription = keyValuePair.Value;
		}

		/// <summary>
		/// Throws a ValidationException at the first failed rule, so the order of the checks
		/// decides which message the user sees.
		/// </summary>
		public void Validate(ShopArticleEditModel editModel)
		{
			ShopGuaranteeDocuments.ValidateMode(editModel.LegalGuaranteeNoticeMode);
			foreach (ShopLocalizedGaranEditRow garanEditRow in (IEnumerable<ShopLocalizedGaranEditRow>)editModel.GaranByLanguageCode.Values)
			{
				// Each guarantee row's mode is checked; the full set of draft fields is checked
				// only for rows in NoDraftGuaranty mode.
				ShopGuaranteeDocuments.ValidateLocalizedMode(garanEditRow.Mode, false);
				if (garanEditRow.Mode == ShopGuaranteeNoticeMode.NoDraftGuaranty)
					ShopGuaranteeDocuments.ValidateDraftSet(garanEditRow.LabelFileOid, garanEditRow.TermsFileOid, garanEditRow.TermsUrl, garanEditRow.LanguageCode);
			}
			// The title tested is whatever SelectedName returns on the edit model, not every entry
			// of NameByLanguageCode.
			if (string.IsNullOrWhiteSpace(editModel.SelectedName()))
				throw new ValidationException("Bitte geben Sie einen Titel ein.");
			if (string.IsNullOrWhiteSpace(editModel.Number))
				throw new ValidationException("Bitte geben Sie eine Artikelnummer ein.");
			if (editModel.SelectedCategoryIds.Count <= 0)
				throw new ValidationException("Bitte wählen Sie mindestens eine Kategorie aus.");
			// One invalid price or non-reduced price in any language fails the whole form.
			if (editModel.PriceByLanguageCode.Values.Any<Decimal>((Func<Decimal, bool>)(value => !ShopNumericInputLimits.IsValidMoneyValue(value))) || editModel.NonReducedPriceByLanguageCode.Values.Any<Decimal>((Func<Decimal, bool>)(value => !ShopNumericInputLimits.IsValidMoneyValue(value))))
				throw new ValidationException("Bitte geben Sie einen Preis zwischen 0 und 999.999.999.999 ein.");
			if (!ShopNumericInputLimits.IsValidMeasurementValue(editModel.Weight))
				throw new ValidationException("Bitte geben Sie ein Gewicht zwischen 0 und 999.999.999.999 kg ein.");
			if (!ShopNumericInputLimits.IsValidMeasurementValue(editModel.GrundpreisMasseinheitValue) || !ShopNumericInputLimits.IsValidMeasurementValue(editModel.GrundpreisBasiseinheitValue))
				throw new ValidationException("Bitte geben Sie Grundpreiswerte zwischen 0 und 999.999.999.999 ein.");
			// The unit fields must be computable only when UseGrundpreis is on; when it is off
			// they pass this check even if zero or empty.
			if (editModel.UseGrundpreis && !this.CanCalculateGrundpreis(editModel))
				throw new ValidationException("Bitte geben Sie gültige Werte für den Grundpreis ein.");
		}

		/// <summary>
		/// Store is expected to follow ApplyEditModel on the same article and edit model.
		/// </summary>
		public void Store(
			ShopArticleModel model,
			ShopArticleEditModel editModel,
			ShopCategoryModel appendToCategory)
		{
			ShopStoreHelper.ProtectStore(() =>
			{
				ShopArticleController articleController = new ShopArticleController(this._shopContext);
				// The article is stored first, so the category links and position record below can
				// use its Id.
				articleController.Store(model);
				// The article's categories are set to exactly the ids selected in the form.
				articleController.SetCategoriesForArticle(model, new ShopCategoryController(this._shopContext).GetCategories(editModel.SelectedCategoryIds.ToArray<int>()), true);
				int? id = appendToCategory?.Id;
				if (!id.HasValue)
					return;
				int categoryId = id.GetValueOrDefault();
				// Nothing more happens unless the target category has a positive Id and is still
				// among the selected categories.
				if (categoryId <= 0 || !editModel.SelectedCategoryIds.Contains(categoryId))
					return;
				ShopArticlesCategoriesController categoriesController = new ShopArticlesCategoriesController(this._shopContext);
				// An existing link row for this article and category is reused; otherwise a new
				// one is built from the two ids.
				ShopArticlesCategoriesModel categoriesModel = categoriesController.GetFor(model, appendToCategory) ?? new ShopArticlesCategoriesModel()
				{
					ArticleId = model.Id.GetValueOrDefault(),
					CategoryId = appendToCategory.Id.GetValueOrDefault()
				};
				// The article itself is left out so storing again does not push it further down.
				// Example: other articles at positions 3 and 7 give 8; with no other articles,
				// DefaultIfEmpty yields 0 and the article gets 1.
				int maxOrderPosition = categoriesController.GetFor(appendToCategory).Where<ShopArticlesCategoriesModel>((Func<ShopArticlesCategoriesModel, bool>)(item => item.ArticleId != model.Id.GetValueOrDefault())).Select<ShopArticlesCategoriesModel, int>((Func<ShopArticlesCategoriesModel, int>)(item => item.OrderPosition)).DefaultIfEmpty<int>().Max();
				categoriesModel.OrderPosition = maxOrderPosition + 1;
				categoriesController.Store(categoriesModel);
			});
		}

		/// <summary>
		/// Images are ordered by OrderPosition, then Id as a tiebreak; a null image list gives an
		/// empty list.
		/// </summary>
		public List<ShopArticleImageEditRow> LoadImages(ShopArticleModel article)
		{
			List<ShopArticleImageEditRow> list = article.Images?.OrderBy<ShopArticleImageModel, int>((Func<ShopArticleImageModel, int>)(image => image.OrderPosition)).ThenBy<ShopArticleImageModel, int?>((Func<ShopArticleImageModel, int?>)(image => image.Id)).Select<ShopArticleImageModel, ShopArticleImageEditRow>(new Func<ShopArticleImageModel, ShopArticleImageEditRow>(this.createImageRow)).ToList<ShopArticleImageEditRow>();
			if (list == null)
				list = new List<ShopArticleImageEditRow>();
			return list;
		}

		/// <summary>
		/// New images get positions after the current highest. Example: existing positions 1 and 2
		/// give new images 3 and 4; an empty list starts at 1.
		/// </summary>
		public void AddImages(
			ShopArticleModel article,
			IEnumerable<WebImageAsset> assets)
		{
			article.Images ??= new List<ShopArticleImageModel>();
			int nextOrderPosition = article.Images.Select<ShopArticleImageModel, int>((Func<ShopArticleImageModel, int>)(image => image.OrderPosition)).DefaultIfEmpty<int>().Max() + 1;
			foreach (WebImageAsset asset in assets)
			{
				// Null assets are skipped and use no position number.
				if (asset != null)
				{
					ShopArticleImageModel shopArticleImageModel = new ShopArticleImageModel()
					{
						Article = article,
						ArticleId = article.Id.GetValueOrDefault(),
						ImageOid = asset.BuildObjectIDString(),
						OrderPosition = nextOrderPosition++
					};
					article.Images.Add(shopArticleImageModel);
				}
			}
			// For an unsaved article StoreArticleImages stores nothing, so the new images stay
			// only in memory until the article itself is stored.
			this.StoreArticleImages(article);
		}

		/// <summary>
		/// Images with a positive Id are deleted through the image controller; unsaved ones are
		/// only taken out of the list. The remaining images keep their old positions.
		/// </summary>
		public void DeleteImages(ShopArticleModel article, IEnumerable<ShopArticleImageEditRow> rows)
		{
			ShopArticleImageController imageController = new ShopArticleImageController(this._shopContext);
			foreach (ShopArticleImageEditRow row in rows)
			{
				if (row.Model.Id.GetValueOrDefault() > 0)
					imageController.Delete(row.Model, (Cancelable)null);
				article.Images?.Remove(row.Model);
			}
			this.StoreArticleImages(article);
		}

		/// <summary>
		/// Direction is added to the image's current index, so -1 moves it up and 1 moves it down;
		/// an image not in the list, or a move past either end, leaves everything as it was.
		/// </summary>
		public void MoveImage(ShopArticleModel article, ShopArticleImageEditRow row, int direction)
		{
			List<ShopArticleImageModel> list = article.Images?.OrderBy<ShopArticleImageModel, int>((Func<ShopArticleImageModel, int>)(image => image.OrderPosition)).ThenBy<ShopArticleImageModel, int?>((Func<ShopArticleImageModel, int?>)(image => image.Id)).ToList<ShopArticleImageModel>();
			if (list == null)
				return;
			int oldIndex = list.IndexOf(row.Model);
			int newIndex = oldIndex + direction;
			if (oldIndex < 0 || newIndex < 0 || newIndex >= list.Count)
				return;
			list.RemoveAt(oldIndex);
			list.Insert(newIndex, row.Model);
			// All positions are renumbered from 1. Example: A at 1, B at 2, C at 5, moving C by
			// -1, gives A 1, C 2, B 3.
			for (int index = 0; index < list.Count; ++index)
				list[index].OrderPosition = index + 1;
			// The article's image list is replaced by the newly sorted list.
			article.Images = list;
			this.StoreArticleImages(article);
		}

		/// <summary>
		/// Returns without storing while the article has no positive Id.
		/// </summary>
		public void StoreArticleImages(ShopArticleModel article)
		{
			if (article.Id.GetValueOrDefault() <= 0)
				return;
			ShopStoreHelper.ProtectStore((Action)(() =>
			{
				// Each image gets its article reference and ArticleId set again before saving,
				// which matters for images added before the article had an Id.
				foreach (ShopArticleImageModel image in (IEnumerable<ShopArticleImageModel>)article.Images ?? (IEnumerable<ShopArticleImageModel>)new List<ShopArticleImageModel>())
				{
					image.Article = article;
					image.ArticleId = article.Id.GetValueOrDefault();
				}
				new ShopArticleController(this._shopContext).Store(article);
			}));
		}

		/// <summary>
		/// Variants are turned into view models first, because the sorting uses their Options text;
		/// a null Variants list gives an empty list.
		/// </summary>
		public List<ShopArticleVariantEditRow> LoadVariants(ShopArticleModel article)
		{
			return article.Variants?.Select<ShopArticleVariantModel, ShopArticleVariantViewModel>((Func<ShopArticleVariantModel, ShopArticleVariantViewModel>)(variant => variant.ToViewModel(this._shopContext, true))).OrderBy<ShopArticleVariantViewModel, string>((Func<ShopArticleVariantViewModel, string>)(viewModel => viewModel.Options)).Select<ShopArticleVariantViewModel, ShopArticleVariantEditRow>((Func<ShopArticleVariantViewModel, ShopArticleVariantEditRow>)(viewModel => new ShopArticleVariantEditRow(viewModel))).ToList<ShopArticleVariantEditRow>() ?? new List<ShopArticleVariantEditRow>();
		}

		/// <summary>
		/// Returns null when the unit fields are incomplete; otherwise it calculates from the price
		/// and currency the edit model reports as selected.
		/// </summary>
		public ShopCalculatedGrundpreis CalculateGrundpreis(ShopArticleEditModel editModel)
		{
			return !this.CanCalculateGrundpreis(editModel) ? (ShopCalculatedGrundpreis)null : ShopGrundpreisCalculator.CalculateGrundpreis(editModel.SelectedPrice(), editModel.SelectedCurrencyCode(), editModel.GrundpreisMasseinheitValue, editModel.GrundpreisMasseinheitUnit, editModel.GrundpreisBasiseinheitValue, editModel.GrundpreisBasiseinheitUnit);
		}

		/// <summary>
		/// All four unit fields are needed: both values above zero and both unit names not blank.
		/// </summary>
		public bool CanCalculateGrundpreis(ShopArticleEditModel editModel)
		{
			return editModel.GrundpreisMasseinheitValue > Decimal.Zero && !string.IsNullOrWhiteSpace(editModel.GrundpreisMasseinheitUnit) && editModel.GrundpreisBasiseinheitValue > Decimal.Zero && !string.IsNullOrWhiteSpace(editModel.GrundpreisBasiseinheitUnit);
		}

		/// <summary>
		/// Builds a flat list in depth-first order, with each category directly followed by all of
		/// its descendants, and with names taken in the default entity's language code, used as
		/// stored without normalizing.
		/// </summary>
		private List<ShopArticleCategoryEditRow> createCategoryRows(
			HashSet<int> selectedCategoryIds)
		{
			List<ShopArticleCategoryEditRow> rows = new List<ShopArticleCategoryEditRow>();
			ShopCategoryController controller = new ShopCategoryController(this._shopContext);
			string languageCode = new ShopLegalEntityController(this._shopContext).GetDefaultEntity().LanguageCode;
			// The delegate is declared as null first so the lambda can call itself for child
			// categories.
			Action<IEnumerable<ShopCategoryModel>> addRows = null;
			addRows = (Action<IEnumerable<ShopCategoryModel>>)(categories =>
			{
				foreach (ShopCategoryModel category in categories)
				{
					int categoryId = category.Id.GetValueOrDefault();
					ShopCategoryLanguageModel language = category.GetLanguage(languageCode, this._shopContext);
					ShopArticleCategoryEditRow articleCategoryEditRow = new ShopArticleCategoryEditRow();
					articleCategoryEditRow.Id = categoryId;
					// A ParentId that is zero or negative becomes null, marking a root row.
					articleCategoryEditRow.ParentId = category.ParentId.GetValueOrDefault() <= 0 ? new int?() : category.ParentId;
					// A blank category name is shown as "Kategorie".
					articleCategoryEditRow.Name = string.IsNullOrWhiteSpace(language.Name) ? "Kategorie" : language.Name;
					articleCategoryEditRow.IsActive = category.IsActive;
					articleCategoryEditRow.IsChecked = selectedCategoryIds.Contains(categoryId);
					rows.Add(articleCategoryEditRow);
					addRows(controller.GetChildCategories(categoryId));
				}
			});
			addRows(controller.GetRootCategories());
			return rows;
		}

		/// <summary>
		/// Builds the row shown for one image, including its preview address from the preview web
		/// server.
		/// </summary>
		private ShopArticleImageEditRow createImageRow(ShopArticleImageModel model)
		{
			WebImageAsset webImageAsset = string.IsNullOrWhiteSpace(model.ImageOid) ? (WebImageAsset)null : this._shopContext.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);
			string filePath = webImageAsset?.GetFilePath(ImageFileVersion1.Large);
			string imageUrl = string.IsNullOrWhiteSpace(filePath) ? (string)null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(new FileInfo(filePath)).Replace('\\', '/');
			// A saved image is keyed by its Id; an unsaved one by its object identity hash, so
			// rows added in the same edit still get different keys. A missing file gives the
			// "(Bild fehlt)" file name and a null ImageUrl.
			return new ShopArticleImageEditRow() { Key = model.Id.GetValueOrDefault() <= 0 ? RuntimeHelpers.GetHashCode((object)model).ToString() : model.Id.GetValueOrDefault().ToString(), Model = model, FileName = string.IsNullOrWhiteSpace(filePath) ? "(Bild fehlt)" : Path.GetFileName(filePath), ImageUrl = imageUrl };
		}

		/// <summary>
		/// Makes one entry per language code with case-insensitive keys; a null value from the
		/// selector becomes an empty string.
		/// </summary>
		private Dictionary<string, string> createStringDictionary(
			ShopArticleModel model,
			IEnumerable<string> languageCodes,
			Func<ShopArticleLanguageModel, string> valueSelector)
		{
			return languageCodes.ToDictionary<string, string, string>((Func<string, string>)(code => code), (Func<string, string>)(code => valueSelector(model.GetLanguage(code, this._shopContext)) ?? string.Empty), (IEqualityComparer<string>)StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Same as createStringDictionary for decimal values, which are taken as they are.
		/// </summary>
		private Dictionary<string, Decimal> createDecimalDictionary(
			ShopArticleModel model,
			IEnumerable<string> languageCodes,
			Func<ShopArticleLanguageModel, Decimal> valueSelector)
		{
			return languageCodes.ToDictionary<string, string, Decimal>((Func<string, string>)(code => code), (Func<string, Decimal>)(code => valueSelector(model.GetLanguage(code, this._shopContext))), (IEqualityComparer<string>)StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Example: " de " gives "DE"; null gives the empty string.
		/// </summary>
		private static string normalizeLanguageCode(string languageCode)
		{
			return languageCode?.Trim().ToUpperInvariant() ?? string.Empty;
		}
	}
}
