using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

// The legal guarantee notice of a legal entity (its own choices over the shop's settings) and its list row.
public partial class ShopLegalEntityModel
{
    /// <summary>Null: the shop's setting.</summary>
    public bool? GuaranteeLabelsEnabledOverride { get; set; }

    /// <summary>Where the notice is placed (the editor's choice as an int); null: the shop's setting.</summary>
    public int? LegalGuaranteeNoticePlacementOverride { get; set; }

    /// <summary>How the notice is shown (the editor's choice as an int); null: the shop's setting.</summary>
    public int? LegalGuaranteeNoticeDisplayModeOverride { get; set; }

    /// <summary>Where the notice comes from (the editor's choice as an int: the official text or a file).</summary>
    public int LegalGuaranteeNoticeSource { get; set; }

    public string? LegalGuaranteeNoticeFileOid { get; set; }

    public string? LegalGuaranteeNoticeAlternativeText { get; set; }

    public ShopLegalEntityViewModel ToViewModel(ShopContext context) => new(this);
}

public partial class ShopPaymentMethodModel
{
    public ShopPaymentMethodViewModel ToViewModel(ShopContext context) => new(this, context);
}

public partial class ShopShipmentCostSetModel
{
    public ShopShipmentCostSetViewModel ToViewModel(ShopContext context) => new(this);
}

public partial class ShopShipmentCostModel
{
    /// <summary>The row of the list; amounts in the format of the set's legal entity, else of the project's default one.</summary>
    public ShopShipmentCostViewModel ToViewModel(Webbing.Projects.WebProject project) =>
        new(this, ShipmentCostSet?.LegalEntity ?? ShopViewModelFormat.DefaultEntity(project?.CreateShopContext()));
}

public partial class ShopSettingsModel
{
    public bool GuaranteeLabelsEnabled { get; set; }

    /// <summary>Where the legal guarantee notice is placed (the editor's choice as an int).</summary>
    public int LegalGuaranteeNoticePlacement { get; set; }

    /// <summary>How the legal guarantee notice is shown (the editor's choice as an int).</summary>
    public int LegalGuaranteeNoticeDisplayMode { get; set; }

    public string? LegalGuaranteeNoticeFileOid { get; set; }

    public string? LegalGuaranteeNoticeLanguageCode { get; set; }
}
