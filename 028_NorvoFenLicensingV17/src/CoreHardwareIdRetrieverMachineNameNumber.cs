/*
 * Turns the machine name into a non-negative decimal string with a polynomial hash that depends
 * only on the characters, so the same name gives the same identifier in every process.
 */
namespace NorvoFen.LicensingV17;

using System;
using System.Globalization;
using System.Linq;

internal sealed class CoreHardwareIdRetrieverMachineNameNumber : ICoreHardwareIdRetriever
{
    public string GetCoreHardwareId()
    {
        string result = Math.Abs(computeStableHashCode(Environment.MachineName)).ToString(CultureInfo.InvariantCulture);
        return result;
    }

    /// <see href="https://stackoverflow.com/questions/36845430/persistent-hashcode-for-strings" />
    private static int computeStableHashCode(string str)
    {
        // Starts at 23 and, for each character, multiplies by 31 and adds its code, e.g. "A" gives
        // 23 × 31 + 65 = 778.
        return str.Aggregate(23, (current, c) => current * 31 + c);
    }
}
