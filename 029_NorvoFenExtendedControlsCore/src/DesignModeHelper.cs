/*
 * Reads a per-thread flag to decide design mode: the flag counts as on until TurnOffDesignMode
 * stores false in the thread's named data slot, and any other stored value keeps it on. Also
 * checks a font by creating it and comparing names.
 */
using System;
using System.Threading;
using ZetaShortPaths;

namespace NorvoFen.ExtendedControls.Core
{
	public static class DesignModeHelper
	{
		public static bool IsDesignMode
			=> getDesignMode();

		public static void TurnOffDesignMode()
		{
			Thread.SetData(Thread.GetNamedDataSlot("isDesignMode"), false);
		}

		private static bool getDesignMode()
		{
			var para = Thread.GetData(Thread.GetNamedDataSlot("isDesignMode"));
			if (para == null)
				return true;

			string? result = para.ToString()?.ToLowerInvariant();
			return result != "false";
		}

		public static bool IsFontInstalled(string fontName)
		{
			using (var testFont = new System.Drawing.Font(fontName, 8))
			{
				return fontName.EqualsNoCase(testFont.Name);
			}
		}
	}
}
