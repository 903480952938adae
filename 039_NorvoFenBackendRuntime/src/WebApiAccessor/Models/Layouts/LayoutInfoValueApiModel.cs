namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts
{
    /// <summary>
    /// A key and value pair of additional information.
    /// </summary>
    public sealed class LayoutInfoValueApiModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
