/*
 * Exposes the Win32 SetErrorMode call and its flag values, which can be combined bitwise because
 * the enum is marked Flags.
 */
using System.Runtime.InteropServices;

namespace NorvoFen.Main.AppHost;
public static class NativeErrorHandling
{
	[DllImport("kernel32.dll")]
	public static extern ErrorModes SetErrorMode(ErrorModes uMode);

	[Flags]
	public enum ErrorModes : uint
	{
		SYSTEM_DEFAULT = 0x0,
		SEM_FAILCRITICALERRORS = 0x0001,
		SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
		SEM_NOGPFAULTERRORBOX = 0x0002,
		SEM_NOOPENFILEERRORBOX = 0x8000
	}
}
