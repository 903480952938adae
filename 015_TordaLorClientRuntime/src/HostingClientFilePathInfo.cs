/*
 * Holds one local path and one remote path as settable strings.
 */
namespace TordaLor.ClientRuntime;

public sealed class HostingClientFilePathInfo
{
   public string LocalFilePath { get; set; }

   public string RemoteFilePath { get; set; }
}
