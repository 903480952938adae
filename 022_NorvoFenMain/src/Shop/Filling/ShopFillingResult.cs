/*
 * Result of a shop fill, holding a message text.
 */
namespace NorvoFen.Main.Shop.Filling
{
  public sealed class ShopFillingResult
  {
    #region Properties

    public string Message
    {
      get;
      set;
    }

    #endregion
  }
}
