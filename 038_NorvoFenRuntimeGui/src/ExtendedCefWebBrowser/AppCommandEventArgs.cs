using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeGui.ExtendedCefWebBrowser;

public delegate void AppCommandEventHandler(object sender, AppCommandEventArgs e);

/// <summary>
/// A command that a page asks the program to run through a link "app:Command/Parameter/...":
/// the parameters after the command are kept under the keys "0", "1", ...; a query string
/// ("app:Command?Cmd=CutArticle&amp;ID=12") adds its parameters under their names.
/// </summary>
public class AppCommandEventArgs : EventArgs
{
	public AppCommandEventArgs(Uri url)
	{
		Url = url;

		var text = Uri.UnescapeDataString(url.OriginalString);
		var schemeEnd = text.IndexOf(':');
		text = schemeEnd < 0 ? text : text.Substring(schemeEnd + 1);

		var queryStart = text.IndexOf('?');
		var query = queryStart < 0 ? string.Empty : text.Substring(queryStart + 1);
		var path = queryStart < 0 ? text : text.Substring(0, queryStart);

		var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		CommandName = segments.Length > 0 ? segments[0] : string.Empty;
		for (var i = 1; i < segments.Length; i++)
		{
			CommandParameters[(i - 1).ToString()] = segments[i];
		}

		foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
		{
			var equals = pair.IndexOf('=');
			CommandParameters[equals < 0 ? pair : pair.Substring(0, equals)] = equals < 0 ? string.Empty : pair.Substring(equals + 1);
		}
	}

	public Uri Url { get; }
	public string CommandName { get; }
	public StringStringDictionary CommandParameters { get; } = new();

	/// <summary>
	/// Set by a handler that ran the command, so that no other handler runs it again.
	/// </summary>
	public bool Handled { get; set; }
}
