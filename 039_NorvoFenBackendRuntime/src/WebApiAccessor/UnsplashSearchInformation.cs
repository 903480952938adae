namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Which Unsplash photos to list: a search text (empty lists the current photos) and the page.
    /// </summary>
    public sealed class UnsplashSearchInformation
    {
        public string Query { get; set; }

        public int Page { get; set; }

        public int PerPage { get; set; }
    }
}
