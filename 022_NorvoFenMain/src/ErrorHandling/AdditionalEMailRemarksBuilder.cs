using NorvoFen.RuntimeBase.Sys;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.ErrorHandling;

/// <summary>
/// The remarks of the e-mail that goes with an uploaded error report: the sender's e-mail address,
/// the remarks the user typed and the error with its stack trace, each only when there is one.
/// </summary>
public sealed class AdditionalEMailRemarksBuilder
{
	public string BuildEMailAdditionalRemarks(Exception exception, string emailAddress, string additionalRemarks)
	{
		var result = string.Empty;

		if (!string.IsNullOrWhiteSpace(emailAddress))
		{
			result += "E-Mail-Adresse: mailto:" + emailAddress.Trim() + Environment.NewLine + Environment.NewLine;
		}

		if (!string.IsNullOrWhiteSpace(additionalRemarks))
		{
			result += "Weitere Anmerkungen:\r\n\r\n" + additionalRemarks.Trim().TrimEnd('.') + "." + Environment.NewLine + Environment.NewLine;
		}

		if (exception != null)
		{
			var message = exception.CheckUnwindAutomatially().GetMessageIntelligent();
			result += "Fehlermeldung: " + message + "\r\n\r\n" + replaceHtml(exception.StackTrace) + Environment.NewLine + Environment.NewLine;
		}

		return result;
	}

	private static string replaceHtml(string text) => string.IsNullOrEmpty(text) ? text : text.Replace('<', '[').Replace('>', ']');
}
