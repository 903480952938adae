namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

public static class ShopDiscountModelExtensions
{
    /// <summary>Whether an edit control has a discount to show or fill (none before one is chosen).</summary>
    public static bool IsNotNull(this ShopDiscountModel? model) => model != null;
}
