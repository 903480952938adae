using System.Threading.Tasks;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

/// <summary>
/// Notifies another page's script instead of the preview's own inline editing script: the script
/// method's name and its parameter as JSON.
/// </summary>
public delegate Task AlternativeNotifyInlineEditingScriptDelegate(string methodName, string jsonParameter);
