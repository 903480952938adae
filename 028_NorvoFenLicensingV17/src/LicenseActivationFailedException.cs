/*
 * Exception carrying a code that classifies why an activation failed. The constructor that takes a
 * code stores it in ErrorCode and also in Exception.Data under a key read from resources. Message
 * always appends the code to the base message on a new line, so an exception built without a code
 * reports Unknown. The enum mixes specific failure reasons, broad problem categories and alias
 * names that share values with earlier members.
 */
namespace NorvoFen.LicensingV17;

using System;
using LicensingV17.Properties;

/// <summary>
/// Represents an error produced during activation.
/// </summary>
public sealed class LicenseActivationFailedException : Exception
{
    /// <summary>
    /// Available error codes.
    /// </summary>
    public enum LicenseActivationFailedErrorCode
    {
        /// <summary>
        /// Default value. Unknown error.
        /// </summary>
        Unknown,
        /// <summary>
        /// Licence key is invalid.
        /// </summary>
        InvalidKey,
        /// <summary>
        /// Licence key does not exists.
        /// </summary>
        KeyDoesNotExist,
        /// <summary>
        /// Installation ID is invalid.
        /// </summary>
        InvalidInstallationID,
        /// <summary>
        /// Licence key has been blocked.
        /// </summary>
        KeyBlocked,
        /// <summary>
        /// Too many activations on this machine already.
        /// </summary>
        TooManyActivations,
        /// <summary>
        /// Too many activations on different machines already.
        /// </summary>
        TooManyDifferentActivations,
        /// <summary>
        /// No error (success marker).
        /// </summary>
        NoError,
        /// <summary>
        /// Members without an explicit value keep numbering on from NoError in declaration order,
        /// so inserting one in the middle changes the numeric value of every later member.
        /// </summary>
        LicenseDeactivated,
        LicenseExpired,
        GeneralWebserviceError,
        WrongWebserviceOutput,
        WebserviceError,
        CommunicationError,
        NoInternetConnection,
        NotBound,
        NoDataProduced,
        ActivationCodeWasSentAlreadyPerEMail,
        LicenseDataWasAlreadyUsed,
        CannotBindLicenseKeyToTheWantedProduct,
        CannotBindLicenseKeyToTheWantedProductVersion,
        // What kind of problem stopped an activation, as the main program's licensing wizard tells them apart.
        UserError,
        BackendLicensingServerError,
        UserBackendCommunicationProblem,
        LicensingClientProgramError,
        RuntimeProgramError,
        SoftwareModificationDetected,
        // Other names the callers use for the codes above.
        None = NoError,
        /// <summary>
        /// An alias has the same numeric value as its target, so comparisons treat the two as
        /// equal, and ToString or the Message text may show either name for that value.
        /// </summary>
        Ok = NoError,
        UnknownError = Unknown,
        UnknownProblem = Unknown,
        KeyInvalid = InvalidKey,
        NoMoreActivationsPossible = TooManyActivations,
        NoMoreDifferentActivationsPossible = TooManyDifferentActivations
    }

    /// <summary>
    /// Gets the error code.
    /// </summary>
    public LicenseActivationFailedErrorCode ErrorCode { get; }

    /// <summary>
    /// Constructor for a LicenseActivationFailedException.
    /// </summary>
    public LicenseActivationFailedException(LicenseActivationFailedErrorCode errorCode, string message)
        : base(message)
    {
        // Only this constructor sets ErrorCode; the others leave it at its default, Unknown, which
        // is the first member and so has the value 0.
        this.ErrorCode = errorCode;

        // Puts the code into the exception's Data dictionary under a key taken from resources, so
        // handlers that only read Data still see it.
        this.Data.Add(Resources.LicenseActivationFailedException_LicenseActivationFailedException_Error_code, this.ErrorCode);
    }

    /// <summary>
    /// Constructor for a LicenseActivationFailedException.
    /// </summary>
    public LicenseActivationFailedException()
    {
    }

    /// <summary>
    /// Constructor for a LicenseActivationFailedException.
    /// </summary>
    /// <param name="message">The message of the exception.</param>
    public LicenseActivationFailedException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Constructor for a LicenseActivationFailedException.
    /// </summary>
    /// <param name="message">The message of the exception.</param>
    /// <param name="inner">An inner exception.</param>
    public LicenseActivationFailedException(string message, Exception inner)
        : base(message, inner)
    {
    }

    /// <inheritdoc />
    public override string Message
    {
        get
        {
            // Passes the base message, a newline and ErrorCode as arguments 0, 1 and 2 of a format
            // string from resources; with no culture given, string.Format uses the current
            // culture.
            return string.Format(Resources.LicenseActivationFailedException_Message__0__1_Error_code____2__, base.Message, System.Environment.NewLine, this.ErrorCode);
        }
    }
}
