/*
 * Builds a hardware identifier from the drive holding the Windows system directory: that volume's
 * serial number, followed directly by the drive's total size in bytes. GetCoreHardwareId takes the
 * drive letter from the first character of Environment.SystemDirectory and passes it to both
 * native helpers. The volume serial can be replaced by an integer setting read through the host
 * connector, which lets the identifier stay fixed when the real volume changes.
 */
namespace NorvoFen.LicensingV17;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

[SuppressMessage("Microsoft.Security", "CA5392:Use DefaultDllImportSearchPaths attribute for P/Invokes", Justification = "Reviewed by NorvoFen.")]
[SuppressMessage("Usage", "CA2101:Specify marshaling for P/Invoke string arguments", Justification = "Reviewed by NorvoFen.")]
internal sealed class CoreHardwareIdRetrieverHddSerialNumber : ICoreHardwareIdRetriever
{
    /// <summary>
    /// Connector used only to read the serial override setting; when it is null the
    /// null-conditional call yields null and the real volume is queried.
    /// </summary>
    private readonly ILicensingAppHostConnector? g;

    public CoreHardwareIdRetrieverHddSerialNumber(ILicensingAppHostConnector appHostConnector)
    {
        this.g = appHostConnector;
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "GetVolumeInformation")]
    private static extern bool GetVolumeInformation(
        string rootPathName,
        StringBuilder volumeNameBuffer,
        int volumeNameSize,
        out int volumeSerialNumber,
        out uint maximumComponentLength,
        out uint fileSystemFlags,
        StringBuilder fileSystemNameBuffer,
        int nFileSystemNameSize);

    [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx")]
    private static extern bool GetDiskFreeSpaceEx(string? lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

    private int getVolumeSerial(string drive)
    {
        // The "alternativeVolumeSerial" setting wins only when it parses as an int; empty or
        // non-numeric text falls through to the kernel32 query.
        string? s = this.g?.GetSettingValue("alternativeVolumeSerial");
        if (!string.IsNullOrEmpty(s))
        {
            if (int.TryParse(s, out int res))
            {
                return res;
            }
        }

        StringBuilder volumeName = new StringBuilder(300);
        StringBuilder fileSystemName = new StringBuilder(300);
        // The root path is the letter plus ":\", e.g. "C" becomes "C:\"; only the serial is kept,
        // and the two 300-character name buffers are filled but not read.
        GetVolumeInformation(drive + @":\", volumeName, volumeName.Capacity, out int serialNum, out uint _, out uint _, fileSystemName, fileSystemName.Capacity);

        return serialNum;
    }

    private static ulong getDiskSize()
    {
        // Only the total byte count of the system drive is used; both free-space outputs are
        // discarded.
        GetDiskFreeSpaceEx(Environment.SystemDirectory.Substring(startIndex: 0, length: 1) + @":\", out ulong _, out ulong total, out ulong _);
        return total;
    }

    public string GetCoreHardwareId()
    {
        // The two numbers are joined with no separator, e.g. serial 1234 and size 500 give
        // "1234500"; a volume serial above int.MaxValue arrives as a negative int, so the result
        // can begin with '-'.
        return this.getVolumeSerial(Environment.SystemDirectory.Substring(startIndex: 0, length: 1)) + getDiskSize().ToString(CultureInfo.InvariantCulture);
    }
}
