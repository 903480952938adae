namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc
{
    /// <summary>
    /// Asks for the notice that freeware websites show.
    /// </summary>
    public sealed class MiscFreewareVersionNotifyRequestApiModel
    {
    }
}
