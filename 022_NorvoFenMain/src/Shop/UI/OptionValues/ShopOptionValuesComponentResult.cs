/*
 * Reports back from the option-values modal whether changes were saved.
 */
namespace NorvoFen.Main.Shop.UI.OptionValues;


public sealed class ShopOptionValuesComponentResult
{
    public bool SavedChanges { get; init; }
}
