using System.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.Tools;

/// <summary>
/// Images of the current skin that the core's contexts get handed (the core has no skins).
/// </summary>
internal static class RuntimeBusinessLogicImageHelper
{
    /// <summary>
    /// The placeholder of a shop article without an image.
    /// </summary>
    public static Image ShopImageNone =>
        ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainRuntimeResourcesHolder.ShopImageNone;

    /// <summary>
    /// The SVG image a new widget style starts with.
    /// </summary>
    public static byte[] DefaultWidgetStyleImage =>
        ProducerSkinManager.Instance.CurrentSkin.ExternalResources.AssetResourcesHolder.DefaultWidgetStyleImage;
}
