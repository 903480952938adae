namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy
{
    /// <summary>
    /// A named value, as text or binary.
    /// </summary>
    public sealed class TaskBarBuddyPairApiModel
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public byte[] ValueBinary { get; set; }
    }
}
