namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// Asks what the online image library allows a licence.
    /// </summary>
    public sealed class OnlineImagePingRequestApiModel
    {
        public string LicenseKey { get; set; }
    }
}
