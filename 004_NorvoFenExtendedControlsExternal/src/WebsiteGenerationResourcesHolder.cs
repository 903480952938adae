/*
 * Supplies the light set's empty layout preview image through the base holder, loading it from the
 * resource class on first read and caching it in a field.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class WebsiteGenerationResourcesHolder : WebsiteGenerationResourcesHolderBase
{
   [AllowNull, MaybeNull]
   private Image layoutPreviewEmpty;

   public override System.Drawing.Image LayoutPreviewEmpty => layoutPreviewEmpty ??= WebsiteGenerationResources.layout_preview_empty;
}
