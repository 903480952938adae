namespace ZetaAsync;

/// <summary>Keeps the order positions of siblings ascending in their list order.</summary>
public static class OrderPositionHelper
{
    /// <summary>
    /// Gives each item a position above the one before it (0, 1, 2 ... where they were not in order)
    /// and stores only the items whose position changed.
    /// </summary>
    public static void EnsureOrderPositionsSet(IEnumerable<IOrderPosition>? items, OrderPositionStoreInformation information)
    {
        var last = -1;
        foreach (var item in items ?? Array.Empty<IOrderPosition>())
        {
            if (item == null) continue;
            if (item.OrderPosition <= last)
            {
                item.OrderPosition = last + 1;
                item.StoreOrderPosition(information);
            }

            last = item.OrderPosition;
        }
    }
}
