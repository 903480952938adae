using System;
using System.IO;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver
{
	public sealed partial class ApacheWebServerProcessController
	{
		/// <summary>Whether the program runs its Apache web server (PHP) beside the preview server; null while not decided.</summary>
		public static bool? WantRunApache { get; set; }

		/// <summary>True for a file that only Apache can send (a PHP page), while Apache runs.</summary>
		public static bool WantUseFor(string? filePath)
		{
			return WantRunApache == true && !string.IsNullOrEmpty(filePath) &&
				string.Equals(Path.GetExtension(filePath), ".php", StringComparison.OrdinalIgnoreCase);
		}
	}
}
