/*
 * Object returned as the payload when the backup dialog is confirmed.
 */
namespace NorvoFen.Main.Backup.Configure
{
    public sealed class BackupConfigurationComponentResult
    {
        public BackupConfigurationComponentResult()
        {
        }
    }
}
