namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets
{
    /// <summary>
    /// A key and value pair of additional information.
    /// </summary>
    public sealed class WidgetInfoValueApiModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
