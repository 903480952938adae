/*
 * Serves the alert window's two images as byte arrays. Each is read from AlertWindowResources on
 * first access and kept in a private field, so later reads return the same array without another
 * lookup.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class AlertWindowResourcesHolder: AlertWindowResourcesHolderBase
{
    /// <summary>
    /// Stays null until PublishingOK32 is first read. The attributes let the field hold null
    /// without nullable warnings.
    /// </summary>
    [AllowNull]
    [MaybeNull]
    private byte[] _PublishingOK32;
    [AllowNull]
    [MaybeNull]
    private byte[] _PublishingStarted32;

    public override byte[] PublishingOK32
    {
        get
        {
            return _PublishingOK32 ?? (_PublishingOK32 = AlertWindowResources.svg_publishing_ok_32);
        }
    }

    public override byte[] PublishingStarted32
    {
        get
        {
            return _PublishingStarted32 ?? (_PublishingStarted32 = AlertWindowResources.svg_publishing_started_32);
        }
    }

    public AlertWindowResourcesHolder()
    {
    }
}
