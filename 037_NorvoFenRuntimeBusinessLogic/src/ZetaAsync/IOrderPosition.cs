namespace ZetaAsync;

/// <summary>Something ordered among its siblings by a position that it can store itself.</summary>
public interface IOrderPosition
{
    int OrderPosition { get; set; }

    void StoreOrderPosition(OrderPositionStoreInformation information);
}
