/*
 * Holds the view models for editing a shop article: category rows, image rows and the editable
 * article record. The category row derives its icon and row CSS classes from IsActive alone. The
 * image row wraps a required ShopArticleImageModel and reads its ImageOid and OrderPosition
 * straight from it. The edit record keeps per-language texts and prices in dictionaries with
 * case-insensitive keys.
 */
using System;
using System.Collections.Generic;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;

namespace NorvoFen.Main.Shop.UI.Articles
{
    internal sealed class ShopArticleCategoryEditRow
    {
        #region Properties (7)
        public int Id { get; set; }

        /// <summary>
        /// Read-only and recomputed on each access: inactive rows get "bi bi-folder-x", active rows
        /// get "bi bi-folder".
        /// </summary>
        public string IconCssClass
        {
            get
            {
                if (!this.IsActive)
                    return "bi bi-folder-x";

                return "bi bi-folder";
            }
        }

        /// <summary>
        /// Defaults to true, so a new row shows the active icon and an empty row class until it is
        /// set to false.
        /// </summary>
        public bool IsActive { get; set; } = true;

        public bool IsChecked { get; set; }

        public string Name { get; set; } = string.Empty;

        public int? ParentId { get; set; }

        /// <summary>
        /// Active rows return an empty string, so they get no extra class.
        /// </summary>
        public string RowCssClass
        {
            get
            {
                if (!this.IsActive)
                    return "zp-shop-article-inactive";

                return string.Empty;
            }
        }
        #endregion Properties
    }

    internal sealed class ShopArticleImageEditRow
    {
        #region Properties (6)
        public required string Key { get; init; }

        /// <summary>
        /// Forwards to Model on every read, so it reflects later changes to the model rather than a
        /// copy taken at construction.
        /// </summary>
        public string ImageOid => this.Model.ImageOid;

        /// <summary>
        /// Neither required nor defaulted, so it may be null.
        /// </summary>
        public string ImageUrl { get; init; }

        public string FileName { get; init; } = string.Empty;

        /// <summary>
        /// Being required, it must be set in the object initializer, which keeps the forwarding
        /// properties from reading a null model.
        /// </summary>
        public required ShopArticleImageModel Model { get; init; }

        public int OrderPosition => this.Model.OrderPosition;
        #endregion Properties
    }

    /// <summary>
    /// As a record, generated equality compares the collection properties by reference, not by
    /// their contents.
    /// </summary>
    internal sealed record ShopArticleEditModel
    {
        #region Properties (33)
        public bool AllowOrdersWithZeroInStock { get; set; }

        public bool AllowOrdersWithZeroInStockDefault { get; set; }

        public List<ShopArticleCategoryEditRow> CategoryRows { get; init; } = [];

        /// <summary>
        /// The ignore-case comparer makes keys like "DE" and "de" map to the same entry; the other
        /// language-keyed dictionaries use it too.
        /// </summary>
        public Dictionary<string, string> DescriptionByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public string Ean { get; set; }

        public Dictionary<string, ShopLocalizedGaranEditRow> GaranByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public string GaranLabelFileOid { get; set; }

        public string GaranLanguageCode { get; set; } = "de";

        public string GaranTermsFileOid { get; set; }

        public string GaranTermsUrl { get; set; }

        public string GrundpreisBasiseinheitUnit { get; set; }

        public decimal GrundpreisBasiseinheitValue { get; set; }

        public string GrundpreisMasseinheitUnit { get; set; }

        public decimal GrundpreisMasseinheitValue { get; set; }

        public bool FreeShipping { get; set; } = false;

        public bool IsActive { get; set; }

        public bool IsPhysicalGoods { get; set; } = true;

        public List<ShopLegalEntityModel> LegalEntities { get; init; } = [];

        public int LegalGuaranteeNoticeMode { get; set; }

        public string Number { get; set; }

        public Dictionary<string, string> NameByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, decimal> NonReducedPriceByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, decimal> PriceByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// As a set, adding an already selected category id leaves it unchanged.
        /// </summary>
        public HashSet<int> SelectedCategoryIds { get; init; } = [];

        public int? SelectedLegalEntityId { get; set; }

        public Dictionary<string, string> SeoDescriptionByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, string> SeoNameByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, string> ShortDescriptionByLanguageCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);

        public bool StockManagementDefault { get; set; }

        public bool UseGrundpreis { get; set; }

        public bool UseStockManagement { get; set; }

        public int VatFactorToUse { get; set; }

        public decimal Weight { get; set; }
        #endregion Properties
    }
}
