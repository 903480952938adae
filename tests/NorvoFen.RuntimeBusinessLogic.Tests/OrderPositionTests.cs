using NorvoFen.RuntimeBase.Model;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class OrderPositionTests
{
    private sealed class Item : IOrderPosition
    {
        public int OrderPosition { get; set; }

        public int Stored { get; private set; }

        public void StoreOrderPosition(OrderPositionStoreInformation information) => OrderPositionHelper.SafeStoreOrderPosition(information, () => Stored++);
    }

    [Fact]
    public void PositionsThatDoNotRiseAreRaisedAndStoredOnce()
    {
        var items = new[] { 0, 5, 3, 3, 9 }.Select(p => new Item { OrderPosition = p }).ToList();

        Assert.True(OrderPositionHelper.EnsureOrderPositionsSet(items, new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous }));
        Assert.Equal(new[] { 0, 5, 6, 7, 9 }, items.Select(i => i.OrderPosition));
        Assert.Equal(new[] { 0, 0, 1, 1, 0 }, items.Select(i => i.Stored));

        Assert.False(OrderPositionHelper.EnsureOrderPositionsSet(items, new OrderPositionStoreInformation()));
    }
}
