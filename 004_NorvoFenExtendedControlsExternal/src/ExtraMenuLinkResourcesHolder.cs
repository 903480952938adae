/*
 * Holds the extra menu link icon: the first read of Link loads ExtraMenuLinkResources.link_72 into
 * a field, and later reads return that cached array.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class ExtraMenuLinkResourcesHolder: ExtraMenuLinkResourcesHolderBase
{
    [AllowNull]
    [MaybeNull]
    private byte[] _Link;

    public override byte[] Link
    {
        get
        {
            return _Link ?? (_Link = ExtraMenuLinkResources.link_72);
        }
    }

    public ExtraMenuLinkResourcesHolder()
    {
    }
}
