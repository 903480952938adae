using System.Drawing;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

// The picture the host gives for articles and categories without one (the lists show it in their place).
public sealed partial class ShopContext
{
    public Image? ShopImageNone { get; private set; }

    public ShopContext SetShopImageNone(Image? image)
    {
        ShopImageNone = image;
        return this;
    }
}
