/*
 * Supplies the font selection downloading icon from FontSelectionResources.cloud_download_95. It
 * is read on the first access of Downloading and then served from the private field.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class FontSelectionResourcesHolder: FontSelectionResourcesHolderBase
{
    [AllowNull]
    [MaybeNull]
    private byte[] _Downloading;

    public override byte[] Downloading
    {
        get
        {
            return _Downloading ?? (_Downloading = FontSelectionResources.cloud_download_95);
        }
    }

    public FontSelectionResourcesHolder()
    {
    }
}
