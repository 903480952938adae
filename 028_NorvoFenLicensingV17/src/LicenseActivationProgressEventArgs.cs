namespace NorvoFen.LicensingV17;

using System;

/// <summary>
/// Arguments to read the progress of activation.
/// </summary>
public class LicenseActivationProgressEventArgs : EventArgs
{
    /// <summary>
    /// Gets the code.
    /// </summary>
    public string Status { get; set; }
}
