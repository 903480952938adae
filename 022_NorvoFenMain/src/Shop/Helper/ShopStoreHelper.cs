/*
 * Runs a store action if one is given; a null action is ignored.
 */
using System;

namespace NorvoFen.Main.Shop.Helper;

internal static class ShopStoreHelper
{
  #region Methods

  public static void ProtectStore(Action storeAction)
  {
    if (storeAction == null)
      return;

    storeAction();
  }

  #endregion
}
