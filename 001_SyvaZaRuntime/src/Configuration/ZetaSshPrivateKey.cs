using Rebex.Net;

namespace SyvaZa.Runtime.Configuration
{
    /// <summary>
    /// SSH private key of an SFTP connection, read from the key bytes and their passphrase.
    /// </summary>
    public class ZetaSshPrivateKey
    {
        public ZetaSshPrivateKey(byte[] keyData, string? passphrase)
        {
            PrivateKey = new SshPrivateKey(keyData, passphrase);
        }

        public SshPrivateKey PrivateKey { get; }
    }
}
