/*
 * Estimates upload rate and remaining time from elapsed time and percent done, assuming a steady
 * rate, and formats the remaining time for the status text.
 */
namespace NorvoFen.Main.ProjectSending;

public sealed class SendingProgressStatistics
{
	/// <summary>
	/// Übertragungsrate in MB pro Sekunde (0.0 wenn noch nicht ermittelbar).
	/// </summary>
	public double MBPerSecond { get; set; } = 0.0;


	/// <summary>
	/// TimeSpan zum Zielzeitpunkt.
	/// </summary>
	public TimeSpan Remaining { get; set; } = TimeSpan.Zero;
}



public static class SendingProgressStatisticsHelper
{
	/// <summary>
	/// Berechnet Übertragungsrate und Restzeit aus dem bisherigen Fortschritt.
	/// </summary>
	public static SendingProgressStatistics CalculateProgressStatistics(DateTime start, int progressPercentage, long fileSizeBytes)
	{

		var result = new SendingProgressStatistics();

		// 0.36 for 36%
		var weightBase = progressPercentage / 100d;

		var processedBytes = fileSizeBytes * weightBase;
		var passedTime = DateTime.Now - start;

		var passedSeconds = passedTime.TotalSeconds;

		// Example: 36% of 10 MB after 4 s gives 943,718 bytes/s, about 0.9 MB/s, and the 6,710,886
		// bytes left take about 7.1 s; zero elapsed time yields rate 0 and remaining zero.
		var bps = passedSeconds <= 0 ? 0 : processedBytes / passedSeconds;

		result.MBPerSecond = bps / 1024 / 1024;

		var weightLeft = 1d - weightBase;  // 0.64
		var bytesLeft = fileSizeBytes * weightLeft;



		result.Remaining = (result.MBPerSecond <= 0) ? TimeSpan.Zero : TimeSpan.FromSeconds(bytesLeft / bps);

		return result;
	}



	public static bool IsEmpty(this SendingProgressStatistics stats)
	{
		// Zero rate or zero remaining time, as at 100%, counts as empty, so callers show only
		// percent and size.
		if (stats.MBPerSecond <= 0 || stats.Remaining <= TimeSpan.Zero)
		{
			return true;
		}

		return false;
	}


	public static string RemainingFormatted(this SendingProgressStatistics stats)
	{

		var ts = stats.Remaining;
		// From one hour on, 65 minutes gives "01:05 Stunden"; below that, 90 seconds gives "01:30
		// Minuten".
		if (ts.TotalHours >= 1)
		{
			return $"{(int)ts.TotalHours:00}:{ts.Minutes:00} Stunden";
		}
		else
		{
			return $"{(int)ts.TotalMinutes:00}:{ts.Seconds:00} Minuten";
		}
	}
}
