// Stand-in for Rebex's certificate chain: a client certificate with its private key, loaded from a
// PFX/PKCS#12 file.
using System.Security.Cryptography.X509Certificates;

namespace Rebex.Security.Certificates
{
    public class CertificateChain
    {
        private CertificateChain(X509Certificate2 certificate)
        {
            Certificate = certificate;
        }

        /// <summary>The leaf certificate with its private key.</summary>
        public X509Certificate2 Certificate { get; }

        public static CertificateChain LoadPfx(string path, string password) =>
            new CertificateChain(new X509Certificate2(path, password, X509KeyStorageFlags.Exportable));
    }
}
