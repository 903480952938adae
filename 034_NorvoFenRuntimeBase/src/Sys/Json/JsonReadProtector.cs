using System;
using System.IO;
using Newtonsoft.Json;

namespace NorvoFen.RuntimeBase.Sys.Json
{
    /// <summary>
    /// Reads the text of a JSON file so that a broken or empty file is reported with its path (the
    /// reader's own exception only tells line and position).
    /// </summary>
    public static class JsonReadProtector
    {
        public static void Protect(FileInfo file, string json, Action read)
        {
            if (read == null) throw new ArgumentNullException(nameof(read));

            if (string.IsNullOrWhiteSpace(json))
            {
                throw new InvalidDataException($"Die JSON-Datei „{file?.FullName}“ ist leer.");
            }

            try
            {
                read();
            }
            catch (JsonException x)
            {
                throw new InvalidDataException($"Die JSON-Datei „{file?.FullName}“ ist fehlerhaft: {x.Message}", x);
            }
        }
    }
}
