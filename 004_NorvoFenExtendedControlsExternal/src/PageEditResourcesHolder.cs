/*
 * Holds five default page SVGs for the page editor as byte arrays, numbered 01 to 05 in
 * PageEditResources. Each property reads its resource once with ??= and caches it in a private
 * field. The fields are independent, so reading Page03 loads nothing else.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class PageEditResourcesHolder : PageEditResourcesHolderBase
    {
        [AllowNull, MaybeNull] private byte[] _page01;
        /// <summary>
        /// A null resource leaves _page01 empty, so it is fetched again on the next read.
        /// </summary>
        public override byte[] Page01 => _page01 ??= PageEditResources.svg_default_page_01;

        [AllowNull, MaybeNull] private byte[] _page02;
        public override byte[] Page02 => _page02 ??= PageEditResources.svg_default_page_02;

        [AllowNull, MaybeNull] private byte[] _page03;
        public override byte[] Page03 => _page03 ??= PageEditResources.svg_default_page_03;

        [AllowNull, MaybeNull] private byte[] _page04;
        public override byte[] Page04 => _page04 ??= PageEditResources.svg_default_page_04;

        [AllowNull, MaybeNull] private byte[] _page05;
        public override byte[] Page05 => _page05 ??= PageEditResources.svg_default_page_05;
    }
}
