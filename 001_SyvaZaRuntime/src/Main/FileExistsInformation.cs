/*
 * Request data for an existence check on one remote file path.
 */
namespace SyvaZa.Runtime.Main
{
    public class FileExistsInformation : BaseInformation
    {
        public string RemoteFilePath { get; set; }
    }
}
