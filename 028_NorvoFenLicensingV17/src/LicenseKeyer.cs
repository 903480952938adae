/*
 * Encodes, generates and checks license keys, installation IDs and activation codes. Text is
 * packed as 7-bit character codes and cut into 5-bit groups, and each group is written as one
 * alphabet character. getHash applies this encoding to an uppercase MD5 hex string. CreateKey
 * builds a prefix, a fixed marker, a flag character and the encoded configuration, then appends
 * four hash characters that IsKeyValid recomputes. The current key comes from the host's app
 * settings if present, otherwise from SetKey; installation IDs append a hardware ID to it, and
 * activation codes are hashed from installation IDs.
 */
namespace NorvoFen.LicensingV17;

using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LicensingV17.Properties;

/// <summary>
/// Class LicenseKeyer.
/// </summary>
public sealed class LicenseKeyer
{
    /// <summary>
    /// Passed to LicenseManager.GetAppSettingsKey by coreKey; it stays null when the parameterless
    /// constructor is used.
    /// </summary>
    private readonly ILicensingAppHostConnector? _appHostConnector;

    /// <summary>
    /// Creates a new LicenseKeyer object.
    /// </summary>
    /// <param name="appHostConnector"></param>
    public LicenseKeyer(ILicensingAppHostConnector? appHostConnector)
    {
        // Sets only the connector: _alphabet and _configValues are assigned only by the
        // parameterless constructor, so with this one they stay null.
        this._appHostConnector = appHostConnector;
    }

    /// <summary>
    /// Alphabet that is used for encoding/decoding.
    /// </summary>
    private readonly char[] _alphabet;

    /// <summary>
    /// Name/value pairs that parseConfiguration parsed from the current key's configuration;
    /// GetConfigurationValue reads them.
    /// </summary>
    private readonly Hashtable? _configValues;

    /// <summary>
    /// Key passed to SetKey; coreKey uses it only when the app settings supply no key.
    /// </summary>
    private string? _key;

    /// <summary>
    /// Set alphabet that uses for encoding/decoding.
    /// </summary>
    /// <param name="alphabet">QAlphabet</param>
    /// <exception cref="Exception">Throws Exception.</exception>
    public void SetAlphabet(string alphabet)
    {
        if (alphabet.Length != 36)
        {
            throw new Exception(Resources.LicenseKeyer_SetAlphabet_Alphabet__Invalid_length__must_be_36_);
        }

        Hashtable duplicateChars = new Hashtable();
        for (int ind = 0; ind < 36; ind++)
        {
            if (this._alphabet != null)
            {
                // Each character is copied before its duplicate check, so when a duplicate throws,
                // the earlier positions already hold the new characters.
                this._alphabet[ind] = alphabet[ind];
            }
            // Check for duplicaties

            var strKey = alphabet[ind].ToString(CultureInfo.InvariantCulture);
            // Counts are stored as strings; Convert.ToInt16 of a missing (null) entry gives 0, so
            // a first occurrence stores "1" and a second one reaches 2 and throws.
            duplicateChars[strKey] = Convert.ToString(Convert.ToInt16(duplicateChars[strKey]) + 1);
            if (Convert.ToInt16(duplicateChars[strKey]) > 1)
            {
                throw new Exception(string.Format(Resources.LicenseKeyer_SetAlphabet_Alphabet__Duplicate_character___0___, alphabet[ind]));
            }
        }
    }

    /// <summary>
    /// Convert characters to numbers.
    /// </summary>
    /// <param name="s">source text.</param>
    /// <returns>encoded text.</returns>
    public string EncodeText(string s)
    {
        // Line feeds are removed, then each character becomes its 7-bit code: Convert.ToByte
        // throws OverflowException above 255, and intToBin keeps only the low 7 bits, so
        // characters 128–255 lose their top bit.
        string? binValue = s
            .Replace(Convert.ToChar(10).ToString(CultureInfo.InvariantCulture), string.Empty)
            .Aggregate(string.Empty, (current, t) => current + intToBin(Convert.ToByte(t), 7));
        string returnValue = string.Empty;

        while (binValue?.Length > 0)
        {
            // Takes the next 5 bits and zero-pads a short final group; e.g. "A" is 1000001, which
            // splits into 10000 (16) and 01 padded to 01000 (8), and with the default alphabet
            // gives "QI".
            string? s5Bits = safeSubstring(binValue, 0, 5);
            s5Bits = s5Bits?.PadRight(5, '0');
            // A 5-bit group is at most 31, so the last four alphabet characters never appear in
            // encoded text.
            returnValue += bin5ToB36(s5Bits);

            // A length of 0 means "to the end"; once 5 or fewer bits remain, the result is empty
            // and the loop stops.
            binValue = safeSubstring(binValue, 5, 0);
        }

        return returnValue;
    }

    /// <summary>
    /// A substring that does not throw on out-of-range arguments: length 0 means the rest of the
    /// string, a negative length becomes 0, a start past the end gives an empty string, a negative
    /// start becomes 0 after the length is worked out, and a too-long length is cut at the end; a
    /// null s gives null.
    /// </summary>
    private static string safeSubstring(string? s, int start, int length)
    {
        if (length == 0)
        {
            length = (s?.Length ?? 0) - start;
        }
        if (length < 0)
        {
            length = 0;
        }
        if (start > s?.Length)
        {
            return string.Empty;
        }
        if (start < 0)
        {
            start = 0;
        }
        return (start + length > s?.Length) ? s.Substring(start) : s?.Substring(start, length);
    }

    /// <summary>
    /// Convert text to hash value
    /// </summary>
    /// <param name="s">Text to convert.</param>
    /// <returns>The Hash value.</returns>
    private static string getHashValue(string s)
    {
        // A null or empty input returns a fixed 32-character value instead of a hash.
        if (string.IsNullOrEmpty(s))
        {
            return "5CACAD0D1C88626D74B30C1ADC2951E8";
        }

        MD5 md5 = MD5.Create();
        // Encoding.Default is UTF-8 on .NET Core and later but the system ANSI code page on .NET
        // Framework, so non-ASCII input can hash differently between the two.
        byte[] bytes = Encoding.Default.GetBytes(s);
        // Produces 32 uppercase hex digits, with the dashes that BitConverter inserts removed.
        return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", string.Empty).ToUpperInvariant();
    }

    /// <summary>
    /// Separate text by specified number.
    /// </summary>
    /// <param name="s">text.</param>
    /// <param name="numChars">number of chars in a single string.</param>
    /// <param name="separator">separate string.</param>
    /// <returns>converted text.</returns>
    private static string separateText(string s, int numChars, string separator)
    {
        string returnText = string.Empty;
        int i = 0;

        foreach (char cChar in s)
        {
            // A separator goes before each character whose index is a positive multiple of
            // numChars: "ABCDEFGHI" with 4 and "-" gives "ABCD-EFGH-I", with no trailing
            // separator.
            if (i != 0 && i % numChars == 0)
            {
                returnText += separator;
            }

            returnText += cChar;

            i++;
        }

        return returnText;
    }

    /// <summary>
    /// Converts integer value to the binary string with defined number of digits.
    /// </summary>
    /// <param name="number">Source value.</param>
    /// <param name="numBits">Number of digits to output.</param>
    /// <returns>result value.</returns>
    private static string intToBin(int number, int numBits)
    {
        char[] binData = new char[numBits];

        // Bit i is written at index numBits-1-i, so the highest kept bit comes first and higher
        // bits of number are ignored; e.g. 65 with 7 bits gives "1000001".
        int step = numBits - 1;

        for (int i = 0; i < numBits; i++)
        {
            if ((number & (1 << i)) != 0)
            {
                binData[step] = '1';
            }
            else
            {
                binData[step] = '0';
            }

            step--;
        }

        return new string(binData);
    }

    /// <summary>
    /// Converts binary string to the number.
    /// </summary>
    /// <param name="s">Source value.</param>
    /// <returns>result value.</returns>
    private static int binToInt(string s)
    {
        int retInt = Convert.ToInt32(s, 2);
        return retInt;
    }

    /// <summary>
    /// Converts 5 bits to base 36 char.
    /// </summary>
    /// <param name="w5">Source value.</param>
    /// <returns>result char.</returns>
    private char bin5ToB36(string w5)
    {
        // Uses the 5-bit value, 0–31, as the alphabet index; a null alphabet gives '\0'.
        int ichar = Convert.ToInt16(w5, 2);
        return _alphabet?[ichar] ?? '\0';
    }

    /// <summary>
    /// Converts base 36 char to the 5 bits string.
    /// </summary>
    /// <param name="ch">Source char.</param>
    /// <returns>result string.</returns>
    private string b36ToBin5(char ch)
    {
        string al = new string(_alphabet);
        // Left-pads the character's alphabet position to 5 binary digits, which reverses bin5ToB36
        // for positions 0–31.
        string num = Convert.ToString(al.IndexOf(ch), 2).PadLeft(5, '0');
        return num;
    }

    /// <summary>
    /// Converts number to base 36 string.
    /// </summary>
    /// <param name="dec">Source number.</param>
    /// <param name="width">Number of chars to output.</param>
    /// <returns>result string.</returns>
    private string intToB36(int dec, int width)
    {
        string result = string.Empty;
        do
        {
            if (_alphabet != null)
            {
                // Each pass prepends the lowest base-36 digit, so the most significant digit ends
                // up first; e.g. 46656 (36 × 36 × 36) gives alphabet[1] followed by three
                // alphabet[0].
                result = _alphabet[dec % 36] + result;
            }

            dec /= 36;
        }
        while (dec != 0);
        // Padding only lengthens the string; a result longer than width is kept whole.
        result = result.PadLeft(width, _alphabet?[0] ?? '\0');
        return result;
    }

    /// <summary>
    /// Gets hash value for specified string.
    /// </summary>
    /// <param name="s">Source text</param>
    /// <returns>result string.</returns>
    private string getHash(string s)
    {
        // The result is always 45 characters: 32 hex digits × 7 bits = 224 bits, which form 44
        // full 5-bit groups plus one padded group.
        string hash = EncodeText(getHashValue(s));
        return hash;
    }

    /// <summary>
    /// Parses the configuration.
    /// </summary>
    private void parseConfiguration()
    {
        // Reads through coreKey, so the parsed values come from the app-settings key when one
        // exists, not necessarily from the key passed to SetKey.
        string cfg = this.GetConfiguration();

        // remove the line feed chars
        cfg = cfg.Replace(Convert.ToChar(10).ToString(CultureInfo.InvariantCulture), string.Empty);

        // clear the hashtable
        _configValues?.Clear();

        // Because line feeds were removed first, CR LF line ends are now single CRs, and these
        // separate the entries.
        string[] configParts = cfg
            .Split(Convert.ToChar(13));

        foreach (string configPart in configParts)
        {
            string key;
            string? value;
            int separatorIndex = configPart.IndexOf(':');
            // Only a colon after at least one character splits the part; a part with no colon, or
            // one that starts with a colon, becomes a key with an empty value.
            if (separatorIndex > 0)
            {
                key = configPart.Substring(0, separatorIndex);
                value = configPart.Substring(separatorIndex + 1);
            }
            else
            {
                key = configPart;
                value = string.Empty;
            }
            // Hashtable.Add throws ArgumentException on a repeated key, including a second empty
            // part produced by consecutive or trailing CRs.
            _configValues?.Add(key, value);
        }
    }

    public LicenseKeyer()
    {
        // Default alphabet: A–Z at positions 0–25, then 0–9 at positions 26–35.
        _alphabet = new char[36];
        for (int i = 0; i < 26; i++)
        {
            _alphabet[i] = Convert.ToChar(i + Convert.ToInt16('A'));
        }

        for (int i = 0; i < 10; i++)
        {
            _alphabet[i + 26] = Convert.ToChar(i + Convert.ToInt16('0'));
        }

        _configValues = new Hashtable();
    }

    /// <summary>
    /// Converts encoded text back to plain text.
    /// </summary>
    /// <param name="s">Text for decode.</param>
    /// <returns>decoded text.</returns>
    public string DecodeText(string s)
    {
        // Each character becomes its 5-bit alphabet position; a null s leaves binValue null and
        // gives an empty result.
        string? binValue = s?.Aggregate(string.Empty, (current, t) => current + b36ToBin5(t));
        string returnValue = string.Empty;
        while (binValue?.Length > 0)
        {
            // Regroups the bits into 7-bit codes and zero-pads the last group, so padding bits
            // left from encoding come out as extra characters: "QI" (1000001000) decodes to "A"
            // followed by char 0.
            var currentValue = Convert.ToChar(binToInt(safeSubstring(binValue, 0, 7)?.PadRight(7, '0')));
            returnValue += currentValue;
            binValue = safeSubstring(binValue, 7, 0);
        }

        // CRs become Environment.NewLine; parseConfiguration later turns them back into single CRs
        // by removing line feeds.
        returnValue = returnValue.Replace(Convert.ToChar(13).ToString(CultureInfo.InvariantCulture), Environment.NewLine);

        return returnValue;
    }

    /// <summary>
    /// Creates a new activation key depending on the configuration specified.
    /// </summary>
    /// <param name="data">The data for the configuration.</param>
    /// <returns>The new key.</returns>
    public string CreateKey(KeyConfiguration data)
    {
        // With the factory configurations the key is the prefix, a dash, 26 characters (4 marker,
        // 1 flag, 21 encoded) in dash-separated groups of four, and four hash characters appended
        // to the last group, e.g. ZP17F-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXhhhh.
        string keyCode = data.KeyPrefix + "-";

        // Gives four characters, alphabet[1] then three alphabet[0]; a width of 3 is shorter than
        // that, so no padding is added.
        string first5Chars = intToB36(46656, 3);
        char[] config5Chars = new char[5];
        Random rnd = new Random();
        for (int i = 0; i < 5; i++)
        {
            // Each of the five characters is '0' or '1'; the first four stay random.
            config5Chars[i] = Convert.ToChar(Convert.ToString(rnd.Next(2)));
        }

        // Shared
        if (data.IsActivationRequired)
        {
            // The last bit carries the activation flag, so the flag character's alphabet position
            // is odd when activation is required and even when it is not.
            config5Chars[4] = '1';
        }
        else
        {
            config5Chars[4] = '0';
        }

        first5Chars += bin5ToB36(new string(config5Chars));

        // Placeholders are replaced in this order with clock or GUID text; "<rand>" becomes a
        // 15-digit timestamp, which encodes to 21 characters (15 × 7 = 105 bits).
        string strConfigValue = data.Configuration.Replace("<time>", DateTime.Now.ToString("HHmmssfff", CultureInfo.InvariantCulture));
        strConfigValue = strConfigValue.Replace("<date>", DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
        strConfigValue = strConfigValue.Replace("<rand>", DateTime.Now.ToString("fffssmmHHddMMyy", CultureInfo.InvariantCulture));
        strConfigValue = strConfigValue.Replace("<guid>", Guid.NewGuid().ToString("N"));

        first5Chars += EncodeText(strConfigValue);

        keyCode += separateText(first5Chars, 4, "-");
        // The check characters are characters 4–7 of the hash of everything built so far, with
        // dashes replaced by '*'; IsKeyValid repeats exactly this on all but the key's last four
        // characters.
        keyCode += getHash(keyCode.Replace('-', '*')).Substring(4, 4);

        // The timestamps include milliseconds, so the pause makes back-to-back calls read
        // different clock values.
        Thread.Sleep(15); // avoid duplicate keys
        return keyCode;
    }

    /// <summary>
    /// Allows the user to specify the application key from some place.
    /// </summary>
    /// <param name="key"></param>
    public void SetKey(string key)
    {
        _key = key;

        // A null or empty key is stored but leaves the previously parsed configuration values in
        // place.
        if (!string.IsNullOrEmpty(key))
        {
            // parse the key configuration
            // format: name:value[crlf];
            this.parseConfiguration();
        }
    }

    /// <summary>
    /// Checks if a key has the correct format and its internal hash verifies.
    /// </summary>
    /// <param name="key">The key to check.</param>
    /// <returns>true if key is valid, false otherwise.</returns>
    public bool IsKeyValid(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return false;
        }

        // check if the key starts with any of the known magic strings.

        bool isKeyStartingWith = Enum.GetValues(typeof(PrefixTypes)).Cast<PrefixTypes>().Any(prefixType => key?.StartsWith(prefixType.ToString(), StringComparison.InvariantCultureIgnoreCase) ?? false);
        // Any PrefixTypes member name is accepted as the start of the key, ignoring case.
        if (!isKeyStartingWith)
        {
            return false;
        }

        // now check the hash too
        string? s = safeSubstring(key, 0, (key?.Length ?? 0) - 4);
        // Recomputes the hash as CreateKey does: over the key without its last four characters,
        // with '-' replaced by '*'.
        string? hash = getHash(s?.Replace('-', '*'));
        // The key is valid only when characters 4–7 of that hash match the key's final four
        // characters exactly, including case.
        bool checkHash = safeSubstring(hash, 4, 4) == safeSubstring(key, (key?.Length ?? 0) - 4, 4);

        return checkHash;
    }

    /// <summary>
    /// Gets the prefix string for the key.
    /// </summary>
    /// <returns></returns>
    public string GetKeyPrefixString()
    {
        string res = string.Empty;
        if (!string.IsNullOrEmpty(coreKey))
        {
            // The prefix is everything before the first dash; with no key or no dash the result
            // stays empty.
            int index = coreKey?.IndexOf('-') ?? -1;
            if (index >= 0)
            {
                res = coreKey?.Substring(0, index);
            }
        }

        return res ?? string.Empty;
    }

    /// <summary>
    /// Gets a boolean value indicating whether the key is valid for this application.
    /// </summary>
    public bool IsActivationRequired
    {
        get
        {
            bool ret = false;
            if (coreKey != null)
            {
                // Decided by the prefix alone: no key gives false, a key starting with ZP17F in
                // any case gives false, and any other key gives true.
                ret = !coreKey.StartsWith(PrefixTypes.ZP17F.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }

            return ret;
        }
    }

    /// <summary>
    /// Retrieves the current key, from the registry, if available, or the currently
    /// set one, if not.
    /// </summary>
    private string? coreKey
    {
        get
        {
            // A key from the host's app settings wins; the value given to SetKey is used only when
            // that lookup returns null.
            return LicenseManager.GetAppSettingsKey(this._appHostConnector) ?? _key;
        }
    }

    /// <summary>
    /// Gets the currently set key.
    /// </summary>
    /// <returns>The currently set key.</returns>
    public string? GetKey()
    {
        return coreKey;
    }

    /// <summary>
    /// Gets the alphabet currently used for encoding/decoding.
    /// </summary>
    /// <returns>The alphabet.</returns>
    public char[] GetAlphabet()
    {
        // Returns the field's array itself, so changes made through it affect later encoding and
        // decoding.
        return _alphabet;
    }

    /// <summary>
    /// Gets the configuration for the current instance of program, which have created the current key.
    /// </summary>
    /// <returns>The configuration.</returns>
    public string GetConfiguration()
    {
        string res = string.Empty;

        // With no key the index is 0 and the substring below is null, which decodes to an empty
        // string; a key without a dash gives an empty result.
        int index = coreKey?.IndexOf('-') ?? 0;
        if (index >= 0)
        {
            // Takes the text from six characters after the first dash up to, but not including,
            // the final four hash characters, then removes the group dashes before decoding.
            string? strConfigCode = safeSubstring(coreKey, index + 6, (coreKey?.Length ?? 0) - (index + 6) - 4);
            strConfigCode = strConfigCode?.Replace("-", string.Empty);
            res = DecodeText(strConfigCode);
        }

        return res;
    }

    /// <summary>
    /// Gets the value of a specified config name from the configuration of the key.
    /// </summary>
    /// <param name="valueKeyName">The value key name.</param>
    /// <returns>The value.</returns>
    public string GetConfigurationValue(string valueKeyName)
    {
        if (_configValues != null && _configValues.ContainsKey(valueKeyName))
        {
            // Values come from the last parseConfiguration, that is, the last SetKey call with a
            // non-empty key; unknown names give an empty string.
            return _configValues[valueKeyName]?.ToString() ?? string.Empty;
        }

        return string.Empty;
    }

    /// <summary>
    /// Checks if a activation key match the installation ID it comes from
    /// </summary>
    /// <param name="activationKey">The activation key.</param>
    /// <returns>True if key is valid for this installation.</returns>
    public bool IsActivated(string activationKey)
    {
        if (string.IsNullOrEmpty(activationKey))
        {
            return false;
        }

        // Builds the installation ID without throwing; a missing or invalid key gives null, and
        // the method returns false.
        string? installId = CoreGetInstallationID(false);
        if (string.IsNullOrEmpty(installId))
        {
            return false;
        }

        string? licActCode = GetActivationCode(installId);
        if (string.IsNullOrEmpty(licActCode))
        {
            return false;
        }

        // Exact comparison, case and dashes included, with the code GetActivationCode derives from
        // this machine's installation ID.
        return licActCode == activationKey;
    }

    /// <summary>
    /// Gets the hardware ID generated for the actual computer.
    /// </summary>
    /// <returns>The hardware ID.</returns>
    public string GetHardwareID()
    {
        // Always uses the hash of machine, domain and user names, not the volume-serial or
        // machine-name-only retrievers.
        ICoreHardwareIdRetriever ret = new CoreHardwareIdRetrieverUserNameNumber();
        string num = ret.GetCoreHardwareId();

        // Pads the decimal string with trailing zeros to at least 8 characters before hashing.
        while (num.Length < 8)
        {
            num += "0";
        }

        // Six hash characters plus two check characters hashed from those six give 8 characters,
        // grouped as XXXX-XXXX (9 characters); IsHardwareIDValid checks exactly this pair.
        string hardwareId = getHash(num).Substring(2, 6);
        hardwareId += getHash(hardwareId).Substring(5, 2);
        hardwareId = separateText(hardwareId, 4, "-");
        return hardwareId;
    }

    /// <summary>
    /// Gets the installation ID.
    /// </summary>
    /// <returns>The installation ID.</returns>
    public string GetInstallationID()
    {
        return CoreGetInstallationID(true) ?? string.Empty;
    }

    /// <summary>
    /// Gets the installation ID.
    /// </summary>
    /// <param name="throwOnError">Indicates the result error mode: if True, it will throw an exception, or False if simply returns a null string.</param>
    /// <returns>The installation ID.</returns>
    internal string? CoreGetInstallationID(bool throwOnError)
    {
        // make sure key is valid
        if (!IsKeyValid(coreKey))
        {
            if (throwOnError)
            {
                throw new InvalidKeyException();
            }
            else
            {
                return null;
            }
        }

        // The installation ID is the key, a dash and the 9-character hardware ID, so its last 10
        // characters are always "-XXXX-XXXX"; the fixed lengths in GetLicenseKeyFromInstallationId
        // and IsInstallationIDValid rely on this.
        return coreKey + "-" + GetHardwareID();
    }

    public string GetLicenseKeyFromInstallationId(string installationId)
    {
        string res = string.Empty;

        if (IsInstallationIDValid(installationId))
        {
            // Returns the key part only when the whole ID validates; otherwise the result is an
            // empty string.
            res = installationId.Substring(0, installationId.Length - 10);
        }

        return res;
    }

    /// <summary>
    /// Generates an activation code for a particular installation.
    /// </summary>
    /// <param name="installationID">The installation.</param>
    /// <returns>The activation code.</returns>
    public string GetActivationCode(string installationID)
    {
        // Characters 2–9 of the installation ID's hash, shown as XXXX-XXXX, so the same ID always
        // gives the same code.
        return separateText(getHash(installationID).Substring(2, 8), 4, "-");
    }

    /// <summary>
    /// Tests the validity of a hardware ID.
    /// </summary>
    /// <param name="hardwareID">The hardware ID specified.</param>
    /// <returns>true if the hardware ID if valid, false otherwise.</returns>
    public bool IsHardwareIDValid(string hardwareID)
    {
        // All dashes are removed first, so the grouping of the input does not matter; only the
        // 8-character length and the check pair are tested.
        string tmp = hardwareID.Replace("-", string.Empty);
        if (tmp.Length == 8)
        {
            string hardware = tmp.Substring(0, 6);
            string check = tmp.Substring(6, 2);
            bool ok = getHash(hardware).Substring(5, 2) == check;
            return ok;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Checks if a installation ID is valid.
    /// </summary>
    /// <param name="installationID">The installation ID.</param>
    /// <returns>True if installation ID is valid.</returns>
    public bool IsInstallationIDValid(string installationID)
    {
        // Splits by fixed lengths: everything except the last 10 characters is the key, and the
        // last 9 are the hardware ID, so the joining dash is dropped; an ID shorter than 10
        // characters makes Substring throw ArgumentOutOfRangeException.
        return IsKeyValid(installationID.Substring(0, installationID.Length - 10))
            && IsHardwareIDValid(installationID.Substring(installationID.Length - 9));
    }

    /// <summary>
    /// Defines the structure to use for the generation of a new key.
    /// </summary>
    public struct KeyConfiguration
    {
        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        public string Configuration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if a license is required to activate the product.
        /// </summary>
        public bool IsActivationRequired { get; set; }

        /// <summary>
        /// Gets the prefix of the key.
        /// </summary>
        public string KeyPrefix { get; set; }
    }
}
