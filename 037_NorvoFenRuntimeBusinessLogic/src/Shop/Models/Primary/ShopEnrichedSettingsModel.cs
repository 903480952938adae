namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>The shop's settings row together with what the settings screens show beside it.</summary>
public class ShopEnrichedSettingsModel
{
    public ShopSettingsModel CoreModel { get; set; } = new();

    /// <summary>True when only the simple shop (one legal entity) is used.</summary>
    public bool IsSimpleShopMode { get; set; }

    /// <summary>In the simple shop: its one legal entity (the default one; a new one while none is stored).</summary>
    public ShopLegalEntityModel? SimpleModeLegalEntity { get; set; }
}
