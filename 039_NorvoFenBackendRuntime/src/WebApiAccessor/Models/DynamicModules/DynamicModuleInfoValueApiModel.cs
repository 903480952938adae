namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules
{
    /// <summary>
    /// A key and value pair of additional information.
    /// </summary>
    public sealed class DynamicModuleInfoValueApiModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
