namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc
{
    /// <summary>
    /// One link target of the freeware notice and how often it is used.
    /// </summary>
    public sealed class MiscLinkDestinationApiModel
    {
        public int Count { get; set; }

        public string Url { get; set; }
    }
}
