/*
 * Result holder with a nullable Success, where null differs from false, and ShouldBuild defaulting
 * to false.
 */
namespace NorvoFen.Main.Shop.Filling
{
    public sealed class ShopActivateOrDeactivateFinishResult
    {
        public bool? Success { get; set; }

        public bool ShouldBuild { get; set; } = false;
    }
}
