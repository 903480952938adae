/*
 * Holds the edit state of an option value: the selected legal entity, the entities to choose from,
 * and the values per language. The constructor creates empty collections, and the init setters can
 * replace them with collections the caller supplies.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

internal sealed record ShopArticleOptionValueEditModel
{
	private readonly List<ShopLegalEntityModel> m_legalEntities;
	private readonly Dictionary<string, string> m_valueByLanguageCode;

	public ShopArticleOptionValueEditModel()
	{
		m_legalEntities = new List<ShopLegalEntityModel>();
		// Language codes match case-insensitively, so "DE" and "de" share one entry; a dictionary
		// supplied through init keeps its own comparer.
		m_valueByLanguageCode = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
	}

	public int? SelectedLegalEntityId { get; set; }

	public List<ShopLegalEntityModel> LegalEntities
	{
		get => m_legalEntities;
		init => m_legalEntities = value;
	}

	public Dictionary<string, string> ValueByLanguageCode
	{
		get => m_valueByLanguageCode;
		init => m_valueByLanguageCode = value;
	}
}
