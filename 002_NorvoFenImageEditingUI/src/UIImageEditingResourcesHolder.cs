/*
 * Caches four images from UIImageEditingResources. The first read of each property fetches the
 * resource and stores it, and later reads return that stored instance.
 */
using System.Diagnostics.CodeAnalysis;

namespace NorvoFen.ImageEditing.UI;

[ SuppressMessage("ReSharper", "MemberCanBeInternal") ]
[ SuppressMessage("ReSharper", "InconsistentNaming") ]
internal static class UIImageEditingResourcesHolder
{
    public static Image Bullet => _i1 ??= UIImageEditingResources.bullet;
    public static Image Filter => _i2 ??= UIImageEditingResources.filter;
    public static Image OverlayBlack => _i3 ??= UIImageEditingResources.overlay_black;
    public static Image OverlayWhite => _i4 ??= UIImageEditingResources.overlay_white;
    
    private static Image? _i1, _i2, _i3, _i4;
}
