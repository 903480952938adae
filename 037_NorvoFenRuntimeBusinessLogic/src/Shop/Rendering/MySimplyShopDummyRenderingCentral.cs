using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Rendering;

/// <summary>
/// What the shop's output (<see cref="ShopGenerator"/>) needs to know of a build without running one: the shop,
/// the flavour it is for, and where that flavour's output lies.
/// </summary>
public sealed class MySimplyShopDummyRenderingCentral
{
    public MySimplyShopDummyRenderingCentral(ShopContext shopContext, OutputFlavor outputFlavor)
    {
        ShopContext = shopContext ?? throw new ArgumentNullException(nameof(shopContext));
        StoreInformation = new StoreInformation(outputFlavor);
        InputOutputContexts = new NormalRenderingInputOutputContexts(shopContext.Project);
    }

    public ShopContext ShopContext { get; }

    public StoreInformation StoreInformation { get; }

    public IRenderingInputOutputContexts InputOutputContexts { get; }

    public DirectoryInfo GetOutputBaseFolder() => InputOutputContexts.GetOutputBaseFolder(StoreInformation);
}
