using System;

namespace NorvoFen.LicensingV16
{
    public class LicenseActivationProgressEventArgs : EventArgs
    {
        public string Status { get; set; }
    }
}
