namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>A shop object that is one row of a shop table; <see cref="Id"/> is null until it is stored.</summary>
public interface IShopEntity
{
    int? Id { get; set; }
}
