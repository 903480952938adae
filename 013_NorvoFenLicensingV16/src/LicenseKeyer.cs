using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Linq;

namespace NorvoFen.LicensingV16
{
    public sealed class LicenseKeyer
    {
        public struct KeyConfiguration
        {
            public string Configuration { get; set; }

            public bool IsActivationRequired { get; set; }

            public string KeyPrefix { get; set; }
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetVolumeInformation(
            string rootPathName,
            StringBuilder volumeNameBuffer,
            int volumeNameSize,
            out int volumeSerialNumber,
            out uint maximumComponentLength,
            out uint fileSystemFlags,
            StringBuilder fileSystemNameBuffer,
            int nFileSystemNameSize);

        private readonly ILicensingAppHostConnector _appHostConnector;
        private readonly char[] _alphabet;
        private readonly Hashtable _configValues;
        private string _key;

        public LicenseKeyer(ILicensingAppHostConnector appHostConnector)
        {
            _appHostConnector = appHostConnector;
        }

        private int getVolumeSerial(string drive)
        {
            var overriddenSerialNumberStr = _appHostConnector?.GetSettingValue("alternativeVolumeSerial");
            if (!string.IsNullOrEmpty(overriddenSerialNumberStr))
            {
                int overriddenSerialNumberInt;
                if (int.TryParse(overriddenSerialNumberStr, out overriddenSerialNumberInt))
                    return overriddenSerialNumberInt;
            }

            var vsn = new StringBuilder(300);
            var volumeNameBuffer = new StringBuilder(300);
            var vsn2 = 0;
            GetVolumeInformation(drive + ":\\", vsn, vsn.Capacity, out vsn2, out
                var maximumComponentLength, out
                    var fileSystemFlags, volumeNameBuffer, volumeNameBuffer.Capacity);

            return vsn2;
        }

        private static ulong getDiskSize()
        {
            ulong size;
            GetDiskFreeSpaceEx(
                Environment.SystemDirectory.Substring(0, 1) + ":\\",
                out _, out size, out _);
            return size;
        }

        private static string safeSubstring(string s, int start, int length)
        {
            if (length == 0) length = (s?.Length ?? 0) - start;
            if (length < 0) length = 0;
            if (start > s?.Length)
                return string.Empty;
            if (start < 0)
                start = 0;
            if (start + length > s?.Length)
                return s.Substring(start);
            return s?.Substring(start, length);
        }

        private static string getHashValue(string s)
        {
            if (s == null || s.Length == 0)
                return "5CACAD0D1C88626D74B30C1ADC2951E8";

            var md5 = MD5.Create();
            var inputBytes = Encoding.Default.GetBytes(s);
            var hash = md5.ComputeHash(inputBytes);

            return BitConverter.ToString(hash)
                .Replace("-", string.Empty)
                .ToUpperInvariant();
        }

        private static string separateText(string s, int numChars, string separator)
        {
            var result = string.Empty;
            var j = 0;
            foreach (var c in s)
            {
                if (j != 0 && j % numChars == 0)
                    result += separator;
                result += c;
                j++;
            }

            return result;
        }

        private static string intToBin(int number, int numBits)
        {
            var result = new char[numBits];
            var upper = numBits - 1;
            for (var i = 0; i < numBits; i++)
            {
                if ((number & 1 << i) != 0)
                    result[upper] = '1';
                else
                    result[upper] = '0';

                upper--;
            }

            return new string(result);
        }

        private static int binToInt(string s)
        {
            return Convert.ToInt32(s, 2);
        }

        private char bin5ToB36(string w5)
        {
            var index = Convert.ToInt16(w5, 2);
            return _alphabet[index];
        }

        private string b36ToBin5(char ch)
        {
            var alphabet = new string(_alphabet);
            var index = alphabet.IndexOf(ch);
            return Convert.ToString(index, 2)
                .PadLeft(5, '0');
        }

        private string intToB36(int dec, int width)
        {
            var result = string.Empty;
            do
            {
                result = _alphabet[dec % 36] + result;
                dec = dec / 36;
            } while (dec != 0);

            result = result.PadLeft(width, _alphabet[0]);
            return result;
        }

        private string getHash(string s)
        {
            return EncodeText(getHashValue(s));
        }

        private void parseConfiguration()
        {
            var config = GetConfiguration();
            config = config.Replace(Convert.ToChar(10).ToString(CultureInfo.InvariantCulture), string.Empty);
            _configValues?.Clear();

            foreach (var s in config.Split(Convert.ToChar(13)))
            {
                var valIndex = s.IndexOf(':');
                string valKeyName;
                string val;
                if (valIndex > 0)
                {
                    valKeyName = s.Substring(0, valIndex);
                    val = s.Substring(valIndex + 1);
                }
                else
                {
                    valKeyName = s;
                    val = string.Empty;
                }

                _configValues?.Add(valKeyName, val);
            }
        }

        public LicenseKeyer()
        {
            _alphabet = new char[36];

            for (var i = 0; i < 26; i++)
                _alphabet[i] = Convert.ToChar(i + Convert.ToInt16('A'));
            for (var i = 0; i < 10; i++)
                _alphabet[i + 26] = Convert.ToChar(i + Convert.ToInt16('0'));

            _configValues = new Hashtable();
        }

        public void SetAlphabet(string alphabet)
        {
            if (alphabet.Length != 36)
                throw new Exception(Properties.Resources.LicenseKeyer_SetAlphabet_Alphabet__Invalid_length__must_be_36_);

            var hash = new Hashtable();
            for (var i = 0; i < 36; i++)
            {
                _alphabet[i] = alphabet[i];

                var s = alphabet[i].ToString(CultureInfo.InvariantCulture);
                hash[s] = Convert.ToString(Convert.ToInt16(hash[s]) + 1);
                if (Convert.ToInt16(hash[s]) > 1)
                    throw new Exception(string.Format(Properties.Resources.LicenseKeyer_SetAlphabet_Alphabet__Duplicate_character___0___, alphabet[i]));
            }
        }

        public string EncodeText(string s)
        {
            var binStr = s
                .Replace(Convert.ToChar(10).ToString(CultureInfo.InvariantCulture), string.Empty)
                .Aggregate(string.Empty, (current, t) => current + intToBin(Convert.ToByte(t), 7));

            var result = string.Empty;
            while (binStr?.Length > 0)
            {
                var start = safeSubstring(binStr, 0, 5);
                start = start?.PadRight(5, '0');

                result += bin5ToB36(start).ToString();
                binStr = safeSubstring(binStr, 5, 0);
            }

            return result;
        }

        public string DecodeText(string s)
        {
            var b36Str = s?.Aggregate(string.Empty, (current, t) => current + b36ToBin5(t));

            var result = string.Empty;
            while (b36Str?.Length > 0)
            {
                var start = safeSubstring(b36Str, 0, 7);
                var subStr = start?.PadRight(7, '0');
                var ch = Convert.ToChar(binToInt(subStr));
                result += ch.ToString();

                b36Str = safeSubstring(b36Str, 7, 0);
            }

            result = result.Replace(Convert.ToChar(13).ToString(CultureInfo.InvariantCulture), Environment.NewLine);
            return result;
        }

        public string CreateKey(KeyConfiguration data)
        {
            var key = data.KeyPrefix + "-";
            var keyB36 = intToB36(46656, 3);

            var randArray = new char[5];
            var rand = new Random();
            for (var i = 0; i < 5; i++)
                randArray[i] = Convert.ToChar(Convert.ToString(rand.Next(2)));

            if (data.IsActivationRequired)
                randArray[4] = '1';
            else
                randArray[4] = '0';

            keyB36 += bin5ToB36(new string(randArray)).ToString();

            var config = data.Configuration.Replace("<time>", DateTime.Now.ToString("HHmmssfff"));
            config = config.Replace("<date>", DateTime.Today.ToString("yyyyMMdd"));
            config = config.Replace("<rand>", DateTime.Now.ToString("fffssmmHHddMMyy"));
            config = config.Replace("<guid>", Guid.NewGuid().ToString("N"));

            keyB36 += EncodeText(config);

            key += separateText(keyB36, 4, "-");

            key += getHash(key.Replace('-', '*')).Substring(4, 4);

            Thread.Sleep(15);

            return key;
        }

        public void SetKey(string key)
        {
            _key = key;
            if (!string.IsNullOrEmpty(key))
            {
                parseConfiguration();
            }
        }

        public bool IsKeyValid(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;

            var prefixTypes = Enum.GetValues(typeof(PrefixTypes)).Cast<PrefixTypes>();
            var prefixes = from PrefixTypes prefixType
                           in prefixTypes
                           where key?.StartsWith(prefixType.ToString(), StringComparison.InvariantCultureIgnoreCase) ?? false
                           select prefixType.ToString();
            var prefix = prefixes.FirstOrDefault();
            if (string.IsNullOrEmpty(prefix))
                return false;

            var hash = safeSubstring(key, 0, (key?.Length ?? 0) - 4);
            return safeSubstring(getHash(hash?.Replace('-', '*')), 4, 4) ==
                   safeSubstring(key, (key?.Length ?? 0) - 4, 4);
        }

        public string GetKeyPrefixString()
        {
            var result = string.Empty;
            if (!string.IsNullOrEmpty(coreKey))
            {
                var pos = coreKey?.IndexOf('-') ?? -1;
                if (pos >= 0)
                {
                    result = coreKey?.Substring(0, pos);
                }
            }

            return result ?? string.Empty;
        }

        public bool IsActivationRequired
        {
            get
            {
                var result = false;
                if (coreKey != null)
                {
                    result = !coreKey.StartsWith(PrefixTypes.ZP16F.ToString(), StringComparison.CurrentCultureIgnoreCase);
                }

                return result;
            }
        }

        private string coreKey => LicenseManager.GetAppSettingsKey(_appHostConnector) ?? _key;

        public string GetKey()
        {
            return coreKey;
        }

        public char[] GetAlphabet()
        {
            return _alphabet;
        }

        public string GetConfiguration()
        {
            var result = string.Empty;
            var pos = coreKey?.IndexOf('-') ?? 0;
            if (pos >= 0)
            {
                var encoded = safeSubstring(coreKey, pos + 6, (coreKey?.Length ?? 0) - (pos + 6) - 4);
                encoded = encoded?.Replace("-", string.Empty);
                result = DecodeText(encoded);
            }

            return result;
        }

        public string GetConfigurationValue(string valueKeyName)
        {
            if (_configValues != null && _configValues.ContainsKey(valueKeyName))
                return _configValues[valueKeyName]?.ToString() ?? string.Empty;
            return string.Empty;
        }

        public bool IsActivated(string activationKey)
        {
            if (string.IsNullOrEmpty(activationKey))
                return false;

            var installationId = CoreGetInstallationID(false);
            if (string.IsNullOrEmpty(installationId))
                return false;

            var shouldBeActivationCode = GetActivationCode(installationId);
            if (string.IsNullOrEmpty(shouldBeActivationCode))
                return false;
            return shouldBeActivationCode == activationKey;
        }

        public string GetHardwareID()
        {
            var serial = getVolumeSerial(Environment.SystemDirectory.Substring(0, 1));
            var size = getDiskSize();

            var hardwareID = getHash(serial + size.ToString(CultureInfo.InvariantCulture))
                .Substring(2, 6);
            hardwareID += getHash(hardwareID).Substring(5, 2);
            hardwareID = separateText(hardwareID, 4, "-");

            return hardwareID;
        }

        public string GetInstallationID()
        {
            return CoreGetInstallationID(true) ?? string.Empty;
        }
        
        internal string CoreGetInstallationID(bool throwOnError)
        {
            if (!IsKeyValid(coreKey))
            {
                if (!throwOnError) return null;
                throw new InvalidKeyException();
            }
            return coreKey + "-" + GetHardwareID();
        }

        public string GetLicenseKeyFromInstallationId(string installationId)
        {
            var license = string.Empty;

            if (IsInstallationIDValid(installationId))
            {
                license = installationId.Substring(0, installationId.Length - 10);
            }

            return license;
        }

        public string GetActivationCode(string installationID)
        {
            return separateText(getHash(installationID).Substring(2, 8), 4, "-");
        }

        public bool IsHardwareIDValid(string hardwareID)
        {
            var id = hardwareID.Replace("-", string.Empty);
            if (id.Length == 8)
            {
                var hash = id.Substring(0, 6);
                var check = id.Substring(6, 2);
                var valid = getHash(hash).Substring(5, 2) == check;
                return valid;
            }

            return false;
        }

        public bool IsInstallationIDValid(string installationID)
        {
            return IsKeyValid(installationID.Substring(0, installationID.Length - 10))
                   && IsHardwareIDValid(installationID.Substring(installationID.Length - 9));
        }
    }
}
