/*
 * Provides two SVG byte arrays for assets, both drawn from MainRuntimeResources: the default
 * widget style image and the file drop background. Each getter fills its own field on the first
 * read, so each lookup runs at most once per holder instance when the resource returns non-null.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class AssetResourcesHolder: AssetResourcesHolderBase
{
    [AllowNull]
    [MaybeNull]
    private byte[] _DefaultWidgetStyleImage;
    [AllowNull]
    [MaybeNull]
    private byte[] _FileDropBackgroundSvgImage;

    public override byte[] DefaultWidgetStyleImage
    {
        get
        {
            // The cached array is shared by every caller, so its contents are common to all later
            // reads.
            return _DefaultWidgetStyleImage ?? (_DefaultWidgetStyleImage = MainRuntimeResources.SvgImg_DefaultWidgetStyle);
        }
    }

    public override byte[] FileDropBackgroundSvgImage
    {
        get
        {
            return _FileDropBackgroundSvgImage ?? (_FileDropBackgroundSvgImage = MainRuntimeResources.SvgImg_FileDropBackground);
        }
    }

    public AssetResourcesHolder()
    {
    }
}
