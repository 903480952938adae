/*
 * Result data returned by a confirmed shop settings modal, carrying the SavedChanges flag.
 */
namespace NorvoFen.Main.Shop.UI.Settings;

public sealed class ShopSettingsComponentResult
{
    public bool SavedChanges { get; init; }
}
