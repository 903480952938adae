using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>
    /// Text helpers of the product (names, paths, HTML excerpts); most can also be called as
    /// extensions of the text.
    /// </summary>
    public static partial class ProducerStringHelper
    {
        /// <summary>
        /// The characters a file name may hold, as a regular expression character group.
        /// </summary>
        public static string ValidFileNameCharactersGroup => GetValidFileNameCharactersGroup(null);

        /// <summary>
        /// As ValidFileNameCharactersGroup, with the given characters allowed in addition (e.g. ":/"
        /// for paths).
        /// </summary>
        public static string GetValidFileNameCharactersGroup(string additionalCharacters)
        {
            var invalid = new string(Path.GetInvalidFileNameChars()
                .Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' })
                .Where(c => c >= ' ' && (additionalCharacters == null || additionalCharacters.IndexOf(c) < 0))
                .Distinct()
                .ToArray());

            return @"[^\x00-\x1f" + Regex.Escape(invalid).Replace(@"]", @"\]").Replace(@"-", @"\-") + @"]";
        }

        /// <summary>
        /// The text without leading and trailing white space; null stays null.
        /// </summary>
        public static string Trim(string text) => text?.Trim();

        public static string DefaultIfEmpty(string text, string defaultText) =>
            string.IsNullOrEmpty(text) ? defaultText : text;

        /// <summary>
        /// Date and time in the user's short format.
        /// </summary>
        public static string FormatDateAndTime(this DateTime date) => date.ToString(@"g", CultureInfo.CurrentCulture);

        /// <summary>
        /// The text without any white space (e.g. a licence key typed with blanks).
        /// </summary>
        public static string RemoveWhitespace(this string text) =>
            text == null ? null : new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());

        /// <summary>
        /// The text with the characters that a file name may not hold replaced by "_"; null stays null.
        /// </summary>
        public static string MakeValidFileName(this string text)
        {
            if (text == null) return null;

            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToArray();
            var result = new string(text.Select(c => c < ' ' || invalid.Contains(c) ? '_' : c).ToArray()).Trim();

            // Windows ignores trailing dots and blanks.
            return result.TrimEnd('.', ' ');
        }

        /// <summary>
        /// The text as an object ID (letters, digits, "-" and "_"): accents are dropped, every other
        /// run of characters becomes the separator; null stays null.
        /// </summary>
        public static string MakeValidObjectID(this string text, string separator = "-")
        {
            if (text == null) return null;

            var normalized = text.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();
            var pendingSeparator = false;

            foreach (var c in normalized)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;

                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_')
                {
                    if (pendingSeparator && sb.Length > 0) sb.Append(separator);
                    pendingSeparator = false;
                    sb.Append(c == 'ß' ? "ss" : c.ToString());
                }
                else
                {
                    pendingSeparator = true;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The Display or Description attribute's text of the enum value, else its name.
        /// </summary>
        public static string GetEnumDisplayName(this Enum value)
        {
            if (value == null) return null;

            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DisplayAttribute>()?.GetName()
                   ?? field?.GetCustomAttribute<DescriptionAttribute>()?.Description
                   ?? value.ToString();
        }

        /// <summary>
        /// The path cut down to about the given length by leaving out folders in its middle
        /// ("C:\Users\...\Websites\Example"). flipFirst keeps the start shorter and the end longer.
        /// </summary>
        public static string GetShortenedPath(this string path, int shortenedLength, bool flipFirst)
        {
            if (string.IsNullOrEmpty(path) || path.Length <= shortenedLength) return path;

            const string ellipsis = @"...";
            var separator = path.IndexOf('\\') >= 0 ? '\\' : '/';
            var parts = path.Split(separator);
            if (parts.Length < 3) return path.Substring(0, Math.Max(0, shortenedLength - ellipsis.Length)) + ellipsis;

            var head = parts[0];
            var tail = parts[parts.Length - 1];
            int first = 1, last = parts.Length - 2;
            var takeFromEnd = flipFirst;

            // Add folders from both ends, alternating, while the result stays within the length.
            while (first <= last)
            {
                var candidate = takeFromEnd ? parts[last] + separator + tail : head + separator + parts[first];
                if ((takeFromEnd ? head.Length + candidate.Length : candidate.Length + tail.Length) + 2 * 1 + ellipsis.Length > shortenedLength) break;

                if (takeFromEnd)
                {
                    tail = candidate;
                    last--;
                }
                else
                {
                    head = candidate;
                    first++;
                }

                takeFromEnd = !takeFromEnd;
            }

            return first > last ? path : head + separator + ellipsis + separator + tail;
        }

        /// <summary>
        /// The plain text of an HTML fragment: tags dropped (block ends become line breaks), entities
        /// decoded, runs of blanks made one.
        /// </summary>
        public static string StripHtmlTagsIntelliNew(string html)
        {
            if (string.IsNullOrEmpty(html)) return html;

            var text = Regex.Replace(html, @"<(script|style)\b[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<\s*br\s*/?\s*>|</\s*(p|div|li|h[1-6]|tr)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t\u00a0]+", " ");
            text = Regex.Replace(text, @" *\n[ \n]*", "\n");
            return text.Trim();
        }

        /// <summary>
        /// The text with its letters rotated by 13 places (ROT13), as the shop stores its backend
        /// password; applied twice it gives the text back. Null stays null.
        /// </summary>
        public static string Rot13Verschluesseln(this string text)
        {
            if (text == null) return null;

            return new string(text.Select(c =>
                c >= 'a' && c <= 'z' ? (char)('a' + (c - 'a' + 13) % 26) :
                c >= 'A' && c <= 'Z' ? (char)('A' + (c - 'A' + 13) % 26) :
                c).ToArray());
        }
    
        /// <summary>
        /// Applies ROT13 again, which gives the text back (see Rot13Verschluesseln).
        /// </summary>
        public static string Rot13Entschluesseln(this string text) => Rot13Verschluesseln(text);

        /// <summary>
        /// A folder name from the text: the characters a folder name may not hold replaced by "_";
        /// the default name when nothing is left.
        /// </summary>
        public static string MakeValidFolderName(string text, string defaultName = null)
        {
            var result = MakeValidFileName(text)?.Trim();
            return string.IsNullOrEmpty(result) ? defaultName : result;
        }

        /// <summary>
        /// True for a non-empty text of letters, digits, "-" and "_" only (see MakeValidObjectID).
        /// </summary>
        public static bool IsValidObjectID(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[a-zA-Z0-9_\-]+$");
        }

        /// <summary>
        /// The words of the text as one camel-case name ("Text box" gives "textBox").
        /// </summary>
        public static string MakeCamelCase(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            var words = Regex.Split(text, @"[^\p{L}\p{Nd}]+").Where(w => w.Length > 0).ToList();
            var sb = new StringBuilder();
            foreach (var word in words)
            {
                sb.Append(sb.Length == 0
                    ? char.ToLowerInvariant(word[0]) + word.Substring(1)
                    : char.ToUpperInvariant(word[0]) + word.Substring(1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// The text on one line: line breaks and runs of white space become one blank.
        /// </summary>
        public static string MakeSingleLine(string text)
        {
            return text == null ? null : Regex.Replace(text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// The plain text of an HTML fragment on one line, as excerpts show it.
        /// </summary>
        public static string MakePureTextFromHtmlForExcerpts(string html)
        {
            return MakeSingleLine(StripHtmlTagsIntelliNew(html));
        }

        /// <summary>
        /// A URL as shown to a reader (e.g. in a search result preview): without its scheme, without
        /// a trailing "/".
        /// </summary>
        public static string PrettyPrintUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return url;

            return Regex.Replace(url.Trim(), @"^[a-zA-Z][a-zA-Z0-9+.\-]*://", string.Empty).TrimEnd('/');
        }

        /// <summary>
        /// A hash code of the text that is the same in every run and on every platform (unlike
        /// string.GetHashCode): 32-bit FNV-1a over its UTF-16 characters.
        /// </summary>
        public static int ComputeStableHashCode(string text)
        {
            unchecked
            {
                var hash = 2166136261u;
                foreach (var c in text ?? string.Empty)
                {
                    hash = (hash ^ c) * 16777619u;
                }

                return (int)hash;
            }
        }

        /// <summary>
        /// The groups of a match that took part in it: the whole match first, then the groups that
        /// matched, in their order (so that with alternatives "(a)|(b)" the found group is always
        /// at index 1).
        /// </summary>
        public static IReadOnlyList<Group> GetEffectiveMatchGroups(this Match match)
        {
            var result = new List<Group>();
            if (match == null) return result;

            result.Add(match.Groups[0]);
            for (var i = 1; i < match.Groups.Count; i++)
            {
                if (match.Groups[i].Success) result.Add(match.Groups[i]);
            }

            return result;
        }
}
}
