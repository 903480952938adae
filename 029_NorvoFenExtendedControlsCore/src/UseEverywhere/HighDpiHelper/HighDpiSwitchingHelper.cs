/*
 * Decides high-DPI mode from a -highdpi= command-line argument. allowHighDpi maps the value to
 * per-monitor, global or forbidden, or to null when it is missing or unknown. General high DPI is
 * allowed unless forbidden, and per-monitor only when the caller's flag is true and the value is
 * per-monitor or absent.
 */
using System;
using System.Linq;

namespace UseEverywhere.HighDpiHelper
{
	internal static class HighDpiSwitchingHelper
	{
		private enum HighDpiAllowance
		{
			AllowPerMonitor, Allow, Forbid,
		}

		public static bool AllowHighDpiInGeneral()
		{
			HighDpiAllowance? allowHighDpi = HighDpiSwitchingHelper.allowHighDpi();
			if (allowHighDpi == HighDpiAllowance.Forbid)
				return false;
			return true;
		}

		public static bool AllowHighDpiPerMonitor(bool areAllScreensSameDpiAndScaling = true)
		{
			HighDpiAllowance? allowHighDpi = HighDpiSwitchingHelper.allowHighDpi();
			if (areAllScreensSameDpiAndScaling && (allowHighDpi == null || allowHighDpi == HighDpiAllowance.AllowPerMonitor))
				return true;
			return false;
		}

		private static HighDpiAllowance? allowHighDpi()
		{
			string? value = GetParameterValue("highdpi", null /*fall back */)?.ToLowerInvariant().Trim();
			if (string.IsNullOrEmpty (value))
				return null;

			switch (value)
			{
				case "allow":			case "auto":		case "true":
				case "on":				case "v2":			case "1":
					return HighDpiAllowance.AllowPerMonitor;

				case "v1":
				case "global":
					return HighDpiAllowance.Allow;

				case "false":			case "forbid":		case "disable":
				case "off":				case "0":
					return HighDpiAllowance.Forbid;

				default:
					return null;
			}
		}

		private static string? GetParameterValue(string name, string? fallBack = null)
		{
			// Normalizes the name to one leading dash and one trailing '=': 'highdpi' becomes
			// '-highdpi=', which is matched as a case-sensitive prefix.
			name = name.TrimEnd('=') + "=";
			name = "-" + name.TrimStart('-');
			string? arg = Environment.GetCommandLineArgs().FirstOrDefault(arg => arg.StartsWith(name));
			if (string.IsNullOrEmpty(arg))
				return fallBack;
			return TrimQuotes(arg![name.Length ..]);
		}

		private static string? TrimQuotes(string? text)
		{
			if (string.IsNullOrEmpty(text))
				return text;
			text = text.Trim();
			// The second round handles quotes behind inner spaces: " 'v2' " ends as v2.
			text = text.Trim('"', '\'');
			text = text.Trim();
			text = text.Trim('"', '\'');
			text = text.Trim();
			return text;
		}
	}
}
