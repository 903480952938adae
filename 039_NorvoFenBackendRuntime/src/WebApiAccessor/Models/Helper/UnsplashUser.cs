namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// The photographer of an Unsplash photo.
    /// </summary>
    public sealed class UnsplashUser
    {
        public string Name { get; set; }
    }
}
