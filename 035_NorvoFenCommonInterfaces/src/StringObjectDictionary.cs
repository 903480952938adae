namespace NorvoFen.CommonInterfaces;

/// <summary>
/// Values by name (e.g. the values of an element's fields).
/// </summary>
public class StringObjectDictionary : Dictionary<string, object>
{
}
