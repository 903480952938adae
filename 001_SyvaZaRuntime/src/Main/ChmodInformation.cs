/*
 * Request data for a mode change, pairing one mode string with one remote path.
 */
namespace SyvaZa.Runtime.Main
{
    public class ChmodInformation : BaseInformation
    {
        public string Mode { get; set; }

        public string RemotePath { get; set; }
    }
}
