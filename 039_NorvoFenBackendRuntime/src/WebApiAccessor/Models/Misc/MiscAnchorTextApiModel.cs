namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc
{
    /// <summary>
    /// One link text of the freeware notice and how often it is used.
    /// </summary>
    public sealed class MiscAnchorTextApiModel
    {
        public int Count { get; set; }

        public bool NoFollow { get; set; }

        public string Text { get; set; }
    }
}
