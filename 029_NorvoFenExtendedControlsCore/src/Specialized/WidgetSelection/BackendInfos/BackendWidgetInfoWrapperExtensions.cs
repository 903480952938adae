/*
 * Compares wrappers by null state and Index, decides SVG versus bitmap content from the SvgImage
 * data length, and returns the bitmap with a skin placeholder as fallback.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;

internal static class BackendWidgetInfoWrapperExtensions
{
    /// <summary>
    /// Prüft auf Änderung des anzuzeigenden Bildes anhand des Index.
    /// </summary>
    /// <param name="before">Vorher-Zustand.</param>
    /// <param name="after">Nachher-Zustand.</param>
    public static bool WasChanged(this BackendWidgetInfoWrapper before, BackendWidgetInfoWrapper after)
    {
        // Both flags are taken first so the two null checks below settle every case in which
        // either side is null. Only then are the indexes compared.
        Boolean bot = before.IsEmpty();
        Boolean bat = after.IsEmpty();
        if (bot && bat)
        {
            return false;
        }

        // Exactly one side is null here, which counts as a change.
        if (bot || bat)
        {
            return true;
        }
        
        return before?.Index != after?.Index;
    }

    private static Boolean IsEmpty(this BackendWidgetInfoWrapper one)
    {
        // Equivalent to a null check.
        return one switch
        {
            null => true,
            _ => false
        };
    }
    
    /// <summary>
    /// Liefert true, wenn SVG-Daten vorhanden sind.
    /// </summary>
    public static Boolean IsSvgImage(this BackendWidgetInfoWrapper one)
    {
        var backingData = one?.UnderlyingInfo?.SvgImage;
        // True only when the wrapper, UnderlyingInfo and SvgImage are all non-null and Length is
        // above zero. A null wrapper or empty data therefore takes the bitmap path.
        return backingData is { Length: > 0 };
    }
    
    /// <summary>
    /// Mirror of WasChanged: the result is always its negation. Two nulls are equal, and a null
    /// against a non-null is unequal.
    /// </summary>
    public static Boolean IsEqualTo(this BackendWidgetInfoWrapper one, BackendWidgetInfoWrapper two)
    {
        Boolean bot = one.IsEmpty();
        Boolean bat = two.IsEmpty();
        if (bot && bat)
        {
            return true;
        }

        if (bot || bat)
        {
            return false;
        }
        
        return one?.Index == two?.Index;
    }

    public static System.Drawing.Image GetBitmapImage(this BackendWidgetInfoWrapper wrapper)
    {
        if (wrapper.IsSvgImage())
        {
            // Guards callers from treating SVG content as a bitmap.
            throw new Exception("Bitmap-Bild erwartet.");
        }

        // When no bitmap is set, the current skin's placeholder image is returned, so the painter
        // always receives an image to scale.
        return
            wrapper.UnderlyingInfo?.BitmapImage
            ?? ProducerSkinManager.Instance.CurrentSkin.ExternalResources.WidgetSelectionResourcesHolder.DefaultWidgetImagePlaceholder;
    }
}
