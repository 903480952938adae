/*
 * Exception that carries the reason a connection is required; its Message turns that reason into a
 * German user-facing sentence.
 */
using System;
using System.Text.RegularExpressions;

namespace NorvoFen.TaskBarBuddy.WebAccess;

[Serializable]
public class MustHaveInternetConnectionException : Exception
{
	#region Initialization
	
	public MustHaveInternetConnectionException(string reason)
	{
		Reason = reason;
	}
	
	#endregion
	
	#region Properties
	
	public string Reason { get; }

	/// <summary>
	/// A null or empty Reason gives the bare default text. A whitespace-only Reason gets the prefix
	/// followed by an empty tail, because make returns empty.
	/// </summary>
	public override string Message => string.IsNullOrEmpty(Reason)
		? "Sie müssen mit dem Internet verbunden sein."
		: isFullSentence(Reason)
			? Reason
			: "Sie müssen mit dem Internet verbunden sein: " + make(Reason);

	#endregion

	#region Methods

	/// <summary>
	/// A full sentence ends with a dot and has at least five whitespace-separated words. "Check the
	/// license now." has four, so it gets the prefix.
	/// </summary>
	static bool isFullSentence(string reason)
	{
		if (string.IsNullOrWhiteSpace(reason)) return false;

		if (!reason.EndsWith(".")) return false;
		var splitted = Regex.Split(reason.Trim(), @"\s+");
		if (splitted.Length < 5) return false;

		return true;
	}

	/// <summary>
	/// Trims, strips all trailing dots, trims again and appends exactly one dot, e.g. "sync.."
	/// becomes "sync.".
	/// </summary>
	static string make(string reason)
	{
		if (string.IsNullOrWhiteSpace(reason)) return string.Empty;

		reason = reason.Trim();
		
		while (reason.EndsWith(".")) reason = reason.Substring(0, reason.Length - 1);
		reason = reason.Trim();
		reason += ".";
		
		return reason;
	}

	#endregion
}
