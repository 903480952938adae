using System;
using NorvoFen.LicensingV16.Properties;

namespace NorvoFen.LicensingV16
{
    [Serializable]
    public sealed class LicenseActivationFailedException : Exception
    {
        public enum LicenseActivationFailedErrorCode
        {
            Unknown = 0,
            InvalidKey = 1,
            KeyDoesNotExist = 2,
            InvalidInstallationID = 3,
            KeyBlocked = 4,
            TooManyActivations = 5,
            TooManyDifferentActivations = 6,

            // What kind of problem stopped an activation, as the main program's licensing wizard tells them apart.
            UnknownProblem = Unknown,
            UserError = 7,
            BackendLicensingServerError = 8,
            UserBackendCommunicationProblem = 9,
            LicensingClientProgramError = 10,
            RuntimeProgramError = 11,
            SoftwareModificationDetected = 12
        }

        public LicenseActivationFailedException(LicenseActivationFailedErrorCode errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
            Data.Add(Resources.LicenseActivationFailedException_LicenseActivationFailedException_Error_code, ErrorCode);
        }

        public LicenseActivationFailedException()
        {
        }

        public LicenseActivationFailedException(string message)
            : base(message)
        {
        }

        public LicenseActivationFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public LicenseActivationFailedErrorCode ErrorCode { get; }

        public override string Message => string.Format(Resources.LicenseActivationFailedException_Message__0__1_Error_code____2__, base.Message, Environment.NewLine, ErrorCode);
    }
}
