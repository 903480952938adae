namespace NorvoFen.BaseImaging;

/// <summary>
/// WebP compression mode for lossy and lossless compression. Default is lossy.
/// </summary>
public enum ZetaImagingWebPCompressionMode
{
    /// <summary>
    /// Lossy is the zero value and also the default parameter for copying.
    /// </summary>
    Lossy,
    Lossless,
}
