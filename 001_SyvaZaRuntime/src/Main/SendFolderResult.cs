namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Result of a folder upload.
    /// </summary>
    public class SendFolderResult : BaseResult
    {
    }
}
