using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// An editor of several values at once: it writes them into, and reads them from, the element's
/// value store under its own keys.
/// </summary>
public interface IGetSetValueArray
{
	void GetValues(StringObjectDictionary valuesToWriteTo);
	void SetValues(StringObjectDictionary valuesToReadFrom);
}
