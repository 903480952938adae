namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// Whether and how an upload is protected by a password.
    /// </summary>
    public sealed class PasswordHandling
    {
        public bool Use { get; set; }

        public string Password { get; set; }

        public UploadPasswordMode PasswordMode { get; set; }
    }
}
