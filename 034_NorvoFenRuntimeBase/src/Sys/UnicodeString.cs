using System;
using System.IO;
using System.Linq;
using System.Text;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class UnicodeString
    {
        /// <summary>
        /// Whether a charset declared inside HTML text is brought in line with the encoding written.
        /// </summary>
        public enum HtmlCharSetChange
        {
            DontChange,
        }

        /// <summary>
        /// Writes the text in the given encoding, with the encoding's byte order mark when writeBom is
        /// set; creates the folder and replaces an existing file.
        /// </summary>
        public static void WriteTextFile(
            FileInfo file,
            string text,
            Encoding encoding,
            bool writeBom,
            HtmlCharSetChange htmlCharSetChange = HtmlCharSetChange.DontChange)
        {
            byte[] preamble = writeBom ? encoding.GetPreamble() : Array.Empty<byte>();
            byte[] content = encoding.GetBytes(text ?? string.Empty);

            if (file.Directory != null && !file.Directory.Exists)
            {
                file.Directory.Create();
            }

            File.WriteAllBytes(file.FullName, preamble.Concat(content).ToArray());
            file.Refresh();
        }
    }
}
