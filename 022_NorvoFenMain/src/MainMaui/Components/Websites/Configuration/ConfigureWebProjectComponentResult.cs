/*
 * Collects what has to happen after settings are stored: a rebuild, marking the project's build
 * state as modified, or both. Each extension method sets its flag and adds its reason to a
 * newline-separated text. A null result makes either method do nothing.
 */
namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration;

public sealed class ConfigureWebProjectComponentResult
{
	public bool NeedsRebuild { get; set; }
	
	public string NeedsRebuildReason { get; set; }
	
	public bool NeedsSetProjectBuildStateModified { get; set; }
	
	public string NeedsSetProjectBuildStateModifiedReason { get; set; }
}

public static class ConfigureWebProjectComponentResultExtensions
{
	public static void MarkAsNeedsRebuild(this ConfigureWebProjectComponentResult result, string reason)
	{
		if (result == null)
		{
			return;
		}

		result.NeedsRebuild = true;
		result.NeedsRebuildReason = checkAppend(result.NeedsRebuildReason, reason);
	}
	
	public static void MarkAsNeedsSetProjectBuildStateModified(this ConfigureWebProjectComponentResult result, string reason)
	{
		if (result == null)
		{
			return;
		}

		result.NeedsSetProjectBuildStateModified = true;
		result.NeedsSetProjectBuildStateModifiedReason = checkAppend(result.NeedsSetProjectBuildStateModifiedReason, reason);
	}

	/// <summary>
	/// Reasons pile up rather than replace each other. For example, null plus "A" gives "A", then
	/// adding "B" gives "A", Environment.NewLine, "B".
	/// </summary>
	private static string checkAppend(string existing, string reason)
	{
		if (string.IsNullOrEmpty(existing))
		{
			return reason;
		}
		else
		{
			return existing + Environment.NewLine + reason;	
		}
	}
}
