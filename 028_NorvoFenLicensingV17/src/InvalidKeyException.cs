/*
 * Exception type for a license key that fails validation; LicenseKeyer.CoreGetInstallationID
 * throws it with the parameterless constructor when the current key does not pass IsKeyValid and
 * throwing was requested.
 */
namespace NorvoFen.LicensingV17;

using System;

public class InvalidKeyException : Exception
{
    /// <summary>Creates a new InvalidKeyException.</summary>
    public InvalidKeyException()
    {
    }

    /// <summary>Creates a new InvalidKeyException.</summary>
    /// <param name="message">Exception message error</param>
    public InvalidKeyException(string message)
        : base(message)
    {
    }

    /// <summary>Creates a new InvalidKeyException.</summary>
    /// <param name="message">Exception message error</param>
    /// <param name="inner">Inner Exception</param>
    public InvalidKeyException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
