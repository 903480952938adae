namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration
{
    /// <summary>
    /// Use is the zero value, so an unset field means Use.
    /// </summary>
    public enum InternalCacheUsage
    {
        Use,
        Bypass
    }
}
