namespace NorvoFen.LicensingV17;

using System;
using System.Runtime.Serialization;
using NorvoFen.LicensingV17.Exceptions;

[Serializable]
public class LicensingException : Exception
{
    public enum LicensingExceptionTypes
    {
        /// <summary>
        /// general license-exception
        /// </summary>
        General,
        LicenseLimitExceeded,
        ActivationToleranceExceeded,
        LicenseKeyInvalid,
        LicenseKeyBlocked,
        WebSelfcheckError,
        LicenseActivationFailed
    }

    /// <summary>
    /// Only set by the type and args constructor; the other constructors leave it as General.
    /// </summary>
    public LicensingExceptionTypes Type { get; }

    public LicensingExceptionArgs Args { get; }

    public LicensingException()
    {
    }

    public LicensingException(string message)
        : base(message)
    {
    }

    public LicensingException(LicensingExceptionTypes type, LicensingExceptionArgs args)
        : base($"{type}: {args.FeatureTypeUIName} ({args.CurrentCount} of {args.LicenseLimitCount}).")
    {
        this.Type = type;
        this.Args = args;
    }

    public LicensingException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected LicensingException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
