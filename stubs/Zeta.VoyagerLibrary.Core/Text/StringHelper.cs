// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper of the maker's library (written from
// its callers): text helpers for display, validation, regular expressions and serialization.
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Zeta.VoyagerLibrary.Core.Tools.Text;

public static class StringHelper
{
    /// <summary>
    /// The unit a file size is shown in: bytes, KB, MB, GB, TB.
    /// </summary>
    public enum RoundType
    {
        File_00,
        File_Low,
        File_2stel,
        File_High,
        File_Big,
    }

    /// <summary>
    /// Rounds the shown number of a file size; gets the value, its unit and the default digits.
    /// </summary>
    public delegate double FileSizeRounder(double value, RoundType roundType, int digits);

    /// <summary>
    /// The [Description] text of an enum value (with rawIfNoDescription, the default, the value's
    /// name where it has none; else null).
    /// </summary>
    public static string? GetEnumDescription(this Enum? value, bool rawIfNoDescription = true)
    {
        if (value == null) return null;

        var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
        var description = field?.GetCustomAttribute<DescriptionAttribute>()?.Description;
        return description ?? (rawIfNoDescription ? value.ToString() : null);
    }

    /// <summary>
    /// "512 Bytes", "1.5 KB", "12.3 MB" (current culture, one digit after KB).
    /// </summary>
    public static string FormatFileSize(this long byteCount, FileSizeRounder? round = null)
    {
        string[] units = [@"Bytes", @"KB", @"MB", @"GB", @"TB"];
        double value = byteCount;
        var index = 0;
        while (Math.Abs(value) >= 1024 && index < units.Length - 1)
        {
            value /= 1024;
            index++;
        }

        var digits = index == 0 ? 0 : 1;
        value = round?.Invoke(value, (RoundType)index, digits) ?? Math.Round(value, digits);
        return string.Format(CultureInfo.CurrentCulture, @"{0:0.#} {1}", value, units[index]);
    }

    public static string FormatFileSize(this int byteCount) => FormatFileSize((long)byteCount);

    /// <summary>
    /// Regex options from their names, separated by commas, blanks or "|" (e.g. "IgnoreCase,
    /// Multiline"); unknown names are skipped, empty text gives None.
    /// </summary>
    public static RegexOptions ConvertRXOptionsFromString(string? text)
    {
        var options = RegexOptions.None;
        foreach (var part in (text ?? string.Empty).Split([',', ';', '|', ' '], StringSplitOptions.RemoveEmptyEntries))
        {
            if (Enum.TryParse<RegexOptions>(part.Trim(), true, out var option)) options |= option;
        }

        return options;
    }

    /// <summary>
    /// Encrypts a text (e.g. a password to store in the settings) with AES; Base64 of salt, IV and
    /// cipher. Null stays null.
    /// </summary>
    public static string? EncryptString(string? text)
    {
        if (text == null) return null;

        var salt = new byte[16];
        using (var random = RandomNumberGenerator.Create()) random.GetBytes(salt);

        using var aes = createAes(salt);
        aes.GenerateIV();
        using var encryptor = aes.CreateEncryptor();
        var plain = Encoding.UTF8.GetBytes(text);
        var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
        return Convert.ToBase64String(salt.Concat(aes.IV).Concat(cipher).ToArray());
    }

    /// <summary>
    /// Decrypts what EncryptString gave. Text that is no such cipher gives null, or throws with
    /// throwOnError.
    /// </summary>
    public static string? DecryptString(string? text, bool throwOnError)
    {
        if (text == null) return null;

        try
        {
            var bytes = Convert.FromBase64String(text);
            using var aes = createAes(bytes.Take(16).ToArray());
            aes.IV = bytes.Skip(16).Take(16).ToArray();
            using var decryptor = aes.CreateDecryptor();
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 32, bytes.Length - 32));
        }
        catch (Exception x) when (!throwOnError && x is FormatException or CryptographicException or ArgumentException)
        {
            return null;
        }
    }

    private static Aes createAes(byte[] salt)
    {
        var aes = Aes.Create();
        using var derive = new Rfc2898DeriveBytes(@"Zeta.VoyagerLibrary.StringHelper", salt, 10000);
        aes.Key = derive.GetBytes(32);
        return aes;
    }

    public static string FormatDateAndTime(this DateTime date) => date.ToString(@"g", CultureInfo.CurrentCulture);

    public static bool IsValidEMailAddress(this string? text)
        => !string.IsNullOrWhiteSpace(text)
           && Regex.IsMatch(text!.Trim(), @"^[^@\s""(),:;<>\[\]\\]+@[^@\s""(),:;<>\[\]\\]+\.[^@\s""(),:;<>\[\]\\.]{2,}$");

    public static string? DefaultIfEmpty(this string? text, string? defaultText) => string.IsNullOrEmpty(text) ? defaultText : text;

    /// <summary>The object's text; the default for null.</summary>
    public static string ToStringOrDefault(this object? value, string defaultText = "") => value?.ToString() ?? defaultText;

    /// <summary>
    /// The text shortened to at most maxLength characters for display: cut at the last space in its
    /// second half where there is one, then the ellipsis (when given) appended within the length.
    /// Null stays null; a short enough text stays as it is.
    /// </summary>
    public static string? SubstringIntelligent(this string? text, int maxLength, string? ellipsis = null)
    {
        if (text == null || text.Length <= maxLength) return text;

        var suffix = ellipsis ?? string.Empty;
        var length = Math.Max(0, maxLength - suffix.Length);
        var space = text.LastIndexOf(' ', Math.Max(0, Math.Min(length, text.Length - 1)));
        if (space > length / 2) length = space;
        return text.Substring(0, length).TrimEnd() + suffix;
    }

    /// <summary>The first count characters of the text (all of a shorter one), with "…" in place of the cut-off rest when wanted; empty for null.</summary>
    public static string First(this string? text, int count, bool ellipsisWhenCut)
    {
        if (string.IsNullOrEmpty(text) || count <= 0) return string.Empty;
        if (text!.Length <= count) return text;
        return ellipsisWhenCut ? text.Substring(0, Math.Max(0, count - 1)) + "\u2026" : text.Substring(0, count);
    }

    public static string EscapeRXPattern(this string? text) => Regex.Escape(text ?? string.Empty);

    /// <summary>As EscapeRXPattern, but the given characters stay as they are (e.g. backslashes already doubled).</summary>
    public static string EscapeRXPattern(this string? text, char[] keepUnescaped) =>
        string.Concat((text ?? string.Empty).Select(c => keepUnescaped.Contains(c) ? c.ToString() : Regex.Escape(c.ToString())));

    public static string EscapeRXReplacement(this string? text) => (text ?? string.Empty).Replace(@"$", @"$$");

    /// <summary>
    /// Replaces the characters that are not allowed in file names by "_".
    /// </summary>
    public static string? MakeValidFileName(this string? text)
    {
        if (text == null) return null;

        var invalid = new HashSet<char>(Path.GetInvalidFileNameChars().Concat(['\\', '/', ':', '*', '?', '"', '<', '>', '|']));
        return new string(text.Select(c => invalid.Contains(c) || char.IsControl(c) ? '_' : c).ToArray()).Trim();
    }

    /// <summary>
    /// Hex text of the SHA-256 hash of the UTF-8 bytes.
    /// </summary>
    public static string GenerateHash(this string? text)
    {
        using var sha = SHA256.Create();
        var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
        return string.Concat(hash.Select(b => b.ToString(@"x2", CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// The object as XML text (XmlSerializer), Base64-encoded by default.
    /// </summary>
    public static string SerializeToString(object? value, bool useBase64 = true)
    {
        if (value == null) return string.Empty;

        using var writer = new StringWriter(CultureInfo.InvariantCulture);
        new XmlSerializer(value.GetType()).Serialize(writer, value);
        var xml = writer.ToString();
        return useBase64 ? Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)) : xml;
    }

    /// <summary>
    /// Reads what SerializeToString wrote; default for empty or unreadable text.
    /// </summary>
    public static T? DeserializeFromString<T>(this string? text, bool useBase64 = true)
    {
        if (string.IsNullOrEmpty(text)) return default;

        try
        {
            var xml = useBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(text!)) : text!;
            using var reader = new StringReader(xml);
            return (T?)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
        catch (Exception x) when (x is FormatException or InvalidOperationException)
        {
            return default;
        }
    }
}
