namespace ZetaAsync
{
    /// <summary>
    /// An item of a list that the user orders by hand, with a fractional position (an item dropped between
    /// two others gets a position between theirs), and how it stores that position.
    /// </summary>
    public interface IOrderPositionFloat
    {
        double OrderPosition { get; set; }

        void StoreOrderPosition(OrderPositionStoreInformation information);
    }
}
