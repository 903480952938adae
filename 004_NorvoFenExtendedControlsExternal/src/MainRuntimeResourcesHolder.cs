/*
 * Supplies runtime images for the light theme from MainRuntimeResources: four SVGs as raw byte
 * arrays and one System.Drawing Image. Each property fills its private field on first read with
 * ??= and returns the cached value afterwards. The resource class is therefore consulted once per
 * holder instance unless it returned null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class MainRuntimeResourcesHolder : MainRuntimeResourcesHolderBase
    {
        [AllowNull, MaybeNull] private byte[] _largeStyleArticleImage;
        public override byte[] LargeStyleArticleImage => _largeStyleArticleImage ??= MainRuntimeResources.SvgImg_LargeStyleArticle;

        [AllowNull, MaybeNull] private byte[] _smallErrorImage;
        public override byte[] SmallErrorImage => _smallErrorImage ??= MainRuntimeResources.svg_small_error;

        [AllowNull, MaybeNull] private byte[] _smallOkImage;
        public override byte[] SmallOkImage => _smallOkImage ??= MainRuntimeResources.svg_small_ok;

        [AllowNull, MaybeNull] private Image _shopImageNone;
        /// <summary>
        /// Unlike the other members, this caches an Image object rather than bytes.
        /// </summary>
        public override Image ShopImageNone => _shopImageNone ??= MainRuntimeResources.image_placeholder_grey;

        [AllowNull, MaybeNull] private byte[] _itemTemplateImage;
        public override byte[] ItemTemplateImage => _itemTemplateImage ??= MainRuntimeResources.SvgImg_ItemTemplate;
    }
}
