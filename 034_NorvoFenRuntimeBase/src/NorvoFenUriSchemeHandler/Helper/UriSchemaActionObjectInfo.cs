using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFenUriSchemeHandler.Helper
{
    /// <summary>
    /// A link of the program's own URL scheme, split into its parts: the first part is the action (the
    /// host of "scheme://enterlicensenumber/1234"), the further ones its values (URL-decoded). Lies in
    /// 034 because the command line (<c>ProducerCommandLineInfo</c>) hands it out.
    /// </summary>
    public sealed class UriSchemaActionObjectInfo
    {
        private readonly List<string> _parts = new();

        public UriSchemaActionObjectInfo(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return;

            var rest = url.Trim();
            var scheme = rest.IndexOf(@"://", StringComparison.Ordinal);
            if (scheme >= 0) rest = rest.Substring(scheme + 3);

            var query = rest.IndexOfAny(new[] { '?', '#' });
            if (query >= 0) rest = rest.Substring(0, query);

            _parts.AddRange(rest.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString));
        }

        /// <summary>
        /// The part at the (zero-based) index; the default when the link has fewer parts.
        /// </summary>
        public string GetPart(int index, string defaultValue)
        {
            return index >= 0 && index < _parts.Count ? _parts[index] : defaultValue;
        }
    }
}
