namespace ZetaAsync
{
    /// <summary>
    /// An item of a list that the user orders by hand: its position in the list and how it stores
    /// that position (the callers name it in the namespace of the maker's async library; it lies here,
    /// not in that stand-in, because the store information names project types).
    /// </summary>
    public interface IOrderPosition
    {
        int OrderPosition { get; set; }

        void StoreOrderPosition(OrderPositionStoreInformation information);
    }
}
