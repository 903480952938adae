/*
 * Derives a digit-only string from a license key. The key's UTF-16 little-endian bytes are hashed
 * with MD5, and each of the 16 hash bytes is written as an unpadded decimal number, which gives 16
 * to 48 digits. A null or empty key gives an empty string.
 */
namespace NorvoFen.LicensingV17;

using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>Calculates a secondary hash value from the license key.</summary>
public static class LicenseKeyHashGenerator
{
    /// <summary>Get the license key hash.</summary>
    /// <param name="key">The license key.</param>
    /// <returns>Hash value of the key.</returns>
    public static string GetLicenseKeyHash(string key)
    {
        return getMd5(key);
    }

    /// <summary>Gets the md5.</summary>
    /// <param name="text">The text.</param>
    /// <returns>The md5 of text.</returns>
    private static string getMd5(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }

        using (MD5 md5 = MD5.Create())
        {
            // Encoding.Unicode stores two bytes per character, so the result differs from a hash
            // of the same text in UTF-8.
            using (MemoryStream s = new MemoryStream(Encoding.Unicode.GetBytes(text)))
            {
                byte[] md5data = md5.ComputeHash(s);
                StringBuilder resultBuilder = new StringBuilder();
                foreach (byte b in md5data)
                {
                    // Each byte is written in decimal with no padding or separator, e.g. bytes 7
                    // and 200 give "7200", so the digits cannot be split back into bytes.
                    resultBuilder.Append(b);
                }

                string result = resultBuilder.ToString();
                return result;
            }
        }
    }
}
