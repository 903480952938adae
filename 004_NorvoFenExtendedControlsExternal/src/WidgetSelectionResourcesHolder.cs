/*
 * Supplies the light set's default widget placeholder image through the base holder, loading it
 * from the resource class on first read and then returning the cached instance.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class WidgetSelectionResourcesHolder : WidgetSelectionResourcesHolderBase
{
   [AllowNull, MaybeNull]
   private Image defaultWidgetImagePlaceholder;

   public override System.Drawing.Image DefaultWidgetImagePlaceholder => defaultWidgetImagePlaceholder ??= WidgetSelectionResources.default_widget_image_placeholder;
}
