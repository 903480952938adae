using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>The options of an article sort by their stored position, then by their ID.</summary>
public sealed partial class ShopArticleOptionViewModel : IComparable<ShopArticleOptionViewModel>, IComparable
{
    public int CompareTo(ShopArticleOptionViewModel? other)
    {
        if (other == null) return 1;
        var byPosition = Model.OrderPosition.CompareTo(other.Model.OrderPosition);
        return byPosition != 0 ? byPosition : (Model.Id ?? 0).CompareTo(other.Model.Id ?? 0);
    }

    int IComparable.CompareTo(object? obj) => CompareTo(obj as ShopArticleOptionViewModel);
}

/// <summary>
/// The values of an option can be dragged between two others in the lists: a value then takes a
/// position halfway between theirs (2.5 between 2 and 3). Stored, the option's values are numbered
/// again 1, 2, 3, ... in that order, as the stored positions are whole numbers; a whole position is
/// stored as it is.
/// </summary>
public sealed partial class ShopArticleOptionValueViewModel : IOrderPositionFloat, IComparable<ShopArticleOptionValueViewModel>, IComparable
{
    private double? _orderPosition;

    public double OrderPosition
    {
        get => _orderPosition ?? Model.OrderPosition;
        set => _orderPosition = value;
    }

    public void StoreOrderPosition(OrderPositionStoreInformation information)
    {
        OrderPositionHelper.SafeStoreOrderPosition(information, () =>
        {
            var context = information.ShopContext
                          ?? information.WebProject?.CreateShopContext()
                          ?? throw new InvalidOperationException("Für die Position des Optionswerts fehlt der Shop.");
            var controller = new ShopArticleOptionValueController(context);
            var position = OrderPosition;
            _orderPosition = null;

            if (position == Math.Floor(position))
            {
                Model.OrderPosition = (int)position;
                controller.Store(Model);
                return;
            }

            var siblings = Model.ArticleOption?.Values ?? new List<ShopArticleOptionValueModel> { Model };
            var ordered = siblings.Where(v => v != Model).Select(v => (value: v, position: (double)v.OrderPosition))
                .Append((value: Model, position))
                .OrderBy(v => v.position).ThenBy(v => v.value.Id ?? int.MaxValue)
                .Select(v => v.value)
                .ToList();
            for (var index = 0; index < ordered.Count; index++)
            {
                if (ordered[index] != Model && ordered[index].OrderPosition == index + 1) continue;
                ordered[index].OrderPosition = index + 1;
                controller.Store(ordered[index]);
            }
        });
    }

    public int CompareTo(ShopArticleOptionValueViewModel? other)
    {
        if (other == null) return 1;
        var byPosition = OrderPosition.CompareTo(other.OrderPosition);
        return byPosition != 0 ? byPosition : (Model.Id ?? 0).CompareTo(other.Model.Id ?? 0);
    }

    int IComparable.CompareTo(object? obj) => CompareTo(obj as ShopArticleOptionValueViewModel);
}
