namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy
{
    /// <summary>
    /// The answer to a taskbar buddy function call.
    /// </summary>
    public sealed class TaskBarBuddyFunctionCallResponseApiModel
    {
        public TaskBarBuddyPairApiModel[] Data { get; set; }
    }
}
