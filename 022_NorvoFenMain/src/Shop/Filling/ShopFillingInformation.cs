/*
 * Input for a shop fill: the shop context, a cancellation handle and the e-mail address written
 * into the shop settings.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.Main.Shop.Filling
{
  public sealed class ShopFillingInformation
  {
    #region Properties

    public ShopContext Context
    {
      get;
      set;
    }

    public Cancelable Cancelable
    {
      get;
      set;
    }

    public string EMail
    {
      get;
      set;
    }

    #endregion
  }
}
