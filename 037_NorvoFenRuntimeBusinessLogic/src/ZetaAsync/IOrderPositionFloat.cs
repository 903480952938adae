namespace ZetaAsync
{
    /// <summary>
    /// As <see cref="IOrderPosition"/>, for lists where an item moved between two others takes the
    /// position halfway between them.
    /// </summary>
    public interface IOrderPositionFloat
    {
        double OrderPosition { get; set; }

        void StoreOrderPosition(OrderPositionStoreInformation information);
    }
}
