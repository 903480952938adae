namespace NorvoFen.CommonInterfaces;

/// <summary>
/// Texts by name (e.g. the parameters of a command); a name that is not there reads as null.
/// </summary>
public class StringStringDictionary : Dictionary<string, string>
{
	public new string this[string key]
	{
		get => key != null && TryGetValue(key, out var value) ? value : null;
		set => base[key] = value;
	}

	/// <summary>
	/// The text of the name; the default when the name is not there.
	/// </summary>
	public string GetValue(string key, string defaultValue = null)
	{
		return key != null && TryGetValue(key, out var value) ? value : defaultValue;
	}
}
