/*
 * Exposes an online image definition's file extension, byte size, full pixel dimensions and import
 * date through the list-view item info interface. Each property reads the wrapped definition on
 * every access rather than copying its values.
 */
using System;
using ServiceReferenceOnlineImageLibrary;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

/// <summary>
/// Small adapter that exposes an
/// <see cref="OnlineImageLibraryImageDefinition" /> as an
/// <see cref="IImageListViewItemInfoProvider" /> (date, size, dimensions,
/// extension).
/// </summary>
internal class ImageListViewItemInfoProvider : IImageListViewItemInfoProvider
{
    public ImageListViewItemInfoProvider(OnlineImageLibraryImageDefinition imageDefinition) =>
        ImageDefinition = imageDefinition;

    public OnlineImageLibraryImageDefinition ImageDefinition { get; }

    public object Tag { get; set; }

    public string FileExtension => ZspPathHelper.GetExtension(this.ImageDefinition?.FileName);

    /// <summary>
    /// With no definition, size and dimensions fall back to 0 and the date to DateTime.MinValue, so
    /// callers always get a value.
    /// </summary>
    public long FileSize => this.ImageDefinition?.FileSize ?? 0;

    public int PixelWidth => this.ImageDefinition?.FullWidthPixel ?? 0;

    public int PixelHeight => this.ImageDefinition?.FullHeightPixel ?? 0;

    public DateTime FileDate => this.ImageDefinition?.DateImported ?? DateTime.MinValue;
}
