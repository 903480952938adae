/*
 * True when the license includes the shop feature.
 */
using NorvoFen.LicensingV17;

namespace NorvoFen.Main.Shop.Helper
{
   public static class ShopLimitedInfoHelper
   {
      public static bool IsUnlimited => LicenseManager.Instance.HasFeature(FeatureTypes.Feature_Shop);
   }
}
