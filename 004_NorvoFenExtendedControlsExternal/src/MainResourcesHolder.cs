/*
 * Exposes two small SVG icons as raw byte arrays from MainResources. Each is fetched on first read
 * and then kept in its field; a null fetch leaves the field empty, so the next read fetches again.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class MainResourcesHolder : MainResourcesHolderBase
    {
        [AllowNull, MaybeNull] private byte[] _miniMinus;
        public override byte[] MiniMinus => _miniMinus ??= MainResources.svg_mini_minus;

        [AllowNull, MaybeNull] private byte[] _miniPlus;
        public override byte[] MiniPlus => _miniPlus ??= MainResources.svg_mini_plus;
    }
}
