namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy
{
    /// <summary>
    /// A function call of the taskbar buddy; the function and its arguments travel as pairs.
    /// </summary>
    public sealed class TaskBarBuddyFunctionCallRequestApiModel
    {
        public string ApiKey { get; set; }

        public TaskBarBuddyPairApiModel[] Data { get; set; }

        public TaskBarBuddyEnvironmentInfoApiModel EnvironmentInfo { get; set; }
    }
}
