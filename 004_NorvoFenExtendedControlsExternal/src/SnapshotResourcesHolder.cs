/*
 * Supplies the light set's snapshot placeholder images through the base holder's properties,
 * loading each from the resource class on first read and caching it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class SnapshotResourcesHolder : SnapshotResourcesHolderBase
{
   [AllowNull, MaybeNull]
   private Image noScreenshotAvailableImage;

   [AllowNull, MaybeNull]
   private Image noPreviewAvailableImage;

   /// <summary>
   /// If the resource yields null, the field stays null and the next read fetches it again.
   /// </summary>
   public override System.Drawing.Image NoScreenshotAvailableImage => noScreenshotAvailableImage ??= SnapshotResources.no_screenshot_available_light;
   public override System.Drawing.Image NoPreviewAvailableImage => noPreviewAvailableImage ??= SnapshotResources.no_preview_available_light;
}
