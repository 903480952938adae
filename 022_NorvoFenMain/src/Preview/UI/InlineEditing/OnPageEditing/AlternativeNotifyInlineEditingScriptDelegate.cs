using System.Threading.Tasks;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

/// <summary>
/// Where an inline-editing notification goes instead of the preview's own page script (e.g. an editor
/// component that posted the call): gets the script method's name and its JSON parameter.
/// </summary>
public delegate Task AlternativeNotifyInlineEditingScriptDelegate(string methodName, string jsonParameter);
