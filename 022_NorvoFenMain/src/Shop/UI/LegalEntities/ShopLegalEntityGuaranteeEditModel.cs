/*
 * Mutable record of editable guarantee settings; record equality compares all seven properties by
 * value, so two copies with the same settings are equal.
 */
namespace NorvoFen.Main.Shop.UI.LegalEntities;

public sealed record ShopLegalEntityGuaranteeEditModel
{
    public bool Enabled { get; set; }

    public int PlacementMode { get; set; }

    public int DisplayMode { get; set; }

    public int NoticeSource { get; set; }

    public string? NoticeFileOid { get; set; }

    public string? NoticeLanguageCode { get; set; }

    public string? NoticeAlternativeText { get; set; }
}
