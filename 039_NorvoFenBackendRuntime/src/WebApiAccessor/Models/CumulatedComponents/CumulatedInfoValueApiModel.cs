namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// A key and value pair of additional information.
    /// </summary>
    public sealed class CumulatedInfoValueApiModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
