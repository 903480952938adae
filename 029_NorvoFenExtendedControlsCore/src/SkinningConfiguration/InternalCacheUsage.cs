namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration
{
    /// <summary>
    /// Use is the zero value, so an unset field means Use.
    /// </summary>
    public enum InternalCacheUsage
    {
        Use,
        Bypass,

        // The caches hold the images of the current skin only (they are emptied on a skin switch).
        CurrentSkin = Use
    }
}
