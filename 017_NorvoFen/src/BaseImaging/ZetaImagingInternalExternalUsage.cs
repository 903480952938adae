namespace NorvoFen.BaseImaging;

/// <summary>
/// Selects in-process or helper-process imaging; Automatic decides from process bitness and, where
/// given, image size.
/// </summary>
public enum ZetaImagingInternalExternalUsage
{
    /// <summary>
    /// Decides by system information (Number of bytes supported by system. If 32bit system, external is applied). 
    /// Or automatically in case of fuction call with threshold values
    /// </summary>
    Automatic = 0,

    /// <summary>
    /// Defines explicitly internal usage
    /// </summary>
    Internal = 1,

    /// <summary>
    /// Defines explicitly external usage
    /// </summary>
    External = 2,
}
